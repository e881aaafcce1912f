/*
 * Closes the begin or pause menu: unblocks input on the touchBox GetEvents, swaps the menu for the
 * pause button and resumes time at scale 1.
 */
using UnityEngine;


[System.Serializable]
public class BeginResumeButton : MonoBehaviour
{
	public GameObject beginPauseMenu;
	public GameObject pauseButton;

	GetEvents getEvents;

	public virtual void Awake ()
	{
		getEvents = (GetEvents)GameObject.Find ("touchBox").GetComponent (typeof(GetEvents));
	}

	public virtual void OnClicked ()
	{
		getEvents.UnblockInput ();
		beginPauseMenu.SetActive (false);
		pauseButton.SetActive (true);
		Time.timeScale = 1;
	}

	public virtual void Main ()
	{
	}

}
