/*
 * Keeps and displays the endless-mode record under "endless1" plus the optional Drunk suffix:
 * Awake seeds it with 0, Start shows it, and CheckIfNew stores a new record.
 */
using UnityEngine;

[System.Serializable]
public class bestControl : MonoBehaviour
{
	string worldNrString;
	
	int distRec;
	
	public bool drunk;
	string drunkString;
	
	public void Awake () 
	{
		if(drunk)
			drunkString = "Drunk";
		else
			drunkString = string.Empty;
		
		if(!PlayerPrefs.HasKey("endless" + "1" + drunkString))
			PlayerPrefs.SetInt("endless" + "1" + drunkString, 0);
	}
	
	public void Start()
	{
		// get Rec
		distRec = PlayerPrefs.GetInt("endless" + "1" + drunkString);
		
		Refresh(distRec);
		
	}
	
	public void Refresh(int n)
	{
		((TextMesh)GetComponent(typeof(TextMesh))).text = "RECORD: " + n;
	}
	
	public void CheckIfNew(int c)
	{
		distRec = PlayerPrefs.GetInt("endless" + "1" + drunkString);
		// Only a strictly greater value counts: with a record of 12, 12 changes nothing, while 13
		// is shown and stored.
		if(c > distRec)
		{
			Refresh(c);
			PlayerPrefs.SetInt("endless" + "1" + drunkString, c);
		}
	}
}
