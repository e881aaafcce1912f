/*
 * Restarts endless mode from a button or the Android back key. When pause is set, it unblocks
 * input, restores the arena's time scale, makes the arena die, waits half a second, then restarts
 * through restartEndlessGen and hides the pause menu and the pause button. Otherwise it restarts
 * at once.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class restartEndlessPause : MonoBehaviour {

	public GameObject pauseMenu; 
	private BasicCamSetupEndless getEvents;
	private ArenaControlEndless arenaControl;
	public restartEndlessGen re;
	public GameObject pauseButton;
	public Transform instance;
	public Transform[] instances;
	public bool pause;

	public void Awake()
	{
		
		getEvents = GameObject.Find("Main Camera").GetComponent(typeof(BasicCamSetupEndless)) as BasicCamSetupEndless;
		arenaControl = FindObjectOfType(typeof(ArenaControlEndless)) as ArenaControlEndless;

	}

	// Update is called once per frame
	public void Update () {

		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKeyDown(KeyCode.Escape) == true) StartCoroutine(OnClicked());
		}

	}

	public IEnumerator OnClicked()
	{
		
		if(pause)
		{
			
			getEvents.UnblockInput();
			// The time scale has to be restored before the wait below, because WaitForSeconds
			// never finishes at timeScale 0.
			Time.timeScale = arenaControl.GetSpeed();
			
			
			arenaControl.Die();
			
			yield return new WaitForSeconds(0.5f);

			re.Restart();
			
			pauseMenu.SetActive(false);
			pauseButton.SetActive(false);
			
			
			
		}
		else 
		{
			
			re.Restart();
			
		}
		
	}

	public void DespawnALL()
	{
		
		SpawnPool pool = PoolManager.Pools["pool"];
		
		while(PoolManager.Pools["pool"].Count > 0)
		{
			
			instance = pool[pool.Count-1];
			// Unlike restartEndlessGen.DespawnALL, this despawns without any reset calls on the
			// objects.
			pool.Despawn(instance);
		
		}
		
	}

	public void Main(){}
}
