using UnityEngine;
using System.Collections;

/// <summary>
/// Opens and closes the SpikeControl spikes under it in turn: closed for closedTime, then open
/// for openTime, again and again until Stop. Restart begins the turn anew from closed.
/// </summary>
public class OpenCloseSpikes : MonoBehaviour {

	public float openTime = 1;
	public float closedTime = 1;
	private Component[] spikes;
	private int run;
	
	void Awake ()
	{
		spikes = GetComponentsInChildren (typeof(SpikeControl));
	}
	
	void Start ()
	{
		Restart ();
	}
	
	public void Restart ()
	{
		run++;
		StartCoroutine (OpenClose (run));
	}
	
	public void Stop ()
	{
		run++;
	}
	
	IEnumerator OpenClose (int thisRun)
	{
		while(true)
		{
			yield return new WaitForSeconds (closedTime);
			if(thisRun != run)yield break;
			foreach (SpikeControl spike in spikes)spike.SpikeOn ();
			yield return new WaitForSeconds (openTime);
			if(thisRun != run)yield break;
			foreach (SpikeControl spike in spikes)spike.SpikeOff ();
		}
	}
}
