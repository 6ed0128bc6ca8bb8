using UnityEngine;

[System.Serializable]
public class CountDown : MonoBehaviour {

	public  int count;
    public int enabledTime;		//internal
    public int nextEvent = 1;
    public bool timerRunning; // Internal
    public TextMesh textMesh; // Our Text mesh, to show the time
    public GameObject sceneTransition;
    
	public bool complete;
		
	public virtual void Start () {
        textMesh = gameObject.GetComponent(typeof(TextMesh)) as TextMesh;        
		enabledTime = (int)Time.time;
		timerRunning = true;
		textMesh.text = getTimerText(count);
		enabledTime = (int)Time.time;
    }
    /// <summary>
    /// Formats seconds as MM:SS with padding; 125 gives "02:05".
    /// </summary>
    public virtual string getTimerText (int seconds) {
        string _text = string.Empty; // Creating our temp string
        int minutes = (int)Mathf.Floor(seconds / 60); // Getting the number of minutes
        int sec = seconds % 60; // Getting the number of seconds left

        _text = string.Empty + ((minutes < 10) ? "0" : string.Empty) + minutes + ":" + ((sec < 10) ? "0" : string.Empty) + sec; // Our end text

        return _text;
    }
    public virtual void increaseTimer (int num) {
		count += num;	    
    }
	/// <summary>
	/// Counting is done in OnGUI, which can run several times a frame, but the time check lets
	/// count fall only once per nextEvent seconds.
	/// </summary>
	public virtual void OnGUI() {
	    	
		// Adding zero leaves count unchanged.
		if (Input.GetKeyDown ("space")) increaseTimer (0);
	     if (timerRunning && textMesh) {    // If the timer is running, and we have our text mesh
	         // enabledTime is truncated to whole seconds, so the first tick can come sooner than
	         // nextEvent.
	         if (Time.time >= (enabledTime + nextEvent)) {    // If the game time is >= our currentTime plus whatever we want
	             enabledTime = (int)Time.time;    // Set the time to the time that it is
				count--;		// Decrement the count
	            textMesh.text = getTimerText(count);    // Update our time.
				// Only exactly zero stops the timer; a count that starts at or below zero keeps
				// counting down.
				if (count == 0) {
					if(!audio.isPlaying) audio.Play();
                    timerRunning = false;    // Make it so the timmer isn't running anymore, to free up resources
					}
	             }
	         }
	}
    public virtual void Update () {     
    
       	// complete makes TransferOut run just once after the timer stops.
       	if(!timerRunning && !complete) {
    		(sceneTransition.GetComponent(typeof(SceneTransition)) as SceneTransition).TransferOut();
    		complete = true;
		}    	
	}
}
