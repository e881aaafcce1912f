/*
 * Ends and restarts an endless-mode run. Stop halts the killer and the arena, then shows the end
 * screen after half a second. Restart empties the pool named "pool", resets the killer and the
 * arena, and brings the pause button back. DespawnALL lets pooled objects reset their parts before
 * they are despawned.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class restartEndlessGen : MonoBehaviour {
	
	public GameObject pauseMenu; 
	private BasicCamSetupEndless getEvents;
	private ArenaControlEndless arenaControl;
	private KillerControl killerControl;
	public GameObject pauseButton;
	public GameObject endScreen;
	public Transform instance;
	public Transform[] instances;
	public GameObject pauseButton2;

	public void Awake()
	{
		
		getEvents = GameObject.Find("Main Camera").GetComponent(typeof(BasicCamSetupEndless)) as BasicCamSetupEndless;
		arenaControl = FindObjectOfType(typeof(ArenaControlEndless)) as ArenaControlEndless;
		killerControl = FindObjectOfType(typeof(KillerControl)) as KillerControl;
		
	}

	public IEnumerator Stop()
	{
		
		killerControl.CanGo(false);
		StartCoroutine(arenaControl.StopAll());
		
		// WaitForSeconds counts scaled time, so at timeScale 0 the end screen would not appear.
		yield return new WaitForSeconds(0.5f);
		
		endScreen.SetActive(true);
		pauseButton2.SetActive(false);
		
	}

	public void Restart()
	{
		
		// Emptying the pool first means the killer and the arena reset with no pooled objects left
		// in the scene.
		DespawnALL();
		
		killerControl.Restart();
		arenaControl.Restart();
		
		endScreen.SetActive(false);
		pauseButton2.SetActive(true);
		
	}
	
	public void DespawnALL()
	{
		
		SpawnPool pool = PoolManager.Pools["pool"];
		
		// Each pass takes the last item, and the loop ends only once Despawn has brought the
		// pool's count to zero.
		while(PoolManager.Pools["pool"].Count > 0)
		{
			
			instance = pool[pool.Count-1];
			
			// Children with RestartEndless get Despowner, and children with Circle are allowed to
			// generate again, before the item is despawned.
			if(instance.GetComponentInChildren(typeof(RestartEndless)) != null) 
				
				(instance.GetComponentInChildren(typeof(RestartEndless)) as RestartEndless).Despowner();
			
			
			if(instance.GetComponentInChildren(typeof(Circle)) != null) 
				
				(instance.GetComponentInChildren(typeof(Circle)) as Circle).CanGenerate(true);
			
			pool.Despawn(instance);
		
		}
		
	}

	public void Main(){}
}
