/*
 * Unloads carried items when a collider tagged arm enters. Each active item tagged
 * construction_item gets a collider and a dynamic body, is pushed down and reparented onto the
 * dumper's stone or mud container, then is untagged so a later entry skips it. After 1.5 s the
 * sender regains vehicle control, and in double loading an excavator is placed once at a fixed
 * spot.
 */
using UnityEngine;
using System.Collections;

public class Dumper_Trigger : MonoBehaviour {
    public GameObject[] items_;
    public GameObject Sender_;
    public bool IsDoubleLoading = false;
    public GameObject Excavator_DoubleLoading;
    public GameObject Excavator_DoubleLoading_Place;
    public GameObject Dumper_Back_Stones;
    public GameObject Dumper_Back_Mud;
    public GameObject Arrow_;
	// Use this for initialization
	void Start () {
        if (PlayerPrefs.GetInt("level") == 9)
	   {
	   }
	}

	void OnTriggerEnter (Collider cols) {
        if(cols.gameObject.tag == "arm")
        {
            for (int i = 0; i < items_.Length; i++)
            {
                if(items_[i].activeInHierarchy && items_[i].gameObject.tag == "construction_item")
                {
                    items_[i].GetComponent<BoxCollider>().enabled = true;
                    Debug.Log("n" + items_[i].gameObject.name);
                    items_[i].GetComponent<Rigidbody>().isKinematic = false;
                    items_[i].GetComponent<Rigidbody>().AddForce(Vector3.down);
                    items_[i].gameObject.transform.parent = null;
                    // Items named anything other than Stone, Stone2 or Mud stay unparented at the
                    // scene root.
                    if (items_[i].gameObject.name.Equals("Stone") || items_[i].gameObject.name.Equals("Stone2"))
                    {
                        items_[i].gameObject.transform.parent =  Dumper_Back_Stones.transform;
                    }
                    else if (items_[i].gameObject.name.Equals("Mud"))
                    {
                        items_[i].gameObject.transform.parent = Dumper_Back_Mud.transform;
                        
                    }
                    // The Rigidbody is removed after 0.8 s, so the item falls briefly and then
                    // follows its new parent's transform.
                    Destroy(items_[i].GetComponent<Rigidbody>(), 0.8f);
                    items_[i].gameObject.tag = "Untagged";
                    Arrow_.SetActive(false);
                    // One coroutine starts per unloaded item, so several items bring several
                    // delayed control re-enables.
                    StartCoroutine(delay());
                }
            }
        }
	}
    IEnumerator delay()
    {
        yield return new WaitForSeconds(1.5f);
        Sender_.GetComponent<ControlsShifter>().SendMessage("EnableVehicleControl");
        if (IsDoubleLoading)
        {
            Excavator_DoubleLoading.transform.GetChild(0).gameObject.SetActive(false);
            Excavator_DoubleLoading.transform.GetChild(1).gameObject.tag = "Untagged";
            Excavator_DoubleLoading.SetActive(true);
            Excavator_DoubleLoading.tag = "Untagged";
            Excavator_DoubleLoading.transform.position = Excavator_DoubleLoading_Place.transform.position;
            Excavator_DoubleLoading.transform.localEulerAngles = Excavator_DoubleLoading_Place.transform.localEulerAngles;
            // Cleared so that the other pending runs of delay skip the excavator placement.
            IsDoubleLoading = false;

        }
    }
}
