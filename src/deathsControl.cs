/*
 * Counts deaths per world and mode in the "Deaths" preference. Awake builds the key from the
 * ArenaControl world string and the Drunk suffix and seeds 0; Start loads and shows the count; Add
 * increments, stores and shows it.
 */
using UnityEngine;

[System.Serializable]
public class deathsControl : MonoBehaviour
{
	string worldNrString;
	
	int deathsNumber;
	
	string drunkString;
	
	public bool drunk;
	
	public void Awake()
	{
		if(drunk)
			drunkString = "Drunk";
		else
			drunkString = string.Empty;
		worldNrString = ((ArenaControl)GameObject.FindObjectOfType(typeof(ArenaControl))).worldNrString;
		if(!PlayerPrefs.HasKey("Deaths"+worldNrString+drunkString))
			PlayerPrefs.SetInt("Deaths"+worldNrString+drunkString, 0);
	}
	
	public void Start()
	{
		deathsNumber = PlayerPrefs.GetInt("Deaths"+worldNrString+drunkString);
		
		
		Refresh(deathsNumber);
		
	}
	
	public void Refresh(int n)
	{
		((TextMesh)GetComponent(typeof(TextMesh))).text = "Deaths " + n;
	}
	
	public void Add ()
	{
		deathsNumber+=1;
		PlayerPrefs.SetInt("Deaths"+worldNrString+drunkString, deathsNumber);
		Refresh(deathsNumber);
	}
	
	public void Reset ()
	{
		// Only the stored value is cleared; deathsNumber and the text keep their current values.
		PlayerPrefs.SetInt("Deaths"+worldNrString+drunkString, 0);
	}
}
