/*
 * Removes its game object seven seconds after the object starts.
 */
using UnityEngine;

public class destroy : MonoBehaviour {

	public  void Main()
	{
		
	}

	public  void Start()
	{
		Destroy(gameObject,7f);
	}

	public void Update()
	{
	}
}
