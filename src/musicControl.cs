/*
 * Keeps a music toggle button's saved pref (1 on, -1 off), its sprite and SoundManager's mute
 * state in step. Start applies the saved state, and each press flips it.
 */
using UnityEngine;

[System.Serializable]
public class musicControl : MonoBehaviour {

	private tk2dBaseSprite mySprite;
	
	// Use this for initialization
	public void Start () {
	
		mySprite = GetComponent(typeof(tk2dBaseSprite)) as tk2dBaseSprite;
		if(PlayerPrefs.HasKey("music") == false) PlayerPrefs.SetInt("music", 1);
		Refresh();
	
	}

	public void IsPressed()
	{
	
		Change();
	
	}

	/// <summary>
	/// Flips 1 to -1 and -1 to 1, updating the sprite, the pref and the mute state together; any
	/// other value leaves everything as it is.
	/// </summary>
	public void Change()
	{
	
		int b = PlayerPrefs.GetInt("music");
		if(b == 1)
		{
		
			mySprite.SetSprite("musicButtonOff");
			PlayerPrefs.SetInt("music", -1);
			SoundManager.MuteMusic(true);
		}
		else if(b == -1)
		{
		
			mySprite.SetSprite("musicButton");
			PlayerPrefs.SetInt("music", 1);
			SoundManager.MuteMusic(false);
		
		}
	
	}

	/// <summary>
	/// Reapplies the stored value to the sprite and to the mute state without writing the pref.
	/// </summary>
	public void Refresh()
	{
	
		int b = PlayerPrefs.GetInt("music");
		if(b == 1)
		{
		
			mySprite.SetSprite("musicButton");
			SoundManager.MuteMusic(false);
		
		}
		else if(b == -1)
		{
		
			mySprite.SetSprite("musicButtonOff");
			SoundManager.MuteMusic(true);
		
		}
	
	}

	public void Main(){}
}
