/*
 * Holds a flag, true by default, that callers set through CanSpeedUp and read through
 * GetCanSpeedUp.
 */
using UnityEngine;

[System.Serializable]
public class Speeder : MonoBehaviour 
{
	public bool canSpeedUp;
	
	public Speeder()
	{
		canSpeedUp = true;
	}
	
	public void CanSpeedUp (bool b)
	{
		canSpeedUp = b;
	}
	
	public bool GetCanSpeedUp ()
	{
		return canSpeedUp;
	}
}
