/*
 * Draws GUI buttons that send Play, Pause, Stop, Seek and Reverse messages to one of two path
 * objects, starting with patha.
 */
using System;
using UnityEngine;


[Serializable]
public class ExternalControlExampleJS : MonoBehaviour
{
	public GameObject patha;
	public GameObject pathb;
	private GameObject usePath;
	public virtual  void Start()
	{
		// Without patha, usePath stays null and OnGUI draws nothing.
		if( patha == null )
			return;
		usePath = patha;
	}
	
	public virtual  void OnGUI()
	{
		if( usePath == null )
			return;
		if( GUILayout.Button( "START" ) )
			usePath.SendMessage( "Play" );
		if( GUILayout.Button( "PAUSE" ) )
			usePath.SendMessage( "Pause" ); 
		if( GUILayout.Button( "STOP" ) )
			usePath.SendMessage( "Stop" );
		if( GUILayout.Button( "PLAY FROM HALFWAY" ) )
		{
			// Jumps to the halfway point, then plays.
			usePath.SendMessage( "Seek", 0.5f );
			usePath.SendMessage( "Play" );
		}
		if( GUILayout.Button( "SWITCH" ) )
		{
			// Stops the current path, switches to the other one and plays it.
			usePath.SendMessage( "Stop" );
			if( usePath == patha )
				usePath = pathb;
			else
				usePath = patha;
			usePath.SendMessage( "Play" );
		}
		if( GUILayout.Button( "REVERSE" ) )
			usePath.SendMessage( "Reverse" );
	}
	
	public virtual  void Main()
	{
	}
	
}
