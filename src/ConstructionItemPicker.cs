/*
 * Touching a "construction_item" hides it, activates every items_to_pick entry with the same name,
 * and shows Arrow_.
 */
using UnityEngine;

public class ConstructionItemPicker : MonoBehaviour {

	public GameObject[] items_to_pick;
	public GameObject Arrow_;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnCollisionEnter(Collision cols){

		if(cols.gameObject.tag == "construction_item"){
			Debug.Log("Picked");
			cols.gameObject.SetActive(false);

			for(int i = 0; i < items_to_pick.Length; i++){
				
				
				if(cols.gameObject.name.Equals(items_to_pick[i].gameObject.name)){
				
					items_to_pick[i].gameObject.SetActive(true);
					
				}
				
				
				
			}
			Arrow_.SetActive(true);
		}
			// This log runs for every collision, not only for items.
			Debug.Log("PickedName" + cols.gameObject.name);
	}
}
