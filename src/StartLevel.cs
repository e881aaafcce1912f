/*
 * Coroutine button handler: plays the checkpoint sound, swaps the level picker for the loading
 * object, then loads levelToStart asynchronously and waits on it.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartLevel : MonoBehaviour {

	
	
	public IEnumerator IsPressed () 
	{
		SoundManager.PlaySFX(SoundManager.Load("Checkpoint"));
		loading.SetActive(true);
		pickLevel.SetActive(false);
		AsyncOperation async = Application.LoadLevelAsync(levelToStart);
        yield return async;
	}
	
	public string levelToStart;
	public GameObject loading;
	public GameObject pickLevel;
}
