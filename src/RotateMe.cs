using UnityEngine;

/// <summary>
/// A hazard that turns round its z axis at speed degrees per second; Restart puts it back to the
/// angle it started at.
/// </summary>
public class RotateMe : MonoBehaviour {

	public float speed = 90;
	private Quaternion startRotation;
	
	void Awake ()
	{
		startRotation = transform.localRotation;
	}
	
	void Update ()
	{
		transform.Rotate (new Vector3 (0, 0, speed * Time.deltaTime), Space.Self);
	}
	
	public void Restart ()
	{
		transform.localRotation = startRotation;
	}
}
