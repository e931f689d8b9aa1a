/*
 * Runs the BucketJackAnimation clip while a button is held. PointerDown plays it at speed 1 and
 * starts the bucketSound-tagged audio. PointerUp sets the clip speed to 0 without stopping that
 * sound.
 */
using UnityEngine;

public class GameUi : MonoBehaviour {
	public GameObject BucketAnimation;
	public GameObject BucketSound;
	public void PointerDown(){
		BucketAnimation.GetComponent<Animation>().Play ();
		BucketAnimation.GetComponent<Animation>() ["BucketJackAnimation"].speed = 1;
		GameObject.FindWithTag("bucketSound").GetComponent<AudioSource>().Play();
	}
	
	public void PointerUp(){
		BucketAnimation.GetComponent<Animation>() ["BucketJackAnimation"].speed = 0;
	}
}
