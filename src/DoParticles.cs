/*
 * Plays two particle systems while touching a Circle, placing them each frame at the points where
 * the ring crosses part1's x.
 */
using UnityEngine;

public class DoParticles : MonoBehaviour {

	public ParticleSystem part1;
	public ParticleSystem part2;
	private Transform circleInTouch;
	public bool go;
	public float r;

	void Start () {
		
		part1.Stop();
		part2.Stop();

	}
	
	void Update () {
	
			if(go)
			{
			// Solves y = sqrt(r² - dx²); with r 5 and dx 3, y is 4. Abs keeps the root real when
			// dx exceeds r.
			float y = Mathf.Sqrt(Mathf.Abs(r*r - (circleInTouch.position.x - part1.transform.position.x)*(circleInTouch.position.x - part1.transform.position.x)));
			part1.transform.position=new Vector3 (part1.transform.position.x, y, part1.transform.position.z);
			// The second system mirrors the first below the x axis.
			part2.transform.position=new Vector3(part2.transform.position.x,-part1.transform.position.y,part2.transform.position.z);
			}
	}
	
	public void Stop()
	{
		go = false;
		part1.Stop();
		part2.Stop();
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "Circle")
		{
		circleInTouch = other.transform;
		r = ((Circle)other.GetComponentInChildren(typeof(Circle))).r;
		// Re-entering another circle only updates the target and radius, without restarting
		// playback.
		if(!go)
			{
			part1.Play();
			part2.Play();
			go = true;
			}
		}
	}
}
