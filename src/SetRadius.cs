/*
 * At start, sizes this object's sphere collider 0.7 units inside the parent Circle's radius; a
 * radius of 5 gives 4.3.
 */
using UnityEngine;

[System.Serializable]
public class SetRadius : MonoBehaviour 
{
	Circle parentCircle;
	
	// Use this for initialization
	public void Start () 
	{
		parentCircle = (Circle)transform.parent.GetComponent(typeof(Circle));
		SetColiderR(parentCircle.r - 0.7f);
	}
	
	public void SetColiderR(float r)
	{
		((SphereCollider)GetComponent(typeof(SphereCollider))).radius = r;
	}
}
