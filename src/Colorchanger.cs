/*
 * A coroutine pulses the material's _TintColor green channel between 169 and 245, one step per
 * 0.01 seconds, with blue full and fixed alpha.
 */
using UnityEngine;
using System.Collections;

public class Colorchanger : MonoBehaviour {

	public int colorR;
	public int dir1 = 1;

	void Start () {
	
		StartCoroutine (colorChanger ());

	}
	
	void Update () {
	
	}
	
    public IEnumerator colorChanger()
	{
		while(true)
		{
			// Direction flips only after passing a bound, so the value overshoots to 245 and 169.
			if (colorR > 244)dir1 = -1;
			if (colorR < 170)dir1 = 1;
			
		    colorR += dir1;
			
            renderer.material.SetColor("_TintColor", new Color(0, colorR/255f, 1, 244f/255));
			
            yield return new WaitForSeconds(0.01f);
		}
    }
	
}
