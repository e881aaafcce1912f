// Stand-in for the 2D sprite toolkit: a sprite that shows a named frame in a colour, and an
// animator whose clips run for their frames and then stop.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = new Color(1, 1, 1, 1);

	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dSpriteAnimator : MonoBehaviour
{
	public int clipFrames = 8;
	public float fps = 30;
	string clip;
	float time;

	public int CurrentFrame { get { return (int)(time * fps); } }

	public void Play(string name) { PlayFromFrame(name, 0); }

	public void PlayFromFrame(string name, int frame)
	{
		clip = name;
		time = frame / fps;
	}

	public bool IsPlaying(string name) { return clip == name; }

	void Update()
	{
		if (clip == null)
			return;
		time += Time.deltaTime;
		if (CurrentFrame >= clipFrames)
			clip = null;
	}
}
