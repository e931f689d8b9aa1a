/*
 * Drives the FinalMainPartGarbageAnimation clip from a held button. PointerDown plays it at normal
 * speed, and PointerUp sets its speed to 0, holding it at its current time. Only an object named
 * back01 that has an AudioSource has its sound started and stopped along with the clip.
 */
using UnityEngine;

public class DumpAnimation : MonoBehaviour {
	public GameObject MainPartAnimation;
	public void PointerDown(){
		MainPartAnimation.GetComponent<Animation>().Play ();
		MainPartAnimation.GetComponent<Animation>() ["FinalMainPartGarbageAnimation"].speed = 1;
		if(MainPartAnimation.name.Equals(("back01")) && MainPartAnimation.GetComponent<AudioSource>()!=null){
			if(!MainPartAnimation.GetComponent<AudioSource>().isPlaying){
				MainPartAnimation.GetComponent<AudioSource>().Play();
			}
		}
	}
	
	public void PointerUp(){
		MainPartAnimation.GetComponent<Animation>() ["FinalMainPartGarbageAnimation"].speed = 0;
		if(MainPartAnimation.name.Equals(("back01")) && MainPartAnimation.GetComponent<AudioSource>()!=null){
			if(MainPartAnimation.GetComponent<AudioSource>().isPlaying){
				MainPartAnimation.GetComponent<AudioSource>().Stop();
			}
		}
	}
}
