/*
 * Shows the best score stored under "Best" plus wNrString and the optional Drunk suffix. A missing
 * key is seeded with -1, and only values of 0 or more replace the TextMesh text.
 */
using UnityEngine;

[System.Serializable]
public class besMenu : MonoBehaviour
{
	public string wNrString;
	
	public bool drunk;
	string drunkString;

	public void Start () 
	{
		
		
		if(drunk)
			drunkString = "Drunk";
		else
			drunkString = string.Empty;
		
		if(!PlayerPrefs.HasKey("Best" + wNrString+drunkString))
			PlayerPrefs.SetInt("Best" + wNrString+drunkString, -1);
		if(PlayerPrefs.GetInt("Best" + wNrString+drunkString) > -1)
			((TextMesh)GetComponent(typeof(TextMesh))).text = PlayerPrefs.GetInt("Best"+ wNrString+drunkString).ToString();
		
	}
	
	// Update is called once per frame
	public void Update () 
	{
	
	}
}
