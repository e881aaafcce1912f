/*
 * Cycles a selection through three mode objects, keeping exactly one active, wrapping from 3 to 1
 * and from 1 to 3.
 */
using UnityEngine;

public class ModeSelector : MonoBehaviour {
	
	private int nr = 1;
	public GameObject mode1;
	public GameObject mode2;
	public GameObject mode3;
	
	void Start () {
	
	}
	
	
	public void Right () {
		nr += 1;
		// Both wrap checks run in Right and in Left, so either direction stays within 1 to 3.
		if(nr == 4) nr = 1;
		if(nr == 0) nr = 3;
		Refresh();	
	}
	
		
	public void Left () {
		nr -= 1;
		if(nr == 4) nr = 1;
		if(nr == 0) nr = 3;
		Refresh();
	}
	
	/// <summary>
	/// Any value other than 1 to 3 would leave all three objects unchanged.
	/// </summary>
	public void Refresh()
	{
		if(nr == 1)
		{
			mode1.SetActive(true);
			mode2.SetActive(false);		
			mode3.SetActive(false);		
		}
		if(nr == 2)
		{
			mode1.SetActive(false);
			mode2.SetActive(true);		
			mode3.SetActive(false);	
		}
		if(nr == 3)
		{
			mode1.SetActive(false);
			mode2.SetActive(false);		
			mode3.SetActive(true);	
		}
	}

}
