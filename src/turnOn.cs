using UnityEngine;
using System.Collections;

[System.Serializable]
public class turnOn : MonoBehaviour {
	
	public GameObject e;

	// Use this for initialization
	public IEnumerator Start () {
	
		yield return new WaitForSeconds(0.2f);
		e.SetActive(true);
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	
	
	}

	public void Main(){}
}
