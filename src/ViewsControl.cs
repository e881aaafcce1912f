/*
 * Opens the menu on the view named by the "view" preference; only the value 2 changes anything,
 * swapping the logo view for the levels view.
 */
using UnityEngine;

[System.Serializable]
public class ViewsControl : MonoBehaviour
{
	public GameObject viewLogo;
	public GameObject viewLevels;
	public GameObject viewModes;
	public int toLoad;
	
	// Use this for initialization
	public void Awake () 
	{
		if(!PlayerPrefs.HasKey("view"))
			PlayerPrefs.SetInt("view", 0);
		
		toLoad = PlayerPrefs.GetInt("view");
	}
	
	public void Start () 
	{
		if(toLoad == 0){} // logo clic
		if(toLoad == 1){} // endless
		if(toLoad == 2) // levels
		{
			viewLogo.SetActive(false);
			viewLevels.SetActive(true);
		}
		
		// Resetting to 0 makes later loads default to the logo.
		PlayerPrefs.SetInt("view", 0);
	}
}
