/*
 * Each frame, copies the camera quaternion's raw z component into this transform's rotation,
 * keeping its own x, y and w.
 */
using UnityEngine;

[System.Serializable]
public class bgEndlessAntiRot : MonoBehaviour
{
	public Transform cam;
	
	public void Start()
	{
		
	}
	
	public void Update () 
	{
		float z = cam.rotation.z;
		transform.rotation = new Quaternion(transform.rotation.x, transform.rotation.y, z, transform.rotation.w);
	}
}
