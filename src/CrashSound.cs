/*
 * On a collision with an object tagged Hardle or buildings, vibrates the handheld device and plays
 * Crashsound once through the audio source on Main2dCamera.
 */
using UnityEngine;

public class CrashSound : MonoBehaviour {
	public Camera Main2dCamera;
	public AudioClip Crashsound;
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag=="Hardle" || collision.gameObject.tag== "buildings")
		{
			
			Handheld.Vibrate();
			Main2dCamera.GetComponent<AudioSource>().PlayOneShot(Crashsound);	
			
		}
		
	}
}
