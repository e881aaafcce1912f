/*
 * When an object tagged Player enters this trigger, the camera follows the arena if followArena is
 * set, otherwise the player.
 */
using UnityEngine;

public class ChangeFollow : MonoBehaviour {

	public bool followArena;
	private camFollow camFol;
	
	void Awake()
	{
		camFol = (camFollow)FindObjectOfType(typeof(camFollow));
	}
	
	void OnTriggerEnter (Collider other) {
		
		if(other.tag == "Player")if(followArena)camFol.FollowArena ();
		else camFol.FollowPlayer();
	}
}
