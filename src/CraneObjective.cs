/*
 * Activates objective objects by name and passes joint hiding on to the CraneCollisionPoint on
 * JointHolder.
 */
using UnityEngine;

public class CraneObjective : MonoBehaviour {
   
    public GameObject[] CraneObjectivesComponent;
    public GameObject JointHolder;

    /// <summary>
    /// This method is private, so it is reached through Unity messaging such as SendMessage. It
    /// turns on every entry whose name equals the argument and never turns any off.
    /// </summary>
    void CraneAction(string CraneCurrentAction) {

        for (int i = 0; i < CraneObjectivesComponent.Length; i++) {
            Debug.Log("Current" + CraneCurrentAction);
            if (CraneObjectivesComponent[i].gameObject.name.Equals(CraneCurrentAction)) {
                CraneObjectivesComponent[i].gameObject.SetActive(true);
            }
        }

    }
    public void HideJoints() {
        JointHolder.GetComponent<CraneCollisionPoint>().SendMessage("HideJoint");
    }
}
