/*
 * A level menu button that loads "Level" plus its number when pressed, unless the level is locked.
 */
using UnityEngine;

public class LevelButtonControl : MonoBehaviour {

	public int levelNr;
	public bool unblockAll;
	private tk2dBaseSprite mySprite;
	private bool locked = true;
	
	void Awake () {
	
		mySprite = (tk2dBaseSprite)GetComponent(typeof(tk2dBaseSprite));
	}
	
	void Start () {
	
		// Levels up to ClassicUnlocked open and show their menu sprite; unblockAll opens the
		// button but keeps the locked sprite.
		if(levelNr <= PlayerPrefs.GetInt("ClassicUnlocked"))
		{
			locked = false;
			mySprite.SetSprite ("level" + levelNr.ToString()+"Menu");
		}
		if(unblockAll)locked = false;
	}
	
	public void IsPressed () {
	
		if(!locked)
			Application.LoadLevel("Level"+levelNr);
	}
	
}
