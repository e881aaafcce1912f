/*
 * Centres the camera on target at start. Each new left click, or a first touch in its Began phase,
 * becomes ArenaControl.Pressed unless BlockInput has been called and UnblockInput has not.
 */
using UnityEngine;


[System.Serializable]
public class BasicCamSetup : MonoBehaviour
{
	public Transform target;
	public bool isMouse;
	bool blockInput;
	
	RaycastHit hit;
	ArenaControl arenaControl;
	Rect rect = new Rect(0,0,150,150);
	
	public virtual void Awake ()
	{

		arenaControl = (ArenaControl) GameObject.Find ("PlayerArea").GetComponent(typeof(ArenaControl));
		// Any stored "mouse" value other than 1, including a missing key, selects touch input.
		if (PlayerPrefs.GetInt ("mouse") == 1)
			isMouse = true;
		else
			isMouse = false;
	}


	object height;
	
	// Use this for initialization
	public virtual void Start ()
	{
		rect = new Rect(0, Screen.height - 150, 150, 150);
		//camera 
		Vector3 position = transform.position;
		position.x = target.position.x;
		transform.position = position;
		position = transform.position;
		position.y = target.position.y;
		transform.position = position;

	}
	
	//input 
	public virtual void  Update ()
	{

		if (!blockInput)
		if (isMouse) {
			if (Input.GetMouseButtonDown (0)) {
				arenaControl.Pressed ();
			}
		} else {
			if(Input.touchCount>0){
				// Unity touch positions start at the bottom left, so this rect from Screen.height
				// - 150 covers the top-left 150-pixel square, where touches are ignored.
				if(!rect.Contains(Input.touches[0].position)){
				Touch touch = Input.GetTouch(0);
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

	public virtual void UnblockInput(){
		blockInput = false;
	}

	public virtual void Main ()
	{
	}
	
}
