using UnityEngine;

/// <summary>
/// The player of the endless run: the sides and crossings of PlayerControl, joined to
/// ArenaControlEndless.
/// </summary>
public class PlayerControlEndless : PlayerControl {

	private ArenaControlEndless arenaControlEndless;
	
	void Awake ()
	{
		arenaControlEndless = (ArenaControlEndless)transform.parent.GetComponent (typeof(ArenaControlEndless));
	}
	
	// The arena is moved back to the first circle while hidden; what the player touches counts
	// again once it is shown.
	public void Restart ()
	{
		Dying (true);
	}
	
	public override void Visible (bool b)
	{
		base.Visible (b);
		if(b)Dying (false);
	}
	
	protected override void Contact (Collider other, bool on)
	{
		if(other.tag == "Circle")
		{
			if(on)arenaControlEndless.CircleContactOn (other);
			else arenaControlEndless.CircleContactOff ();
		}
		if(other.GetComponent (typeof(SetRadiusForGigant)))
		{
			if(on)arenaControlEndless.GigantContactOn ();
			else arenaControlEndless.GigantContactOff ();
		}
		if(on && other.tag == "Wall")arenaControlEndless.Die ();
	}
}
