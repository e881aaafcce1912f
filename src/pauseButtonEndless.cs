/*
 * Pauses endless mode on a click or the Android back key: it blocks camera input, shows the pause
 * menu, freezes time and hides this button.
 */
using UnityEngine;

[System.Serializable]
public class pauseButtonEndless : MonoBehaviour {

	public GameObject pauseMenu;
	private BasicCamSetupEndless getEvents;

	public void Awake()
	{

		getEvents = GameObject.Find("Main Camera").GetComponent(typeof(BasicCamSetupEndless)) as BasicCamSetupEndless;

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

		getEvents.BlockInput();
		pauseMenu.SetActive(true);
		// The resume button later restores the time scale from the arena speed.
		Time.timeScale = 0;
		gameObject.SetActive(false);

	}

	public void Main(){}
}
