using UnityEngine;

/// <summary>
/// Moves the camera towards the arena's centre or the player's follow point, faster while
/// catching up after a respawn, and not at all while paused.
/// </summary>
public class camFollow : MonoBehaviour {

	public Transform arena;
	public Transform player;
	public float speed = 3;
	private Transform target;
	private bool pause;
	private bool backSpeed;
	
	void Awake ()
	{
		target = arena;
	}
	
	void LateUpdate ()
	{
		if(pause)return;
		Vector3 to = new Vector3 (target.position.x, target.position.y, transform.position.z);
		transform.position = Vector3.Lerp (transform.position, to, (backSpeed ? 4 : 1) * speed * Time.deltaTime);
	}
	
	public void FollowArena ()
	{
		target = arena;
	}
	
	public void FollowPlayer ()
	{
		target = player;
	}
	
	public void Pause (bool b)
	{
		pause = b;
	}
	
	public void BackSpeed (bool b)
	{
		backSpeed = b;
	}
}
