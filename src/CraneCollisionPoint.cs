/*
 * When a collider whose tag equals Tagg enters this trigger, its Rigidbody is attached to the
 * HingeJoint on JointObj, the joint object is shown and the body is made dynamic. HideJoint later
 * detaches the body and hides the joint object.
 */
using UnityEngine;

public class CraneCollisionPoint : MonoBehaviour {
    public GameObject JointObj;
    private Rigidbody ColidingObject;
    public string Tagg;
    void OnTriggerEnter(Collider col) {
        if (col.gameObject.tag.Equals(Tagg))
        {
            Debug.Log("PickNow");
            JointObj.GetComponent<HingeJoint>().connectedBody = col.gameObject.GetComponent<Rigidbody>();
            JointObj.SetActive(true);
            col.gameObject.GetComponent<Rigidbody>().isKinematic = false;
            // Retagging stops a later entry of the same body from matching Tagg again, unless Tagg
            // is itself "cargoNext".
            col.gameObject.tag = "cargoNext";
            if (gameObject.GetComponent<AudioSource>() != null) {
                gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }
    public void HideJoint() {
        JointObj.GetComponent<HingeJoint>().connectedBody = null;
        JointObj.SetActive(false);

    }
    public void ActivateConnectedBody() {
    }
}
