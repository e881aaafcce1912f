/*
 * Deactivates c and activates m on a button press, and on Android also when Escape, which the back
 * key reports, is pressed.
 */
using UnityEngine;

[System.Serializable]
public class exitCredits : MonoBehaviour
{
	
	public void Start () 
	{
		
	}
	
	public void Update () 
	{
		// never runs if not android is choose, unity
		if(Application.platform == RuntimePlatform.Android)
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			c.SetActive(false);
			m.SetActive(true);
		}
	}
	
	public void IsPressed ()
	{
		c.SetActive(false);
		m.SetActive(true);
	}

	public GameObject c;
	public GameObject m;
}
