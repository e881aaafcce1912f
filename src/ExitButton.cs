/*
 * On click, sets "view" to 2, resets pitch and time scale, and hides the pause menu, level and
 * player. It then shows the loading object and loads Main asynchronously.
 */
using UnityEngine;
using System.Collections;

public class ExitButton : MonoBehaviour {
	
	public GameObject pauseMenu;
	private GetEvents getEvents;
	public GameObject loading;
	public GameObject level;
	public GameObject player;
	public GameObject pauseButton;
	
	void Awake()
	{
		
	}
	
	IEnumerator OnClicked ()
	{
		PlayerPrefs.SetInt ("view",2);
		SoundManager.SetPitch(1);
		// Scale is restored before loading so the next scene does not start with an altered
		// timescale.
		Time.timeScale = 1;
		loading.SetActive(true);
		pauseButton.SetActive (false);
		pauseMenu.SetActive (false);
		level.SetActive (false);
		player.SetActive (false);
		var async = Application.LoadLevelAsync("Main");
		yield return async;
	}
}
