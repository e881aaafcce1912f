/*
 * When run as a coroutine, IsPressed moves the parent to x 1000, waits, then activates modes and
 * deactivates the parent.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class TapButton : MonoBehaviour
{
	public GameObject modes;
	public TapButton () {}
	public virtual void Start () {}
	public virtual IEnumerator IsPressed ()
	{
		var v = transform.parent.transform.position;
		v.x = 1000;
		transform.parent.transform.position = v;
		// The parent remains active, only moved, during this 0.1 second pause.
		yield return new WaitForSeconds(0.1f);
		modes.SetActive(true);
		transform.parent.gameObject.SetActive(false);
	}
	public virtual void Main () {}
}
