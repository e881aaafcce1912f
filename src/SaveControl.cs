/*
 * Marks a level checkpoint as reached and reacts when the player reaches it. Awake resolves
 * everything the other methods use: the save-key suffix, the previous section object, the sibling
 * SaveAnimation, and the hazard components under the root child named by saveNr. Start shows the
 * checkpoint as already full when stored progress covers it. Saved runs the live sequence:
 * animate, delete the section behind, restart the hazards.
 */
using UnityEngine;

[System.Serializable]
public class SaveControl : MonoBehaviour
{
	public bool saved; //false
	public SaveAnimation saveAnimation;
	private int savedNr;
	private string worldNrString;
	public int saveNr;
	GameObject behind;
	string behindNr;
	Component[] openCloseSpikes;
	Component[] rotateMes;
	Component[] rotateVibros;
	Component[] rotateRotators;
	public int plannedDirection;
	
	string drunkString;
	public bool drunk;
	
	public void Awake()
	{
		if(drunk)
			drunkString = "Drunk";
		else
			drunkString = string.Empty;
		
		// behindNr is set only when saveNr is above 1; for saveNr 3 it becomes "2", the name of
		// the object looked up next.
		if(saveNr > 1)
			behindNr = (saveNr-1).ToString();
		behind = GameObject.Find(behindNr);
		worldNrString = ((ArenaControl)GameObject.FindObjectOfType(typeof(ArenaControl))).worldNrString;
		saveAnimation = (SaveAnimation)transform.parent.transform.FindChild("Animation").GetComponent(typeof(SaveAnimation));
		
		openCloseSpikes = transform.root.Find (saveNr.ToString()).GetComponentsInChildren(typeof(OpenCloseSpikes));
		rotateMes = transform.root.Find (saveNr.ToString()).GetComponentsInChildren(typeof(RotateMe));
		rotateVibros = transform.root.Find (saveNr.ToString()).GetComponentsInChildren(typeof(RotateVibro));
		rotateRotators = transform.root.Find (saveNr.ToString()).GetComponentsInChildren(typeof(rotateRotator));
	}
	
	public void Start () 
	{	
		// Stored progress at or past this checkpoint means it is already saved; for example,
		// saveNr 2 with 3 stored.
		if(!(saveNr > PlayerPrefs.GetFloat("saveNr"+worldNrString+drunkString)))
		{
			saveAnimation.MakeFull();
			saved = true;
		}
	}
	
	public void Saved ()
	{
		saved = true;
		Animate();
		DestroyBehind();
		RestartSpikes();
	}
	
	public void Animate ()
	{
		StartCoroutine(saveAnimation.Animate());
	}

	public void RestartSpikes ()
	{
		foreach (RotateMe r in rotateMes)
		{
			r.Restart();
		}
		foreach (OpenCloseSpikes o in openCloseSpikes)
		{
			o.Restart();
		}
		foreach (RotateVibro v in rotateVibros)
		{
			v.Restart();
		}
		foreach (rotateRotator ro in rotateRotators)
		{
			ro.Restart();
		}
	}
	
	public void DestroyBehind ()
	{
		StartCoroutine(((LevelChildrenControl)behind.GetComponent(typeof(LevelChildrenControl))).DeleteAllWithAnimation());
		
	}
}
