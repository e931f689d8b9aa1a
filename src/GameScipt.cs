/*
 * A component with two public methods, Accelrate and Break, that take no action when called.
 */
using UnityEngine;
public class GameScipt : MonoBehaviour {
	
	
	public void Accelrate(){
		
	}
	
	public void Break(){
		
	}
	
	
}
