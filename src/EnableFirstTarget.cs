/*
 * Activates FirstObject, if one is assigned, when a collider tagged colid enters this trigger.
 */
using UnityEngine;

public class EnableFirstTarget : MonoBehaviour {
    public GameObject FirstObject;

    void OnTriggerEnter(Collider cols)
    {
        if (cols.gameObject.tag.Equals("colid"))
        {
            if (FirstObject != null) FirstObject.SetActive(true);
            Debug.Log("Enableeeeeeeeeeeeeeeeeeeeeeeeeeeee");
        }
    }
}
