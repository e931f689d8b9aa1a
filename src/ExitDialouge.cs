/*
 * Implements an exit confirmation dialog in which the yes button quits the application and the no
 * button deactivates the dialog. Show and hide play their animation clips, guarded by the shown
 * flag that only DialougeShown and DialougeHidden change.
 */
using UnityEngine;

public class ExitDialouge : MonoBehaviour {

    public string showClipName;
    public string hideClipName;
    public GameObject yes ;
    public GameObject no;
    bool shown = false;
    // Use this for initialization
    void Start () {
        yes.GetComponent<DialogButton>().TouchDown_Click_Event += exitpressed;
        no.GetComponent<DialogButton>().TouchDown_Click_Event += dontExitpressed;
	}
    public void Show()
    {
        if (!shown && showClipName != null) {
            GetComponent<Animation>().Play(showClipName);
            
        }
    }
    public void hide()
    {
        if (shown && hideClipName != null) {
            GetComponent<Animation>().Play(hideClipName);
        }
    }
    /// <summary>
    /// Until this runs, Show can replay the show clip on every call.
    /// </summary>
    void DialougeShown()
    {
        shown = true;
    }
    void DialougeHidden()
    {
        shown = false;
    }

    void exitpressed(GameObject obj)
    {
        Application.Quit();
    }

    void dontExitpressed(GameObject obj)
    {
        // Deactivating skips the hide clip and leaves shown unchanged.
        gameObject.SetActive(false);
    }
	
}
