/*
 * Mirrors Unity log messages into a UI Text. While enabled, it subscribes HandleLog to
 * Application.logMessageReceived, appends each message on its own line and trims the text to its
 * last 5000 characters. PauseLog toggles capturing and relabels its button, ResumeLog turns
 * capturing back on, and LogSomehtig writes a message to the log, which is then captured too.
 */
using UnityEngine;
using UnityEngine.UI;
public class UpdateLogInText : MonoBehaviour {
	public UnityEngine.UI.Text textBox ;// reference to the textBox
	public string output= string.Empty;
	public string stack= string.Empty;
	private bool logging = true;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnEnable(){
		// Subscribing in OnEnable and unsubscribing in OnDisable keeps a disabled or destroyed
		// logger from receiving messages.
		Application.logMessageReceived += HandleLog;
	}
	
	void OnDisable()
	{
		Application.logMessageReceived -= HandleLog;
	}
	
	void HandleLog(string logString, string stackTrace, LogType type)
	{
		if(!logging) return;
		output = logString;
		stack = stackTrace;
		textBox.text = textBox.text + output + "\n";
		// SendMessage calls clearFromTop by name on this GameObject.
		SendMessage("clearFromTop");
		
	}
	
	void clearFromTop()
	{
		if(textBox.text.Length > 5000)
		{
			
			// For example, 5030 characters removes the first 30, keeping the newest 5000.
			int remove = textBox.text.Length - 5000;
			textBox.text = textBox.text.Remove(0,remove);
			
		}
	}
	
	public void clearAllLog()
	{
		textBox.text  = string.Empty;
	}
	
	public void PauseLog(UnityEngine.UI.Text txt){
		// The button label shows the next action: Pause while capturing, Resume while paused.
		logging = !logging;
		if(logging){
			txt.text = "Pause";
		}else{
			txt.text = "Resume";
		}
	}
	
	public void ResumeLog(){
		logging = true;
	}	
	
	public void HideLogger(){
	}
	public void ShowLogger(){
	}
	
	public void LogSomehtig(string log){
		Debug.Log (log);
	}
}
