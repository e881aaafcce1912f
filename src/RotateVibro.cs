using UnityEngine;

/// <summary>
/// A hazard that swings to and fro round its starting angle, amplitude degrees each way, once per
/// period seconds; Restart begins the swing anew.
/// </summary>
public class RotateVibro : MonoBehaviour {

	public float amplitude = 45;
	public float period = 2;
	private float startAngle;
	private float t;
	
	void Awake ()
	{
		startAngle = transform.localRotation.eulerAngles.z;
	}
	
	void Update ()
	{
		t += Time.deltaTime;
		transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, startAngle + amplitude * Mathf.Sin (2 * Mathf.PI * t / period)));
	}
	
	public void Restart ()
	{
		t = 0;
		transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, startAngle));
	}
}
