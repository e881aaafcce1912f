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
		if( patha == null )
			return;
		usePath = patha;
	}
	
	public virtual  void OnGUI()
	{
		if( usePath == null )
			return;
		if( GUILayout.Button( "START", new GUILayoutOption[ 0] ) )
			usePath.SendMessage( "Play" );
		if( GUILayout.Button( "PAUSE", new GUILayoutOption[ 0] ) )
			usePath.SendMessage( "Pause" ); 
		if( GUILayout.Button( "STOP", new GUILayoutOption[ 0] ) )
			usePath.SendMessage( "Stop" );
		if( GUILayout.Button( "PLAY FROM HALFWAY", new GUILayoutOption[ 0] ) )
		{
			usePath.SendMessage( "Seek", (object)( 0.5f ) );
			usePath.SendMessage( "Play" );
		}
		if( GUILayout.Button( "SWITCH", new GUILayoutOption[ 0] ) )
		{
			usePath.SendMessage( "Stop" );
			if( usePath == patha )
				usePath = pathb;
			else
				usePath = patha;
			usePath.SendMessage( "Play" );
		}
		if( GUILayout.Button( "REVERSE", new GUILayoutOption[ 0] ) )
			usePath.SendMessage( "Reverse" );
	}
	
	public virtual  void Main()
	{
	}
	
}
