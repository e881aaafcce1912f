/*
 * Forwards a press to the linked ModeSelector, calling Left when left is set and Right otherwise.
 */
using UnityEngine;


[System.Serializable]
public class Arrow : MonoBehaviour
{
	public bool left;
	public ModeSelector ModeSelector;

	public virtual void Start ()
	{
	}
	
	public virtual void IsPressed ()
	{
		if (left)
			ModeSelector.Left ();
		else
			ModeSelector.Right ();
	}

	public virtual void Main ()
	{
	}

}
