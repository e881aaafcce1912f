/*
 * Handles input like BasicCamSetup, but feeds ArenaControlEndless.Pressed, and it also keeps the
 * camera spinning: every frame it turns about its own forward axis by rotSpeed degrees per second.
 * ArenaControlEndless.SpeedUp starts ChangeAngle, which alternates the spin direction and grows
 * the drift. MoveToStart resets position, rotation and spin for a new run.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class BasicCamSetupEndless : MonoBehaviour
{
	public Transform target;
	public bool isMouse;
	bool blockInput;
	
	RaycastHit hit;
	ArenaControlEndless arenaControl;
	Rect rect = new Rect(0,0,150,150);
	
	public virtual void Awake ()
	{

		arenaControl = (ArenaControlEndless) GameObject.Find ("PlayerArea").GetComponent(typeof(ArenaControlEndless));
		if (PlayerPrefs.GetInt ("mouse") == 1)
			isMouse = true;
		else
			isMouse = false;
	}


	object height;
	
	// Use this for initialization
	public virtual void Start ()
	{
		tr = transform;
		rect = new Rect(0, Screen.height - 150, 150, 150);
		//camera 
		Vector3 position = transform.position;
		position.x = target.position.x;
		transform.position = position;
		position = transform.position;
		position.y = target.position.y;
		transform.position = position;

		// Integer Random.Range excludes its maximum, so the opening drift is -5 to 4 degrees per
		// second.
		rotSpeed = Random.Range (-5, 5);
		speedUpHelper1 = 0;
	}
	
	float rotSpeed = 0.01f;
	
	bool changer = true;
	
	Transform tr;
	
	int speedUpHelper1;
	
	/// <summary>
	/// The first call spins at +166.42 for 0.3 s, then drifts at 10 to 29. The next spins at
	/// -166.42, then drifts at -(10 to 29) - 5. Each call adds 5 to the bonus, so the drift
	/// magnitude grows with every speed-up.
	/// </summary>
	public virtual IEnumerator ChangeAngle ()
	{
		if (changer) {
			rotSpeed = 166.42f; 
			yield return new WaitForSeconds(0.3f);
			rotSpeed = Random.Range (10, 30) + speedUpHelper1;
			changer = !changer;
		} else {
			rotSpeed = -166.42f; 
			yield return new WaitForSeconds(0.3f);
			rotSpeed = Random.Range (-30, -10) - speedUpHelper1;
			changer = !changer;
		}
		
		speedUpHelper1 += 5;
	}
	
	Touch touch;
	//input 
	public virtual void  Update ()
	{

		tr.RotateAround (new Vector3 (tr.position.x, tr.position.y, 0), tr.forward, rotSpeed * Time.deltaTime);

		if (!blockInput)
		if (isMouse) {
			if (Input.GetMouseButtonDown (0)) {
				arenaControl.Pressed ();
			}
		} else {
			if(Input.touchCount>0){
				if(!rect.Contains(Input.touches[0].position)){
				touch = Input.GetTouch(0);
				TouchPhase touchPhase = touch.phase;
				switch(touchPhase){
					case TouchPhase.Began: arenaControl.Pressed();
						break;
				}
				}
			}

		}

	}


	public virtual void BlockInput(){
		blockInput = true;
	}
	
	public virtual void MoveToStart ()
	{
		Vector3 position = tr.position;
		position.x = -27;
		tr.position = position;
		Quaternion rotation = tr.rotation;
		rotation.z = 0;
		tr.rotation = rotation;
		rotSpeed = Random.Range (-5, 5);
		speedUpHelper1 = 0;
		changer = true;

	}

	public virtual void Restart ()
	{
	}

	public virtual void UnblockInput(){
		blockInput = false;
	}

	public virtual void Main ()
	{
	}
	
}
