using UnityEngine;

/// <summary>
/// Shows the best (lowest) death count for this world, with a separate record for the drunk
/// variant.
/// </summary>
public class BestScoreControl : MonoBehaviour {

	private string worldNrString;
	public bool drunk;
	private string drunkString;
	
	void Start ()
	{
		if(drunk)drunkString = "Drunk";
		else drunkString = string.Empty;
		worldNrString = ((ArenaControl)FindObjectOfType(typeof(ArenaControl))).worldNrString;
		// Seeds the record with -1 (no record yet) the first time this world and variant key is read.
		if(!PlayerPrefs.HasKey("Best" + worldNrString+drunkString))PlayerPrefs.SetInt ("Best" + worldNrString+drunkString, -1);
		Refresh (PlayerPrefs.GetInt ("Best" + worldNrString+drunkString));
	}
	
	public void Refresh (int n)
	{
		// Shows "Best X" until ClassicUnlocked exceeds this world number. A negative n leaves the
		// text unchanged.
		if(PlayerPrefs.GetInt("ClassicUnlocked") <= int.Parse (worldNrString))GetComponent<TextMesh> ().text = "Best X";
		else if(n > -1)GetComponent<TextMesh> ().text = "Best " + n.ToString ();
	}
}
