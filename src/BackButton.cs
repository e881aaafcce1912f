/*
 * Each frame on Android, the Escape (back) key shows exitScreen and deactivates this object,
 * stopping further checks.
 */
using System;
using UnityEngine;


[Serializable]
public class BackButton : MonoBehaviour
{
	public GameObject exitScreen;
	public virtual  void Start()
	{
	}
	
	public virtual  void Update()
	{
		if( Application.platform == RuntimePlatform.Android && Input.GetKeyDown( KeyCode.Escape ) )
		{
			exitScreen.SetActive( true );
			gameObject.SetActive( false );
		}
	}
	
	public virtual  void Main()
	{
	}
	
}
