/*
 * Resumes endless mode on a click or the Android back key: it unblocks camera input, hides the
 * pause menu, restores the time scale from the arena speed and shows the pause button again.
 */
using UnityEngine;

[System.Serializable]
public class resumeButtonEndless : MonoBehaviour {

	public GameObject pauseMenu;
	private BasicCamSetupEndless getEvents; 
	private ArenaControlEndless arenaControl;
	public GameObject pauseButton;

	public void Awake()
	{
		
		getEvents = GameObject.Find("Main Camera").GetComponent(typeof(BasicCamSetupEndless)) as BasicCamSetupEndless;
		arenaControl = FindObjectOfType(typeof(ArenaControlEndless)) as ArenaControlEndless;
		
	}
	
	// Update is called once per frame
	public void Update () {

		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape) == true) OnClicked();
		}

	}
	
	public void OnClicked()
	{
			
		getEvents.UnblockInput();
		pauseMenu.SetActive(false);
		// Using the arena speed rather than 1 lets a faster run resume at the same pace.
		Time.timeScale = arenaControl.GetSpeed();
		pauseButton.SetActive(true);

	}

	public void Main(){}
}
