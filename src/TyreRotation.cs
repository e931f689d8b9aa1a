using UnityEngine;

public class TyreRotation : MonoBehaviour
{
   public GameObject Ref_Tyre;
   public GameObject[] TyreArray;
    float RotationValues;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // Only the X angle is copied from the reference tyre, so every tyre in the array shows the
        // same spin while keeping its own steering and camber angles. Past 90 degrees the Euler X
        // folds back and Y and Z turn by 180, so each reading is unfolded first.
        Vector3 reference = Ref_Tyre.transform.localEulerAngles;
        RotationValues = reference.z > 90 && reference.z < 270 ? 180 - reference.x : reference.x;
        for (int i = 0; i < TyreArray.Length; i++)
        {
            Vector3 own = TyreArray[i].gameObject.transform.localEulerAngles;
            float fold = own.z > 90 && own.z < 270 ? 180 : 0;
            TyreArray[i].gameObject.transform.localEulerAngles = new Vector3(
                RotationValues,
                own.y + fold,
                own.z + fold);
        }
    }
}
