/*
 * Opens an external web page in the system browser whenever IsPressed is called.
 */
using UnityEngine;

[System.Serializable]
public class facebookbutton : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	public void IsPressed()
	{
	
		Application.OpenURL("https://www.facebook.com/examplegamestudio");
	}

	public void Main(){}
}
