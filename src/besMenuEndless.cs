/*
 * Shows the endless record stored under "endless1" plus the optional Drunk suffix. A missing key
 * is seeded with 0, and only values above 0 replace the TextMesh text; otherwise the authored text
 * stays.
 */
using UnityEngine;

[System.Serializable]
public class besMenuEndless : MonoBehaviour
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
		
		if(!PlayerPrefs.HasKey("endless" + "1" + drunkString))
			PlayerPrefs.SetInt("endless" + "1" + drunkString, 0);
		if(PlayerPrefs.GetInt("endless" + "1" + drunkString) > 0)
			((TextMesh)GetComponent(typeof(TextMesh))).text = PlayerPrefs.GetInt("endless" +"1" + drunkString).ToString();
		
	}
	
	// Update is called once per frame
	public void Update () 
	{
	
	}
}
