/*
 * Turns the listed lights off at start, then switches them on when the environment is night or
 * night-foggy, checking both in Start and on environment change events.
 */
using UnityEngine;

public class LightSwitcher : MonoBehaviour {

	public GameObject[] LightsToTurnOn;
	// Use this for initialization
	void Start () {
		for (int i = 0; i < LightsToTurnOn.Length; i++) {
			LightsToTurnOn[i].SetActive(false);
		}
		changeLightState(Environment.CurrentEnvironment);
	}

	void OnEnable()
	{
		Environment.EnvoirnmentStateChangeEvent += changeLightState;
	}
	
	// Update is called once per frame
	void Update () {
	}

	void changeLightState(Environment.EnvironmentStates state)
	{
		Debug.Log("Current Env: " + Environment.CurrentEnvironment);
		// Reads the current environment rather than the passed state, and only ever switches
		// lights on.
		if (Environment.CurrentEnvironment == Environment.EnvironmentStates.night || Environment.CurrentEnvironment == Environment.EnvironmentStates.nightFoggy) {
			for (int i = 0; i < LightsToTurnOn.Length; i++) {
				LightsToTurnOn[i].SetActive(true);
				
			}
		}
	}

	void OnDisable()
	{
		Environment.EnvoirnmentStateChangeEvent -= changeLightState;
	}
}
