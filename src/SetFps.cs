/*
 * Caps the target frame rate at 60 frames per second on Awake.
 */
using UnityEngine;

[System.Serializable]
public class SetFps : MonoBehaviour 
{
	public void Awake () 
	{
		Application.targetFrameRate = 60;
	}
}
