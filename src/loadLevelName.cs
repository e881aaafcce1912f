/*
 * Level-select button. It unlocks when levelNr is within the ClassicUnlocked preference or
 * unblockAll is set. It grows to full size the first time it is shown unlocked, and when pressed
 * while unlocked it loads levelName asynchronously.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class loadLevelName : MonoBehaviour
{
	public string levelName;
	public int levelNr;
	
	tk2dBaseSprite mySprite;
	
	bool locked = true; 
	
	public bool unblockAll;
	
	public GameObject loading;
	public GameObject pickLevel;
	
	int drunkBlockAnim;
	
	public string help;
	
	public void Awake ()
	{
		mySprite = (tk2dBaseSprite)GetComponent(typeof(tk2dBaseSprite));
		if(!PlayerPrefs.HasKey("drunk1block"+levelNr.ToString()+help))
			PlayerPrefs.SetInt("drunk1block"+levelNr.ToString()+help, 0);
	}
	
	public void Start () 
	{
		drunkBlockAnim = PlayerPrefs.GetInt("drunk1block"+levelNr.ToString()+help);
		// The per-button "drunk1block" flag stays 0 until the grow animation has played once.
		// Storing 2 makes later loads jump straight to full size; unblockAll unlocks the button
		// without touching its scale.
		if(levelNr <= PlayerPrefs.GetInt("ClassicUnlocked"))
		{
			locked = false;
			if(drunkBlockAnim != 0)
				MakeFull();
			else
			{
				StartCoroutine(AnimateGrow());
				PlayerPrefs.SetInt("drunk1block"+levelNr.ToString()+help, 2);
			}
		}
		if(unblockAll)
			locked = false;
	}
	
	public IEnumerator IsPressed ()
	{
		if(!locked)
		{
			SoundManager.PlaySFX(SoundManager.Load("Checkpoint"));
			loading.SetActive(true);
			pickLevel.SetActive(false);
			AsyncOperation async = Application.LoadLevelAsync(levelName);
	        yield return async;
		}
	}
	
	public IEnumerator AnimateGrow()
	{
		// Adds 0.01 to the scale every 0.01 seconds until x reaches 1.05. MakeFull then sets
		// exactly 1.05, because the float steps can stop slightly past it.
		while(this.transform.localScale.x < 1.05f)
		{
			this.transform.localScale = new Vector3(this.transform.localScale.x + 0.01f, this.transform.localScale.y + 0.01f, this.transform.localScale.z);
			yield return new WaitForSeconds(0.01f);
		}
		MakeFull();
	}
	
	public void MakeFull()
	{
		this.transform.localScale = new Vector3(1.05f,1.05f,this.transform.localScale.z);
	}
}
