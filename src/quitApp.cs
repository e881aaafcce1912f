/*
 * Closes the application when its IsPressed handler is called.
 */
using UnityEngine;

[System.Serializable]
public class quitApp : MonoBehaviour {

	// Use this for initialization
	public void Start () {
	
	}
	
	public void IsPressed()
	{
	
		Application.Quit();
	
	}

	public void Main(){}
}
