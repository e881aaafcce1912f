/*
 * Decides at level start whether this start overlay shows. Any stored progress other than 1 for
 * the world freezes time, shows the overlay and hides the pause button; a value of 1 does the
 * reverse.
 */
using UnityEngine;

[System.Serializable]
public class StartUiControl : MonoBehaviour
{
	string worldNrString;
	GetEvents getEvents;
	public GameObject pauseButton;
	
	public void Awake () 
	{
		worldNrString = ((ArenaControl)GameObject.FindObjectOfType(typeof(ArenaControl))).worldNrString;
		getEvents = (GetEvents)GameObject.Find("touchBox").GetComponent(typeof(GetEvents));
	}
	
	// Use this for initialization
	public void Start () 
	{
		if(PlayerPrefs.GetFloat("saveNr"+worldNrString) != 1)
		{
			// A timeScale of 0 halts time-scaled updates until something sets it back.
			Time.timeScale = 0;
			gameObject.SetActive(true);
			pauseButton.SetActive(false);
		}
		else
		{
			gameObject.SetActive(false);
			pauseButton.SetActive(true);
		}
	}
}
