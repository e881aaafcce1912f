/*
 * While enabled by CanGo, moves right at 9 units per second, kept within 45 units behind the
 * camera. Pool objects tagged despawn that it touches are returned to the "pool" pool after their
 * Circle is allowed to generate again.
 */
using UnityEngine;

public class KillerControl : MonoBehaviour {

	public Transform tr;
	private Transform cam;
	private bool canGo;
	
	void Awake()
	{
		tr = transform;
		
	}
	
	void Start () {
	
		cam = GameObject.Find ("Main Camera").transform;
	
	}
	
	void Update () {
	
		if(canGo)
		{
			// The clamp lets it catch up at once: with the camera at x 100, a position of 40 jumps
			// to 55.
			if(tr.position.x < cam.position.x - 45)
			{
				tr.position = new Vector3(cam.position.x - 45,tr.position.y,tr.position.z);
			}
			tr.position = new Vector3(tr.position.x+9*Time.deltaTime, tr.position.y, tr.position.z);
		}
	}
	
	public void Restart()
	{
		// Sends it back to x -72, keeping y and z.
		tr.position = new Vector3 (-72, tr.position.y, tr.position.z);
	}
	
	public void CanGo(bool b)
	{
		canGo = b;
	}
	
	void OnTriggerEnter (Collider other) {
		
		if(canGo)
		{
			if(other.tag == "despawn")
			{
			// Only objects with a RestartEndless child get Despowner called; a Circle child is
			// required in every case.
			if(other.GetComponentInChildren(typeof(RestartEndless)))((RestartEndless)other.GetComponentInChildren(typeof(RestartEndless))).Despowner();
			((Circle)other.GetComponentInChildren(typeof(Circle))).CanGenerate(true);
			
			PoolManager.Pools["pool"].Despawn(other.transform);
			}
		}
				
	  }
}
