using UnityEngine;

/// <summary>
/// The player of the endless run: the sides and crossings of PlayerControl, joined to
/// ArenaControlEndless.
/// </summary>
public class PlayerControlEndless : PlayerControl {

	private ArenaControlEndless arenaControlEndless;
	private bool restarting;
	
	void Awake ()
	{
		arenaControlEndless = (ArenaControlEndless)transform.parent.GetComponent (typeof(ArenaControlEndless));
	}
	
	// The arena is moved back to the first circle while hidden; touching that circle is no
	// contact with another one, so circles count again once the player is shown.
	public void Restart ()
	{
		restarting = true;
	}
	
	public override void Visible (bool b)
	{
		base.Visible (b);
		if(b)restarting = false;
	}
	
	protected override void Contact (Collider other, bool on)
	{
		if(other.tag == "Circle")
		{
			if(!on)arenaControlEndless.CircleContactOff ();
			else if(!restarting)arenaControlEndless.CircleContactOn (other);
		}
		if(other.GetComponent (typeof(SetRadiusForGigant)))
		{
			if(on)arenaControlEndless.GigantContactOn ();
			else arenaControlEndless.GigantContactOff ();
		}
		if(on && other.tag == "Wall")arenaControlEndless.Die ();
	}
}
