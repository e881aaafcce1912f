/*
 * Drives a level-select tile for endless mode. It unlocks when the saved ClassicUnlocked value
 * exceeds unblockHelp, or when unblockAll is set. It plays a one-time grow animation that is
 * remembered in PlayerPrefs, and when pressed it loads its scene asynchronously.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loalevelEndless : MonoBehaviour {

	public string levelName;
	public int levelNr;
	public bool unblockAll;
	private tk2dBaseSprite mySprite;
	private bool locked = true;
	public GameObject loading;
	public GameObject pickLevel;
	private int drunkBlockAnim;
	public string help;
	public int unblockHelp;

	public void Awake()
	{
	
		mySprite = GetComponent(typeof(tk2dBaseSprite)) as tk2dBaseSprite;
		// The flag key combines levelNr and help, and it starts at 0, which means the grow
		// animation has not played yet.
		if(PlayerPrefs.HasKey("drunk1block"+levelNr.ToString()+help) == false) PlayerPrefs.SetInt("drunk1block"+levelNr.ToString()+help, 0);
	}

	public void Start () {
	
		drunkBlockAnim = PlayerPrefs.GetInt("drunk1block"+levelNr.ToString()+help);
		// The tile unlocks when ClassicUnlocked is greater than unblockHelp; for example,
		// unblockHelp 2 needs a value of 3 or more.
		if(PlayerPrefs.GetInt("ClassicUnlocked") > unblockHelp)
		{
		
			locked = false;
			if(drunkBlockAnim != 0) MakeFull();
			else
			{
			
				StartCoroutine(AnimateGrow());
				// Storing 2 right away makes later starts snap straight to full size instead of
				// animating.
				PlayerPrefs.SetInt("drunk1block"+levelNr.ToString()+help, 2);
			
			}
		
		}
		if(unblockAll) locked = false;
	
	}

	public IEnumerator IsPressed () {
	
		if(!locked)
		{
			
			loading.SetActive(true);
			pickLevel.SetActive(false);
			AsyncOperation async = Application.LoadLevelAsync(levelName);
			yield return async;
		
		}
	
	}

	public IEnumerator AnimateGrow()
	{
	
		// Adds 0.01 to x and y every 0.02 s until x reaches 1.05; MakeFull then sets both to
		// exactly 1.05.
		while(transform.localScale.x < 1.05f)
		{
		
			Vector3 scale = transform.localScale;
			scale.x = transform.localScale.x + 0.01f;
			transform.localScale = scale;
			scale = transform.localScale;
			scale.y = transform.localScale.y + 0.01f;
			transform.localScale = scale;
			yield return new WaitForSeconds(0.02f);
		
		}
		MakeFull();
	
	}

	public void MakeFull()
	{
	
		Vector3 scale = transform.localScale;
		scale.x = 1.05f;
		transform.localScale = scale;
		scale = transform.localScale;
		scale.y = 1.05f;
		transform.localScale = scale;
	
	}

	public void Main(){}
}
