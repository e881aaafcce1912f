/*
 * Spins this object in place every frame, carrying its child "Player" around a circle, and handles
 * the player's moves, deaths and checkpoints. A press either swaps the player between the inside
 * and outside of the circle or, while another circle is touched, moves the centre onto that circle
 * and reverses the spin. Checkpoints are kept in PlayerPrefs under keys built from a prefix,
 * worldNrString and drunkString. Load reads them and moves to the circle whose SaveControl has the
 * stored number; the Die and FirstLoad coroutines hide the player, reload and restore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ArenaControl : MonoBehaviour
{
	/// <summary>
	/// Degrees per second passed to RotateAround; the default 90 gives a quarter turn each second.
	/// </summary>
	public float speed;
	/// <summary>
	/// Sign of the spin, +1 or -1; ChangeCircle negates it on every crossing.
	/// </summary>
	public int direction;
	public string worldNrString;
	public bool deletePrefs;
	/// <summary>
	/// Checkpoint used when deletePrefs resets the saves; Load overwrites it with the loaded
	/// number.
	/// </summary>
	public float loadSaveNr;
	/// <summary>
	/// Truncated to int when stored as the saved direction.
	/// </summary>
	public float choosenDirection;
	public float choosenAngle;
	public bool movingLevel;
	private bool inside;
	private PlayerControl childPlayerControl;
	private Transform childPlayer;
	private Collider contactedCollider;
	private bool inContact;
	private bool canChange;
	/// <summary>
	/// The first CircleContactOn call only clears this flag and records no contact.
	/// </summary>
	private bool firstTime;
	private Vector3 localize;
	private Vector3 initialPosition;
	private float angle;
	private int gigantsInContact;
	private bool isGigant;
	private camFollow camFol;
	private deathsControl deathsControlP;
	private bool dying;
	private Transform locationToMoveTo;
	private Circle circle;
	private float lastX;
	private float lastY;
	private float lastR;
	private int lastDirection;
	private float lastSpeed;
	private float lastAngle;
	private int saveNr;
	private ParticleSystem particles;
	/// <summary>
	/// Set by Save or makeSaveCollider; Die and FirstLoad use it to restart spikes.
	/// </summary>
	private Collider lastSaveCollider;
	/// <summary>
	/// While true, LateUpdate stops the rotation.
	/// </summary>
	private bool pause;
	private BasicCamSetup getEvents;
	public Transform tr;
	/// <summary>
	/// Suffix added to every pref key, so drunk and normal runs keep separate saves.
	/// </summary>
	private string drunkString;
	public bool drunk;
	private string soundDrunkD;
	
	public ArenaControl()
	{
		speed = 90;
		direction = 1;
		inside = true;
		firstTime = true;
	}
	
	/// <summary>
	/// The suffixes are set before CreatePlayerPrefs so the defaults land under the right keys.
	/// </summary>
	public virtual  void Awake()
	{
		if( drunk )
		{
			drunkString = "Drunk";
			soundDrunkD = "D";
		}
		else
		{
			drunkString = string.Empty;
			soundDrunkD = string.Empty;
		}
		deathsControlP = (deathsControl)FindObjectOfType( typeof( deathsControl ) );
		camFol = (camFollow)FindObjectOfType( typeof( camFollow ) );
		getEvents = (BasicCamSetup)GameObject.Find( "Main Camera" ).GetComponent( typeof( BasicCamSetup ) );
		childPlayerControl = (PlayerControl)transform.FindChild( "Player" ).GetComponent( typeof( PlayerControl ) );
		childPlayer = transform.FindChild( "Player" );
		CreatePlayerPrefs();
		particles = childPlayer.particleSystem;
		if( deletePrefs )
		{
			DeleteAllPrefs();
			MakeNewPrefs( loadSaveNr );
		}
	}
	
	public virtual  void Start()
	{
		// tr must be set before FirstLoad runs, because Load and Move use it.
		tr = transform;
		StartCoroutine_Auto( FirstLoad() );
	}
	
	public virtual  void LateUpdate()
	{
		// The axis passes through the object's own position, so it turns in place; with speed 90,
		// direction -1 and a 0.02 s step it turns -1.8 degrees.
		if( !pause )
			tr.RotateAround( new Vector3( tr.position.x, tr.position.y, 0 ), tr.forward, direction * speed * Time.smoothDeltaTime );
	}
	
	public virtual  void Pressed()
	{
		Changes();
	}
	
	public virtual  void GigantContactOn()
	{
		gigantsInContact++;
		isGigant = true;
	}
	
	public virtual  void GigantContactOff()
	{
		gigantsInContact--;
		isGigant = false;
	}
	
	public virtual  void CircleContactOn( Collider col )
	{
		if( !firstTime )
		{
			contactedCollider = col;
			canChange = true;
			inContact = true;
		}
		else
			firstTime = false;
		CheckIfDead();
	}
	
	public virtual  void CircleContactOff()
	{
		inContact = false;
	}
	
	/// <summary>
	/// Without contact a press toggles inside and outside. With contact, being outside kills the
	/// player; being inside crosses to the touched circle once, and a second press during the same
	/// contact reaches ChangeCircle with canChange false and dies.
	/// </summary>
	public virtual  void Changes()
	{
		if( !inContact )
			if( inside )
			{
				inside = false;
				childPlayerControl.GoOutside();
				SoundManager.PlaySFX( SoundManager.Load( "InOut" + soundDrunkD ) );
			}
			else
			{
				inside = true;
				childPlayerControl.GoInside();
				SoundManager.PlaySFX( SoundManager.Load( "InOut" + soundDrunkD ) );
			}
		else
		{
			CheckIfDead();
			if( inside )
				ChangeCircle();
			canChange = false;
		}
	}
	
	public virtual  void ChangeCircle()
	{
		// The crossing angle is kept in angle, and Save later stores it.
		if( canChange )
		{
			angle = childPlayerControl.CheckAngle();
			Vector3 position = tr.position;
			// x and y are copied one at a time, so z is kept.
			position.x = contactedCollider.transform.position.x;
			tr.position = position;
			position = tr.position;
			position.y = contactedCollider.transform.position.y;
			tr.position = position;
			// Crossing reverses the spin, e.g. 1 becomes -1.
			direction = -direction;
			speed = ( ( Circle )contactedCollider.GetComponent( typeof( Circle ) ) ).speed;
			Quaternion rotation = tr.rotation;
			rotation.eulerAngles = new Vector3( 0, 0, -angle );
			tr.rotation = rotation;
			SoundManager.PlaySFX( SoundManager.Load( "Cross" + soundDrunkD ) );
			if( movingLevel )
				tr.parent = contactedCollider.gameObject.transform;
		}
		else
			StartCoroutine_Auto( Die() );
	}
	
	public virtual  void CheckIfDead()
	{
		if( !inside && inContact )
			StartCoroutine_Auto( Die() );
	}
	
	public virtual  IEnumerator Die()
	{
		// The dying flag stops overlapping deaths from restarting the sequence.
		if( !dying )
		{
			SoundManager.PlaySFX( SoundManager.Load( "Death" + soundDrunkD ) );
			camFol.Pause( true );
			childPlayerControl.Dying( true );
			getEvents.BlockInput();
			dying = true;
			deathsControlP.Add();
			// inside is reset before InsideFlip so the player respawns on the inside.
			inside = true;
			particles.Stop();
			particles.Play();
			childPlayerControl.InsideFlip();
			// Timeline: after 0.02 s rotation stops and the player is hidden, after another 0.2 s
			// the save is loaded, and 0.5 s later rotation resumes.
			yield return new WaitForSeconds( 0.02f );
			pause = true;
			childPlayerControl.Visible( false );
			yield return new WaitForSeconds( 0.2f );
			Load();
			yield return new WaitForSeconds( 0.5f );
			pause = false;
			if( movingLevel )
			{
				// With movingLevel set, lastSaveCollider must be set by Save or makeSaveCollider;
				// the arena is zeroed at local x and y under the checkpoint's parent.
				tr.parent = lastSaveCollider.transform.parent.gameObject.transform;
				Vector3 position = tr.localPosition;
				position.x = 0;
				tr.localPosition = position;
				position = tr.localPosition;
				position.y = 0;
				tr.localPosition = position;
				Vector3 scale = tr.localScale;
				scale.x = 1;
				tr.localScale = scale;
			}
			childPlayerControl.Visible( true );
			dying = false;
			camFol.BackSpeed( true );
			camFol.Pause( false );
			camFol.FollowArena();
			yield return new WaitForSeconds( 0.05f );
			if( lastSaveCollider )
				( ( SaveControl )lastSaveCollider.GetComponent( typeof( SaveControl ) ) ).RestartSpikes();
			// Contact is cleared so the respawn is not treated as touching another circle.
			CircleContactOff();
			childPlayerControl.Dying( false );
			getEvents.UnblockInput();
			camFol.BackSpeed( false );
		}
	}
	
	/// <summary>
	/// Same reload as Die, without the sound, the death count, the camera calls or the reparenting.
	/// </summary>
	public virtual  IEnumerator FirstLoad()
	{
		getEvents.BlockInput();
		inside = true;
		childPlayerControl.InsideFlip();
		pause = true;
		childPlayerControl.Visible( false );
		Load();
		yield return new WaitForSeconds( 0.5f );
		pause = false;
		childPlayerControl.Visible( true );
		dying = false;
		yield return new WaitForSeconds( 0.05f );
		if( lastSaveCollider )
			( ( SaveControl )lastSaveCollider.GetComponent( typeof( SaveControl ) ) ).RestartSpikes();
		getEvents.UnblockInput();
	}
	
	public virtual  void MoveToLocation( Transform locationToMoveTo )
	{
		circle = ( Circle )locationToMoveTo.transform.GetComponent( typeof( Circle ) );
		// Keeps the current direction and uses the angle of the last save.
		Move( circle.centerX, circle.centerY, circle.r, circle.speed, direction, lastAngle );
	}
	
	public virtual  void Move( float x, float y, float r, float speed, int direction, float angle )
	{
		this.speed = speed;
		Vector3 position = tr.position;
		position.x = x;
		tr.position = position;
		position = tr.position;
		position.y = y;
		tr.position = position;
		this.direction = direction;
		// The radius goes to the player so it can place itself on the new circle.
		childPlayerControl.CheckR( r );
		childPlayerControl.AdjustFollowHelper( r );
		Quaternion rotation = tr.rotation;
		// The z rotation is the negated angle, as in ChangeCircle.
		rotation.eulerAngles = new Vector3( 0, 0, -angle );
		tr.rotation = rotation;
	}
	
	public virtual  void Save( Collider saveCollider )
	{
		SoundManager.PlaySFX( SoundManager.Load( "Checkpoint" + soundDrunkD ) );
		lastSaveCollider = saveCollider;
		// The int checkpoint number is stored as a float; Load truncates it back.
		saveNr = ( ( SaveControl )saveCollider.transform.GetComponent( typeof( SaveControl ) ) ).saveNr;
		PlayerPrefs.SetFloat( "saveNr" + worldNrString + drunkString, saveNr );
		lastAngle = angle;
		PlayerPrefs.SetFloat( "saveAngle" + worldNrString + drunkString, lastAngle );
		lastDirection = direction;
		PlayerPrefs.SetInt( "saveDirection" + worldNrString + drunkString, lastDirection );
	}
	
	public virtual  void makeSaveCollider( Collider saveCollider )
	{
		lastSaveCollider = saveCollider;
	}
	
	public virtual  void CreatePlayerPrefs()
	{
		// Each default is written only when its key is missing, so existing progress is kept:
		// checkpoint 1, angle 0, direction 1.
		if( !PlayerPrefs.HasKey( "saveNr" + worldNrString + drunkString ) )
			PlayerPrefs.SetFloat( "saveNr" + worldNrString + drunkString, 1 );
		if( !PlayerPrefs.HasKey( "saveAngle" + worldNrString + drunkString ) )
			PlayerPrefs.SetFloat( "saveAngle" + worldNrString + drunkString, 0 );
		if( !PlayerPrefs.HasKey( "saveDirection" + worldNrString + drunkString ) )
			PlayerPrefs.SetInt( "saveDirection" + worldNrString + drunkString, 1 );
	}
	
	public virtual  void DeleteAllPrefs()
	{
		PlayerPrefs.DeleteKey( "saveDirection" + worldNrString + drunkString );
		PlayerPrefs.DeleteKey( "saveAngle" + worldNrString + drunkString );
		PlayerPrefs.DeleteKey( "saveNr" + worldNrString + drunkString );
	}
	
	public virtual  void RestartLevelPrefs()
	{
		DeleteAllPrefs();
		// Resets to checkpoint 1 with the inspector's chosen angle and direction.
		MakeNewPrefs( 1f );
	}
	
	public virtual  void Load()
	{
		saveNr = (int)PlayerPrefs.GetFloat( "saveNr" + worldNrString + drunkString );
		lastAngle = PlayerPrefs.GetFloat( "saveAngle" + worldNrString + drunkString );
		lastDirection = PlayerPrefs.GetInt( "saveDirection" + worldNrString + drunkString );
		loadSaveNr = saveNr;
		SaveControl[] saveControls = (SaveControl[])FindObjectsOfType( typeof( SaveControl ) );
		// If several SaveControls share the number, the last one found wins. Its parent's Circle
		// supplies centre, radius and speed; for example, a saved 3 selects the parent of the
		// SaveControl whose saveNr is 3.
		for( int index = 0; index < saveControls.Length; index++ )
		{
			if( saveControls[ index ].saveNr == loadSaveNr )
				locationToMoveTo = saveControls[ index ].transform.parent.transform;
		}
		Circle circle1 = ( Circle )locationToMoveTo.transform.GetComponent( typeof( Circle ) );
		Move( circle1.centerX, circle1.centerY, circle1.r, circle1.speed, lastDirection, lastAngle );
	}
	
	public virtual  void MakeNewPrefs( float nr )
	{
		PlayerPrefs.SetFloat( "saveNr" + worldNrString + drunkString, nr );
		PlayerPrefs.SetFloat( "saveAngle" + worldNrString + drunkString, choosenAngle );
		// Truncation turns a chosen -1.0 into -1.
		PlayerPrefs.SetInt( "saveDirection" + worldNrString + drunkString, (int)choosenDirection );
	}
	
	public virtual  void Main()
	{
	}
	
}
