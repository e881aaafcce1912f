/*
 * Button handler that deactivates object c and activates object m.
 */
using UnityEngine;

[System.Serializable]
public class enterCredits : MonoBehaviour
{
	
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		
	}
	
	public void IsPressed ()
	{
		c.SetActive(false);
		m.SetActive(true);
	}

	public GameObject c;
	public GameObject m;
}
