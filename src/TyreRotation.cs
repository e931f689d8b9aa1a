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
        // same spin while keeping its own steering and camber angles.
        RotationValues=Ref_Tyre.transform.localEulerAngles.x;
        for (int i = 0; i < TyreArray.Length; i++)
        {
            TyreArray[i].gameObject.transform.localEulerAngles = new Vector3(
                RotationValues,
                TyreArray[i].gameObject.transform.localEulerAngles.y,
                TyreArray[i].gameObject.transform.localEulerAngles.z);
        }
    }
}
