using UnityEngine;

[System.Serializable]
public class resetAllPrefs : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		PlayerPrefs.DeleteAll();
	}
	

	public void Main(){}
}
