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
	
	/// <summary>
	/// Returns CanSpeedUp as a delegate bound to this instance, letting others set the flag.
	/// </summary>
	public System.Action<bool> GetCanSpeedUp ()
	{
		return CanSpeedUp;
	}
}
