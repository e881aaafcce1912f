/*
 * Drives one spike's open and close animations together with its collider, so the collider is
 * enabled only while the spike is open. The open flag stops SpikeOn and SpikeOff from replaying an
 * animation when the spike is already in that state.
 */
using UnityEngine;

[System.Serializable]
public class SpikeControl : MonoBehaviour 
{
	private tk2dSpriteAnimator animator;
	public GameObject go;
	private bool open;
	private int currentFrame;
	
	public void Awake () 
	{
		animator = (tk2dSpriteAnimator)GetComponent(typeof(tk2dSpriteAnimator));
	}
	
	public void Start () 
	{
		go = this.gameObject;
	}
	
	public void SpikeOn()
	{
		if(open == false)
		{
			animator.Play("SpikeOpen");
			go.collider.enabled = true;
			open = true;
		}
	}
	
	public void SpikeOff()
	{
		if(open == true)
		{
			animator.Play("SpikeClose");
			go.collider.enabled = false;
			open = false;
		}
	}
	
	public void SpikeOffed()
	{
		if(open)
		{
			// Enters the closing animation at frame 5 instead of at its start.
			animator.PlayFromFrame("SpikeClose", 5);
			go.collider.enabled = false;
			open = false;
		}
	}
	
	/// <summary>
	/// Forces the spike toward closed from whatever animation state it is in.
	/// </summary>
	public void SpikeEndOff ()
	{
		if(animator.IsPlaying("SpikeOpen"))
		{
			animator.Play("SpikeClose");
			open = false;
		}
		if(animator.IsPlaying("SpikeClose"))
		{
			currentFrame = animator.CurrentFrame;
			animator.PlayFromFrame("SpikeClose", currentFrame);
			open = false;
		}
		if(!animator.IsPlaying("SpikeOpen") && !animator.IsPlaying("SpikeClose"))
		{
			if (go.collider.enabled)
			{
				animator.Play("SpikeClose");
			}
			open = false;
		}
		// Whichever branches ran, the collider ends disabled.
		go.collider.enabled = false;
	}
}
