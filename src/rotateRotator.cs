/*
 * Controls a path-following object by message. Start stops the path, and Restart seeks it back to
 * positionOnPath and plays it again.
 */
using UnityEngine;

[System.Serializable]
public class rotateRotator : MonoBehaviour {

	public Vector3 eulerAngleVelocity = new Vector3 (30, 0, 0);
	public Transform tr;
	public bool dirBol;
	public float positionOnPath;
	public GameObject path;
	private Vector3 trDir;
	private Vector3 beginRotation;
	private bool rotate;

	public void Awake()
	{
	
		beginRotation = transform.rotation.eulerAngles;
	
	}

	// Use this for initialization
	public void Start () {

		path.SendMessage("Stop");
		tr = transform;
		if(dirBol == true) trDir = new Vector3(0, 0, 1);
		else trDir = new Vector3(0, 0, -1);
	
	}

	public void Restart()
	{
	
		// Seek comes before Play, so playback resumes from the stored position rather than from
		// where it stopped.
		path.SendMessage("Seek", positionOnPath);
		path.SendMessage("Play");
	
	}

	public void Main(){}
}
