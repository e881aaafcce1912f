/*
 * On first run, seeds the ClassicUnlocked preference with 1, so the first level button starts
 * unlocked.
 */
using UnityEngine;

[System.Serializable]
public class SetPlayerPrefs : MonoBehaviour {

	// Use this for initialization
	public void Awake () 
	{
		if(!PlayerPrefs.HasKey("ClassicUnlocked"))
			PlayerPrefs.SetInt("ClassicUnlocked", 1);
	}
	
	public void Update () {
	
	}
}
