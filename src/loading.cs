using UnityEngine;

[System.Serializable]
public class loading : MonoBehaviour {

	private Transform tr;

	public void Awake()
	{

	
	}

	// Use this for initialization
	public void Start () {
	
		tr = transform;
	
	}
	
	// Update is called once per frame
	public void LateUpdate () {
	
		tr.Rotate(Vector3.up*155*Time.deltaTime, Space.Self);
	
	}

	public void Main(){}
}
