/*
 * Raises this object's renderer to sorting order 44 when it starts.
 */
using UnityEngine;

[System.Serializable]
public class orderr : MonoBehaviour
{

	public void Start () 
	{

		renderer.sortingOrder = 44;

	}

	public void Update () 
	{}

	public void Main(){}
}
