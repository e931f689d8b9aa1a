/*
 * Switches lighting between day and night, optionally with fog, and broadcasts every change.
 * ChangeEnvironment applies the visuals, stores the state in the static CurrentEnvironment and
 * raises the static event. Start always applies sunnyFoggy, and SetEnvoinmentAccordingToLevel
 * picks a state from the saved level number.
 */
using UnityEngine;

public class Environment : MonoBehaviour {
    public GameObject mainLight;
    public GameObject skydome;
    public enum EnvironmentStates{ sunny, night, sunnyFoggy, nightFoggy };
    /// <summary>
    /// Static, so it is shared by all instances and outlives this component; its initial value
    /// matches what Start applies.
    /// </summary>
    public static EnvironmentStates CurrentEnvironment = EnvironmentStates.sunnyFoggy;
    /// <summary>
    /// Static event that is never cleared here, so subscribers must remove themselves.
    /// </summary>
    public static event System.Action<EnvironmentStates> EnvoirnmentStateChangeEvent;
    void Start () {
        ChangeEnvironment(EnvironmentStates.sunnyFoggy);
	}
    public void SetEnvoinmentAccordingToLevel()
    {
        // A missing level key reads as 0 and falls to the default case, which gives sunnyFoggy.
        int level = PlayerPrefs.GetInt("level");
        switch (level)
        {
            case 1 :
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 2 :
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 3 :
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 4:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 5:
                // Levels 5, 6, 9 and 10 use night with fog, and levels 1–4, 7 and 8 use sunny with
                // fog.
                ChangeEnvironment(EnvironmentStates.nightFoggy);
                break;
            case 6:
                ChangeEnvironment(EnvironmentStates.nightFoggy);
                break;
            case 7:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 8:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;
            case 9:
                ChangeEnvironment(EnvironmentStates.nightFoggy);
                break;
            case 10:
                ChangeEnvironment(EnvironmentStates.nightFoggy);
                break;
            // Levels 11 to 20 change nothing and keep whatever state is current.
            case 11:
                break;
            case 12:
                break;
            case 13:
                break;
            case 14:
                break;
            case 15:
                break;
            case 16:
                break;
            case 17:
                break;
            case 18:
                break;
            case 19:
                break;
            case 20:
                break;
            default:
                ChangeEnvironment(EnvironmentStates.sunnyFoggy);
                break;

        }
    }
    public void ChangeEnvironment(EnvironmentStates env_state)
    {
        switch (env_state)
        {
            // Night and day both switch fog off, so fog is enabled only after them; plain night
            // and sunny therefore stay fog-free.
            case EnvironmentStates.night:
                Night();
                break;
            case EnvironmentStates.nightFoggy:
                Night();
                FogyyEnvironment();
                break;
            case EnvironmentStates.sunny:
                day();
                break;
            case EnvironmentStates.sunnyFoggy:
                day();
                FogyyEnvironment();
                break;
            default:
                break;

        }
        // The state is stored and the event raised even when it equals the previous state.
        CurrentEnvironment = env_state;
        if (EnvoirnmentStateChangeEvent != null)
        {
            EnvoirnmentStateChangeEvent(CurrentEnvironment);
        }

    }

    void FogyyEnvironment()
    {
        RenderSettings.fog = true;
    }
    void Night()
    {
        // Night is produced by disabling the main light and the skydome, with no separate night
        // light.
        mainLight.SetActive(false);
        skydome.SetActive(false);
        RenderSettings.fog = false;

    }
    void day()
    {
        mainLight.SetActive(true);
        skydome.SetActive(true);
        RenderSettings.fog = false;
    }

}
