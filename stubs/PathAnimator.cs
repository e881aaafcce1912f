// Stand-in for the path animation asset: moves its object along a list of points, looping, and
// answers the Play, Pause, Stop, Seek and Reverse messages.
using UnityEngine;

public class PathAnimator : MonoBehaviour
{
	public Vector3[] points;
	public float duration = 2;
	public bool playing;
	float position;
	float direction = 1;

	void Play() { playing = true; }
	void Pause() { playing = false; }
	void Reverse() { direction = -direction; }

	void Stop()
	{
		playing = false;
		Seek(0);
	}

	void Seek(float value)
	{
		position = value;
		float along = position * (points.Length - 1);
		int i = along >= points.Length - 1 ? points.Length - 2 : (int)along;
		transform.localPosition = Vector3.Lerp(points[i], points[i + 1], along - i);
	}

	void Update()
	{
		if (playing)
			Seek(((position + direction * Time.deltaTime / duration) % 1 + 1) % 1);
	}
}
