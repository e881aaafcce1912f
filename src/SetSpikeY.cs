/*
 * Places a spike relative to the root Circle's rim at start: x is zeroed, and y is set from the
 * negative radius, nudged inward or pushed outward.
 */
using UnityEngine;

[System.Serializable]
public class SetSpikeY : MonoBehaviour 
{
	public bool outSide;
	
	// Use this for initialization
	public void Start () 
	{
		transform.localPosition = new Vector3(0, transform.localPosition.y, transform.localPosition.z);
		if(!outSide)
		{
			// Inside placement: a radius of 5 gives y = -4.4.
			transform.localPosition = new Vector3(transform.localPosition.x, -((Circle)transform.root.GetComponent(typeof(Circle))).r + 0.6f, transform.localPosition.z);
		}
		else
		{
			// Outside placement: a radius of 5 gives y = -6.4.
			transform.localPosition = new Vector3(transform.localPosition.x, -((Circle)transform.root.GetComponent(typeof(Circle))).r - 1.4f, transform.localPosition.z);
		}
	}
}
