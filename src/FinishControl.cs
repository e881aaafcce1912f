/*
 * A save point in a level. On start it shows as filled if its number is within the stored progress
 * for this world and variant. Finish records the best death count, resets level state, blocks
 * input, erases the previous section and plays the save animation. Grow then enlarges the point
 * and arena before unlocking the next classic world and returning to Main. All progress keys join
 * a prefix, the world number string and "Drunk" for the drunk variant.
 */
using UnityEngine;
using System.Collections;

public class FinishControl : MonoBehaviour {

	public bool saved;
	public SaveAnimation saveAnimation;
	public int saveNr;
	private int deathsNumber;
	private int savedNr;
	private string worldNrString;
	private GameObject behind;
	private string behindNr;
	private Component[] openCloseSpikes;
	private Component[] rotateMes;
	private BasicCamSetup getEvents;
	private GameObject arena;
	private ArenaControl arenaControl;
	private deathsControl deathsControlP;
	public bool drunk;
	private string drunkString;
	
	void Awake ()
	{
		if(drunk)drunkString = "Drunk";
		else drunkString = string.Empty;
		// The section behind is the object named with the previous save number; saveNr 4 targets
		// "3".
		if(saveNr > 1)behindNr = (saveNr-1).ToString();
		deathsControlP = (deathsControl)FindObjectOfType (typeof (deathsControl));
		arenaControl = (ArenaControl)FindObjectOfType(typeof(ArenaControl));
		arena = GameObject.Find("PlayerArea");
		getEvents = (BasicCamSetup)GameObject.Find ("Main Camera").GetComponent (typeof (BasicCamSetup));
		behind = GameObject.Find (behindNr); 
		worldNrString = ((ArenaControl)FindObjectOfType(typeof(ArenaControl))).worldNrString;
		saveAnimation = (SaveAnimation)transform.parent.transform.FindChild ("Animation").GetComponent (typeof (SaveAnimation));
	}
	
	void Start ()
	{
		// Stored progress is read as a float, so save points up to that number count as already
		// reached.
		if(saveNr <= PlayerPrefs.GetFloat("saveNr"+worldNrString+drunkString))
		{
			saveAnimation.MakeFull();
			saved = true;
		}
	}

	public void Finish ()
	{
		// The death count is read before ResetLevel runs.
		deathsNumber = PlayerPrefs.GetInt ("Deaths"+worldNrString+drunkString);
		// -1 means no record yet, so the first finish always sets one; later only a lower count
		// replaces it, for example 9 over 12.
		if(PlayerPrefs.GetInt("Best"+worldNrString+drunkString) == -1)PlayerPrefs.SetInt ("Best"+worldNrString+drunkString, deathsNumber);
		if(PlayerPrefs.GetInt("Best"+worldNrString+drunkString) > deathsNumber)PlayerPrefs.SetInt ("Best"+worldNrString+drunkString, deathsNumber);
		ResetLevel ();
		getEvents.BlockInput();
		
		DestroyBehind();
		Animate();
	}
	
	public void ResetLevel ()
	{
		arenaControl.RestartLevelPrefs ();
		deathsControlP.Reset ();
	}
	
	public void Animate ()
	{
		StartCoroutine (saveAnimation.Animate ());
		StartCoroutine (Grow ());
	}
	
	public void  DestroyBehind(){
		StartCoroutine (((LevelChildrenControl)behind.GetComponent(typeof(LevelChildrenControl))).DeleteAllWithAnimation());
	}
	
	public IEnumerator Grow()
    {
		yield return new WaitForSeconds(1);
		// Disabling the collider first stops the player triggering this point again while it
		// grows.
		collider.enabled = false;
		
		// Each 0.01-second step adds 0.5 to x and y; starting from scale 1, it takes 38 steps to
		// reach 20.
		while(transform.parent.transform.localScale.x < 20)
		{
			transform.parent.transform.localScale=new Vector3 (transform.parent.transform.localScale.x+0.5f, transform.parent.transform.localScale.y+0.5f,transform.parent.transform.localScale.z);
			arena.transform.localScale=new Vector3 (arena.transform.localScale.x, arena.transform.localScale.y+0.5f,arena.transform.localScale.z);
			arena.transform.localScale=new Vector3 (arena.transform.localScale.x+0.5f, arena.transform.localScale.y,arena.transform.localScale.z);
		
			yield return new WaitForSeconds(0.01f);
		}
		
		
		arena.SetActive(false);
		PlayerPrefs.SetInt ("view",2);
		// Only the normal variant unlocks: finishing world 3 raises ClassicUnlocked to 4 if it was
		// lower.
		if(PlayerPrefs.GetInt("ClassicUnlocked") < int.Parse(worldNrString)+1 && !drunk)PlayerPrefs.SetInt ("ClassicUnlocked",int.Parse(worldNrString)+1);
		Application.LoadLevel("Main"); 
    }
	
}
