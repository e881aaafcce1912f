using UnityEngine;
using System.Collections;

/// <summary>
/// The mark beside a checkpoint or finish: empty (scale 0) until Animate fills it, UnAnimate
/// empties it again, MakeFull shows it full at once.
/// </summary>
public class SaveAnimation : MonoBehaviour {

	void Awake ()
	{
		Fill (0);
	}
	
	public IEnumerator Animate ()
	{
		while(transform.localScale.x < 1)
		{
			Fill (Mathf.Min (1, transform.localScale.x + 0.1f));
			yield return new WaitForSeconds (0.01f);
		}
	}
	
	public IEnumerator UnAnimate ()
	{
		while(transform.localScale.x > 0)
		{
			Fill (Mathf.Max (0, transform.localScale.x - 0.1f));
			yield return new WaitForSeconds (0.01f);
		}
	}
	
	public void MakeFull ()
	{
		Fill (1);
	}
	
	void Fill (float f)
	{
		transform.localScale = new Vector3 (f, f, 1);
	}
}
