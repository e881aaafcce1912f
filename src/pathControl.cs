using UnityEngine;

[System.Serializable]
public class pathControl : MonoBehaviour {

	public GameObject patha;

	// Use this for initialization
	public void Start () {}
	
	// Update is called once per frame
	public void Update () {
	
	
	
	}

	public void Main(){}
}
