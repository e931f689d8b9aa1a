/*
 * Acts as a drop zone that also shows ShowText on the Strip banner at start. A collider tagged
 * cargos makes its parent's body kinematic, detaches it, snaps it to ContainerPlacement and
 * activates the next objectives. When ISLAst is set, it marks the level completed and loads
 * GameOver two seconds later.
 */
using UnityEngine;
using System.Collections;

public class DropCargoo : MonoBehaviour {
    public GameObject ContainerPlacement;
    public GameObject NExtObjective;
    public GameObject NExtObjective2;
    public bool ISLAst;
    public string ShowText;
	// Use this for initialization
	void Start () {
	    // A scene object named Strip with a child Text and an Animation must exist whenever
	    // ShowText is non-empty.
	    if(ShowText != string.Empty)
        {
            GameObject.Find("Strip").GetComponentInChildren<UnityEngine.UI.Text>().text = ShowText;
            GameObject.Find("Strip").gameObject.GetComponent<Animation>().Play();
        }
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("cargos"))
        {
            Debug.Log("Colided____");
            // Making the body kinematic stops physics from moving the cargo away after it is
            // snapped.
            col.gameObject.GetComponentInParent<Rigidbody>().isKinematic = true; 
            col.gameObject.transform.parent.parent = null; 
            col.gameObject.transform.parent.transform.position = ContainerPlacement.transform.position;
            col.gameObject.transform.parent.transform.localEulerAngles = new Vector3(270, 0, 0);
            if (NExtObjective != null) 
        {
                NExtObjective.SetActive(true);
                // NExtObjective2 has no null check of its own, so it must be assigned whenever
                // NExtObjective is.
                NExtObjective2.SetActive(true);

        }
            if (ISLAst)
            {
                Debug.Log("Compledted---------");
                StartCoroutine(delay());
                
            }
        }

    }
    IEnumerator delay()
    {
        // The completion preference is saved before the scene change, which happens after the
        // two-second wait.
        yield return new WaitForSeconds(2f);
        PlayerPrefs.SetString("levelState", "completed");
        PlayerPrefs.Save();
        Application.LoadLevel("GameOver");
    }
}
