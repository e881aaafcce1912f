/*
 * On every Awake, writes the inspector-set mouse value to the "mouse" preference.
 */
using UnityEngine;

[System.Serializable]
public class isMouse : MonoBehaviour
{
	public int mouse;
	
	
	public void Awake () 
	{
		PlayerPrefs.SetInt("mouse", mouse);
	}

	public void Update () 
	{
		
	}
}
