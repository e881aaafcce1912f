using UnityEngine;

/// <summary>
/// The player on the rim of the arena's circle: inner or outer side, its place after a crossing,
/// and the trigger messages that join the level to the arena (circles, walls, gigants,
/// checkpoints and the finish).
/// </summary>
public class PlayerControl : MonoBehaviour {

	public Transform followHelper;
	private ArenaControl arenaControl;
	private Transform contactedCircle;
	private float r = 5;
	private bool inside = true;
	private bool dying;
	
	void Awake ()
	{
		arenaControl = (ArenaControl)transform.parent.GetComponent (typeof(ArenaControl));
	}
	
	public void GoInside ()
	{
		inside = true;
		SetY ();
	}
	
	public void GoOutside ()
	{
		inside = false;
		SetY ();
	}
	
	public void InsideFlip ()
	{
		GoInside ();
	}
	
	// The same places as SetSpikeY gives the inner and outer spikes.
	void SetY ()
	{
		transform.localPosition = new Vector3 (0, inside ? -r + 0.6f : -r - 1.4f, 0);
	}
	
	public void CheckR (float r)
	{
		this.r = r;
		SetY ();
	}
	
	/// <summary>
	/// The arena angle that keeps the player where it is on the touched circle, which becomes the
	/// circle it runs on.
	/// </summary>
	public float CheckAngle ()
	{
		Vector3 d = transform.position - contactedCircle.position;
		float r = ((Circle)contactedCircle.GetComponent (typeof(Circle))).r;
		CheckR (r);
		AdjustFollowHelper (r);
		return Mathf.Atan2 (-d.x, -d.y) * Mathf.Rad2Deg;
	}
	
	public void AdjustFollowHelper (float r)
	{
		followHelper.localPosition = new Vector3 (0, -r, 0);
	}
	
	public virtual void Visible (bool b)
	{
		renderer.enabled = b;
	}
	
	// A dying player is not killed again by what it touches on the way back to the checkpoint.
	public void Dying (bool b)
	{
		dying = b;
	}
	
	void OnTriggerEnter (Collider other)
	{
		if(other.tag == "Circle")contactedCircle = other.transform;
		Contact (other, true);
	}
	
	void OnTriggerExit (Collider other)
	{
		Contact (other, false);
	}
	
	protected virtual void Contact (Collider other, bool on)
	{
		if(other.tag == "Circle")
		{
			if(on)arenaControl.CircleContactOn (other);
			else arenaControl.CircleContactOff ();
		}
		if(other.GetComponent (typeof(SetRadiusForGigant)))
		{
			if(on)arenaControl.GigantContactOn ();
			else arenaControl.GigantContactOff ();
		}
		if(!on)return;
		if(other.tag == "Wall" && !dying)arenaControl.StartCoroutine (arenaControl.Die ());
		SaveControl save = (SaveControl)other.GetComponent (typeof(SaveControl));
		if(save)
		{
			if(save.saved)arenaControl.makeSaveCollider (other);
			else
			{
				arenaControl.Save (other);
				save.Saved ();
			}
		}
		FinishControl finish = (FinishControl)other.GetComponent (typeof(FinishControl));
		if(finish && !finish.saved)finish.Finish ();
	}
}
