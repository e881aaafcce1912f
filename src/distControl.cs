/*
 * Counts distance for the current run only, without storing it. Each Add increments the count,
 * shows it and passes it to bestControl to check for a new record.
 */
using UnityEngine;

[System.Serializable]
public class distControl : MonoBehaviour
{
	public bestControl bestControl;
	
	string worldNrString;
	int distance;
	
	public void Awake()
	{
	}
	

	public void Start()
	{
		Refresh(0);
		
	}
	
	public void Refresh(int n)
	{
		((TextMesh)GetComponent(typeof(TextMesh))).text = "DISTANCE " + n;
	}
	
	public void Add ()
	{
		distance++;
		Refresh(distance);
		bestControl.CheckIfNew(distance);
	}
	
	public void Reset ()
	{
		distance = 0;
		Refresh(0);
	}

}
