/*
 * Button handler that hides this hierarchy's root object and shows the assigned pickLevel object
 * instead.
 */
using UnityEngine;

[System.Serializable]
public class ShowPickLevel : MonoBehaviour {

	
	
	// Use this for initialization
	public void Start () 
	{
		
	}
	
	public void IsPressed () 
	{
		transform.root.gameObject.SetActive(false);
		pickLevel.SetActive(true);
	}
	
	public GameObject pickLevel;
}
