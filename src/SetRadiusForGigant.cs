/*
 * At start, sizes this object's sphere collider 0.9 units beyond the parent Circle's radius; a
 * radius of 5 gives 5.9.
 */
using UnityEngine;

[System.Serializable]
public class SetRadiusForGigant : MonoBehaviour 
{
	Circle parentCircle;
	
	// Use this for initialization
	public void Start () 
	{
		parentCircle = (Circle)transform.parent.GetComponent(typeof(Circle));
		SetColiderR(parentCircle.r + 0.9f);
	}
	
	public void SetColiderR(float r)
	{
		((SphereCollider)GetComponent(typeof(SphereCollider))).radius = r;
	}
}
