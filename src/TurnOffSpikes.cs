/*
 * Retags colliders tagged Wall as S while they are inside this trigger, and restores Wall when
 * they leave.
 */
using UnityEngine;

[System.Serializable]
public class TurnOffSpikes : MonoBehaviour
{
	public void Awake () 
	{
		
	}
	
	public void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Wall")
		{
			other.transform.tag = "S";
		}
	}
	
	public void OnTriggerExit (Collider other)
	{
		if(other.tag == "S")
		{
			other.transform.tag = "Wall";
		}
	}
}
