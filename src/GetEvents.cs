/*
 * Forwards presses to the ArenaControl on PlayerArea, unless BlockInput has been called and
 * UnblockInput has not yet been called.
 */
using UnityEngine;

public class GetEvents : MonoBehaviour {

	public bool mouse;
	private bool blockInput;
	
	private ArenaControl arenaControl;
	
	private int i;
	public GameObject particle;
	
	void Awake ()
	{
		arenaControl = (ArenaControl)GameObject.Find ("PlayerArea").GetComponent (typeof (ArenaControl));
	}

	public void BlockInput()
	{
		blockInput = true;
	}
	
		public void UnblockInput()
	{
		blockInput = false;
	}
	
	
	public void Pressed()
	{
		
		if(!blockInput)arenaControl.Pressed();
		

	}
}
