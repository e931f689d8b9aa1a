/*
 * Sends the dropdown's selected index, cast to an event, to analytics.
 */
using UnityEngine;

public class EventGenerator : MonoBehaviour
{

    public UnityEngine.UI.Dropdown dd;
    public void SelectedCurrentValue() 
    {
        GoogleAnalytics.instance.SendEvent((GameAnalytics_Events)dd.value);
    }
}
