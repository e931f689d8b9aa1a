/*
 * Marks a spot that completes an objective when an object tagged ObjectTag enters its trigger, and
 * can announce itself on the ObjectiveStrip when it starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickPointObjective : LevelObject 
{
	public GameObject next;
	public GameObject PlayAnimationObject;
	public string ObjectTag="Default";
	public string ShowText;

	void Start() 
	{
		if(ShowText!=string.Empty)
		{
			GameObject.Find("ObjectiveStrip").GetComponentInChildren<Text>().text=ShowText;
			GameObject.Find("ObjectiveStrip").gameObject.GetComponent<Animation>().Play();
		}
	}
	void Update()
    {

    }

	void OnTriggerEnter(Collider collidedObject)
	{
		// next and PlayAnimationObject are activated for any collider that enters, before the tag
		// is checked.
		if(next!=null)
		{
			next.SetActive(true);
		}
		if(PlayAnimationObject!=null)
		{
			PlayAnimationObject.SetActive(true);
		}
		if(collidedObject.tag == ObjectTag)
		{
			collidedObject.GetComponent<Rigidbody>().isKinematic=true;

			this.gameObject.GetComponent<BoxCollider> ().enabled = false;

			GameObject child = this.gameObject.transform.GetChild(0).gameObject;
			for (int i=0;i<child.transform.childCount;i++) 
			{
				Debug.Log ("child name:"+child.name);
				child.transform.GetChild(i).gameObject.SetActive(false);
			}

			this.ObjectiveCompleted();
			// Destroy takes effect after the current frame, so childCount below still counts the
			// destroyed child and GetChild(2) is the original third child.
			GameObject.Destroy(this.transform.GetChild(1).gameObject);
			if(this.gameObject.transform.childCount>2)
			{
				this.gameObject.transform.GetChild(2).gameObject.SetActive(false);
			}
			this.gameObject.SetActive(false);
		}
	}
}
