/*
 * On press, shows the modes view and hides the levels view, switching the menu back a screen.
 */
using UnityEngine;


[System.Serializable]
public class BackToModes : MonoBehaviour
{
	public GameObject viewLevels;
	public GameObject viewModes;

	public virtual void Start ()
	{
	}

	public virtual void IsPressed ()
	{
		
		viewModes.SetActive(true);
		viewLevels.SetActive(false);
	}

	public virtual void Main ()
	{
	}

}
