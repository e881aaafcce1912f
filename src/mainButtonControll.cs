/*
 * Makes a menu button play an animation clip on the Main Camera, forward at double speed, or
 * backward from its end when back is set.
 */
using UnityEngine;
using System;

[System.Serializable]
public class mainButtonControll : MonoBehaviour {

	private GameObject cam;
	public string animationName;
	public bool back;

	// Use this for initialization
	public void Start () {
	
		cam = GameObject.Find("Main Camera");
	
	}

	public void IsPressed()
	{
	
		if(back) goBack();
		else go();
	
	}

	public void go()
	{
	
		cam.animation[animationName].speed = 2;
		cam.animation[animationName].time = 0;
		cam.animation.Play(animationName);
	
	}

	public void goBack()
	{
	
		cam.animation[animationName].speed = -2;
		// Speed -2 needs the time set to the clip's end, so reverse playback runs from the last
		// frame to the start.
		cam.animation[animationName].time = cam.animation[animationName].length;
		cam.animation.Play(animationName);
	
	}

	public void Main(){}
}
