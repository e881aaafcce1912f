/*
 * Applies the saved music setting at startup, defaulting the pref to 1 (on), then mutes or unmutes
 * through SoundManager.
 */
using UnityEngine;

[System.Serializable]
public class musicCheck : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
		if(PlayerPrefs.HasKey("music") == false) PlayerPrefs.SetInt("music", 1);
		Refresh();
	
	}

	public void Refresh()
	{
	
		int b = PlayerPrefs.GetInt("music");
		// Stored values other than 1 and -1 leave the mute state unchanged.
		if(b == 1) SoundManager.MuteMusic(false);
		else if(b == -1) SoundManager.MuteMusic(true);
	
	}

	public void Main(){}
}
