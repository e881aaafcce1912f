/*
 * On wake, finds the child named Spike and sets this object's z rotation to the rotation field in
 * degrees.
 */
using UnityEngine;

public class InsideSpike : MonoBehaviour {

	private Transform spike;
	public int rotation;
	
	void Awake()
	{
		spike = transform.FindChild ("Spike");
	transform.eulerAngles = new Vector3 (0,0,rotation);
	}
	
	void Update () {
	
	}
}
