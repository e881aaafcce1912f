/*
 * Controls one numbered section of a level's rings. On start it hides itself if the stored
 * progress has already passed it. DeleteAllWithAnimation plays the erase sound, starts mesh
 * updates, shrinks each ring's collider and runs its kill animation, then hides the section.
 */
using UnityEngine;
using System.Collections;

public class LevelChildrenControl : MonoBehaviour {

	public int nr;
	private Component[] Circles;
	private Component[] circlesMeshes;
	
	private string worldNr;
	private string drunkString;
	public bool drunk;

	void Awake ()
	{
		if(drunk)drunkString = "Drunk";
		else drunkString = string.Empty;
		Circles = gameObject.GetComponentsInChildren (typeof(Circle));		
		circlesMeshes = gameObject.GetComponentsInChildren (typeof(BuildCircleMesh));
		
		worldNr = ((ArenaControl)FindObjectOfType(typeof(ArenaControl))).worldNrString;
	
	}	
	
	void Start ()
	{
		// Sections numbered below the stored save number are hidden; with progress 3, sections 1
		// and 2 start hidden.
		if(nr < PlayerPrefs.GetFloat("saveNr"+int.Parse (worldNr)+drunkString))DeleteAll();
	}
	
	
	public IEnumerator DeleteAllWithAnimation ()
	{
			
		SoundManager.PlaySFX (SoundManager.Load ("Erase"));
		
		foreach (BuildCircleMesh buildControl in circlesMeshes) {
			buildControl.ActivateUpdate ();
		}
		
		foreach (Circle circle in Circles) {		
		
			circle.TurnOffCollider ();
			// The ring animations run on this object, so they end when it is deactivated.
			StartCoroutine (circle.KillAnimation ());
		
		}
		
		// The 0.9-second wait gives the erase animations time to play before deactivation stops
		// them.
		yield return new WaitForSeconds (0.9f);		
		gameObject.SetActive (false);
	}
	
	public void DeleteAll ()
	{
		gameObject.SetActive (false);
	}
	
}
