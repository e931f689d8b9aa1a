/*
 * Sets up an objective step at start: it can free the truck and trailer physics, move a crane into
 * place, and choose whether truck or crane controls are shown. With IsOffkinematic set, the truck
 * is first held by its hand brake at zero speed, and BrakeDelay releases it half a second later.
 */
using System.Collections;
using UnityEngine;

public class HandleObjective : MonoBehaviour
{

    public enum EnableControls
    {
        none,
        truck,
        crane
    }

    public EnableControls ControlsValue;
    public GameObject TruckControls_;
    public GameObject CraneControls_;
    public GameObject TruckCam;
    public bool IsOffkinematic;
    public GameObject Container_;
    public GameObject Trailer_PickPoint;
    public GameObject CraneToPlace;
    public GameObject CranePlacemnt;

    /// <summary>
    /// Releases the brake 0.5 s after Start set it, zeroing MainSpeed again.
    /// </summary>
    private IEnumerator BrakeDelay()
    {
        yield return new WaitForSeconds(0.5f);
        // The lookup is by name on every call, so the scene needs an object named exactly Truck1
        // with a VehicleControl.
        GameObject.Find("Truck1").GetComponent<VehicleControl>().MainHandBrake = false;
        GameObject.Find("Truck1").GetComponent<VehicleControl>().MainSpeed = 0;
    }
    // Use this for initialization
    private void Start()
    {
        if (IsOffkinematic)
        {
            GameObject.Find("Truck1").GetComponent<VehicleControl>().enabled = true;
            GameObject.Find("Truck1").GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find("LogTruckTrailer1").GetComponent<Rigidbody>().isKinematic = false;
            GameObject.Find("Truck1").GetComponent<VehicleControl>().MainHandBrake = true;
            GameObject.Find("Truck1").GetComponent<VehicleControl>().MainSpeed = 0;
            StartCoroutine(BrakeDelay());
            // Only CraneToPlace is null-checked, so CranePlacemnt must be assigned whenever
            // CraneToPlace is.
            if(CraneToPlace != null){
                CraneToPlace.transform.position = CranePlacemnt.transform.position;
                CraneToPlace.transform.localEulerAngles = CranePlacemnt.transform.localEulerAngles;
            }
        }

        // With none, both control sets stay as the scene left them.
        if (ControlsValue == EnableControls.truck)
        {
            EnableTruckControls();
        }
        else if (ControlsValue == EnableControls.crane)
        {
            EnableCraneControls();
        }
        if (Container_ != null)
        {
            Container_.GetComponent<Rigidbody>().isKinematic = false;
        }
        if (Trailer_PickPoint != null)
        {
            Trailer_PickPoint.SetActive(true);
        }
    }

    /// <summary>
    /// The two enable methods mirror each other, leaving exactly one of truck or crane controls
    /// active; the truck camera follows the truck controls.
    /// </summary>
    public void EnableCraneControls()
    {
        TruckControls_.SetActive(false);
        TruckCam.SetActive(false);
        CraneControls_.SetActive(true);
    }

    public void EnableTruckControls()
    {
        TruckControls_.SetActive(true);
        TruckCam.SetActive(true);
        CraneControls_.SetActive(false);
    }
}
