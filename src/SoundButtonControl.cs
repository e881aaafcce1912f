/*
 * Toggles sound effects from a button and keeps the "sfx" preference, the button sprite and
 * SoundManager's mute state in step. A value of 1 means on and -1 means muted.
 */
using UnityEngine;

[System.Serializable]
public class SoundButtonControl : MonoBehaviour
{
	tk2dBaseSprite mySprite;
	
	// Use this for initialization
	public void Start () 
	{
		mySprite = (tk2dBaseSprite)GetComponent(typeof(tk2dBaseSprite));
		// The first run defaults to on. Refresh then applies the stored state without changing it.
		if(!PlayerPrefs.HasKey("sfx"))
			PlayerPrefs.SetInt("sfx", 1);
		Refresh();
	}
	
	public void IsPressed ()
	{
		Change();
	}
	
	public void Change ()
	{
		int i = PlayerPrefs.GetInt("sfx");
		// Any stored value other than 1 or -1 matches neither branch, so nothing changes.
		if(i == 1)
		{
			mySprite.SetSprite("soundButtonOff");
			PlayerPrefs.SetInt("sfx", -1);
			SoundManager.MuteSFX(true);
		}
		else if(i == -1)
		{
			mySprite.SetSprite("soundButton");
			PlayerPrefs.SetInt("sfx", 1);
			SoundManager.MuteSFX(false);
		}
	}
	
	public void Refresh ()
	{
		int i = PlayerPrefs.GetInt("sfx");
		if(i == 1)
		{
			mySprite.SetSprite("soundButton");
			SoundManager.MuteSFX(false);
		}
		else if(i == -1)
		{
			mySprite.SetSprite("soundButtonOff");
			SoundManager.MuteSFX(true);
		}
	}

}
