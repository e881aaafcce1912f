using UnityEngine;

/// <summary>
/// On a pooled endless piece: Restart starts its opening and closing spikes again when the piece
/// is spawned, Despowner stops them and closes the spikes before it goes back to the pool.
/// </summary>
public class RestartEndless : MonoBehaviour {

	public void Restart ()
	{
		foreach (OpenCloseSpikes spikes in GetComponentsInChildren (typeof(OpenCloseSpikes)))spikes.Restart ();
	}
	
	public void Despowner ()
	{
		foreach (OpenCloseSpikes spikes in GetComponentsInChildren (typeof(OpenCloseSpikes)))spikes.Stop ();
		foreach (SpikeControl spike in GetComponentsInChildren (typeof(SpikeControl)))spike.SpikeOff ();
	}
}
