/*
 * Holds a ring's centre, radius and speed, and can switch off its ring. KillAnimation first stops
 * the child spike motion, then reverses the save animations and turns off spike ends. It then
 * erases the mesh arc one step at a time. Outside code sets and reads canGenerate through
 * CanGenerate and GetCanGenerate.
 */
using UnityEngine;
using System.Collections;

public class Circle : MonoBehaviour {

	public float centerX;
	public float centerY;
	public float r = 5;
	public float speed;
	public int angle;

	private BuildCircleMesh buildCircleMesh;
	private Component[] spikeControls;
	private Component[] openCloseSpikes;
	private Component[] saveAnimations;
	public bool canGenerate = true;
	
	
	void Awake()
	{
		spikeControls = GetComponentsInChildren (typeof (SpikeControl));
		openCloseSpikes = GetComponentsInChildren (typeof (OpenCloseSpikes));	
		saveAnimations = GetComponentsInChildren (typeof (SaveAnimation));
		
		buildCircleMesh = (BuildCircleMesh)gameObject.GetComponent (typeof (BuildCircleMesh));
		
		// Speed is inversely proportional to radius, so the default r of 5 gives 200, and r of 10
		// gives 100.
		speed = 1000 / r;
		
		centerX = transform.position.x;
		centerY = transform.position.y;
	}
	
	void Start ()
	{
	}
	
	public void CanGenerate(bool b)
	{
		canGenerate = b;
	}
	
	public bool GetCanGenerate()
	{
		return canGenerate;
	}
	
	public IEnumerator KillAnimation ()
	{
		foreach (OpenCloseSpikes spike in openCloseSpikes) {		
			spike.Stop ();		
		}
		
		foreach (SaveAnimation anim in saveAnimations) {
			StartCoroutine (anim.UnAnimate ());
		}
		
		foreach (SpikeControl spike in spikeControls) {			
			spike.SpikeEndOff ();			
		}
		
		// Each step moves the start 2 degrees forward and pulls the end back 9, so the arc closes
		// from both sides; an endAngle of 90 empties in 10 steps.
		while (buildCircleMesh.endAngle > 0) {
			buildCircleMesh.startAngle += 2;
			buildCircleMesh.endAngle -= 9;
			
			yield return new WaitForSeconds (0.001f);
		}
	}
	
	/// <summary>
	/// A tiny radius leaves the collider present but almost unreachable, so the ring stops touching
	/// things while it animates away.
	/// </summary>
	public void TurnOffCollider ()
	{
		((SphereCollider)GetComponent (typeof(SphereCollider))).radius = 0.1f;
	}
}
