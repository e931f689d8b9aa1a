using UnityEngine;

public class TruckSound : MonoBehaviour {
    float pitchModifier;
    float currentSpeed;
    float minPitch = 0.5f;
    float maxPitch = 1.5f;
    float maxSpeed = 20f;


    // Update is called once per frame
    void Update () {
        currentSpeed = transform.GetComponentInParent<Rigidbody>().velocity.magnitude;

        // in formula below, dividing by maxspeed is necessary to keep the pitch within bounds where maxPitch is 1.5 - 0.5 = 1.0
        pitchModifier = maxPitch - minPitch;

        // setting pitch of the sound source gineobject based on the vehicle's rigid body component's velocity magnitude.
        GetComponent<AudioSource>().pitch = minPitch + currentSpeed / maxSpeed * pitchModifier;
    }
}
