/*
 * Moves the player along a chain of circles in endless mode: each unpaused LateUpdate spins this
 * object about its own position by direction times speed, so the child Player, offset from it,
 * orbits the current circle. Pressed is called by BasicCamSetupEndless. A press either flips the
 * player between inside and outside, or, while touching another circle from inside, recentres on
 * that circle, reverses direction and spawns the next piece with Generate. Die starts
 * restartEndlessGen.Stop once per life. StopAll and Restart together return the player to
 * firstCircle, reset time scale and generation, and rerun GenerateFirst.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class ArenaControlEndless : MonoBehaviour
{
	
	public float speed = 90;
	public int direction = 1;
	
	public string worldNrString;
	
	public bool deletePrefs;
	public float loadSaveNr;
	
	public float choosenDirection;
	public float choosenAngle;
	
	public Transform firstCircle;
	/// <summary>
	/// Whether the player rides inside the current circle; touching another circle while this is
	/// false is fatal, see CheckIfDead.
	/// </summary>
	bool inside = true;
	
	PlayerControlEndless childPlayerControl;
	Transform childPlayer;
	
	Collider contactedCollider;
	
	bool inContact;
	bool canChange;
	bool firstTime = true;
	
	Vector3 localize;
	Vector3 initialPosition;
	
	float angle;
	
	int gigantsInContact;
	bool isGigant;
	
	camFollow camFol;
	deathsControl deathsControlP;
	bool dying;
	Transform locationToMoveTo;
	Circle circle;
	
	float lastX;
	float lastY;
	float lastR;
	int lastDirection;
	float lastSpeed;
	float lastAngle;
	int saveNr;

	
	ParticleSystem particles;
	Collider lastSaveCollider;
	bool pause;
	BasicCamSetupEndless getEvents;
	
	Transform tr;
	
	public Transform genCircleSpecial, genCircle1, genSpeedUp;
	
	Transform myInstance;
	bool genType;
	
	public Transform[] balls;
	public Transform[] ballsGen;
	public Transform[] balls2;
	
	 float speedUp = 1f;
	
	int genNr;
	
	Vector3 endPos;
	
	
	
	public distControl distControl;
	public KillerControl killer;
	
	 restartEndlessGen re;
	
	public DoParticles doPart;
	
	float currentTimeSpeed;
	
	public coloorr c;
	
	int speedUpHelper1;
	
	public virtual void Awake ()
	{
		//get some references to other scripts
		deathsControlP = (deathsControl)FindObjectOfType (typeof(deathsControl));
		camFol = (camFollow)FindObjectOfType (typeof(camFollow));
		getEvents = (BasicCamSetupEndless)GameObject.Find ("Main Camera").GetComponent (typeof(BasicCamSetupEndless));
		childPlayerControl = (PlayerControlEndless)transform.FindChild ("Player").GetComponent (typeof(PlayerControlEndless));
		childPlayer = transform.FindChild ("Player");
		CreatePlayerPrefs ();
		particles = childPlayer.particleSystem;
		re = (restartEndlessGen)FindObjectOfType(typeof(restartEndlessGen));
		// When deletePrefs is set, the per-world save keys are removed before MakeNewPrefs runs
		// with loadSaveNr.
		if (deletePrefs) {
			DeleteAllPrefs ();
			MakeNewPrefs (loadSaveNr);
		}

	}
	
	public virtual void Start ()
	{
		tr = transform;
		Time.timeScale = 1;
		currentTimeSpeed = 1;
	
		SoundManager.SetPitch(1);
		// Both coroutines run at once and each waits 0.5 s first, so the player appears as the
		// first circle drops in.
		StartCoroutine(FirstLoad());
		StartCoroutine(GenerateFirst());
	}
	
	public virtual void LateUpdate ()
	{
		//move around circle
		if (!pause)
			tr.RotateAround (new Vector3 (tr.position.x, tr.position.y, 0), tr.forward, direction * speed * Time.smoothDeltaTime);
	}
	
	public virtual void SpeedUp ()
	{
		SoundManager.PlaySFX (SoundManager.Load ("Checkpoint"));
		// Each speed-up adds 0.025 to the time scale, so four of them give 1.1; sound pitch is set
		// to match.
		Time.timeScale+=0.025f;
		SoundManager.SetPitch(Time.timeScale);
		currentTimeSpeed = Time.timeScale;
		StartCoroutine(getEvents.ChangeAngle());
		
	}

	public virtual float GetSpeed(){
		return currentTimeSpeed;
	}

	public virtual void Pressed ()
	{
		Changes();
	}
	//check if there is a Gigant in contact
	public virtual void GigantContactOn ()
	{
		gigantsInContact++;
		isGigant = true;
	}
	
	public virtual void GigantContactOff ()
	{
		gigantsInContact--;
		isGigant = false;
	}
	
	public virtual void CircleContactOn (Collider col)
	{
		
		//is it the first time we enter the arena?
		if (!firstTime) {
			contactedCollider = col;
			canChange = true;
			inContact = true;
		} else {
			firstTime = false;
		}
		
		
		// Runs on every contact, including the first, so entering any circle while outside kills
		// the player.
		CheckIfDead ();
	}
	
	public virtual void CircleContactOff ()
	{
		inContact = false;
	}
	
	public virtual void Changes ()
	{
		if (!inContact) {
			if (inside) {
				inside = false;
				childPlayerControl.GoOutside ();
			} else {
				inside = true;
				childPlayerControl.GoInside ();
			}
		} else {
			
			// In contact, being outside means death and being inside means a jump. canChange is
			// cleared either way, so a second inside press while the same contact is held reaches
			// Die in ChangeCircle.
			CheckIfDead ();
			if (inside)
				ChangeCircle ();
				
			
			
			canChange = false;
			
		}
		
	}
	
	public virtual void ChangeCircle ()
	{
		if (canChange) {
			// The next piece is placed from the contacted circle's centre and radius. That
			// circle's generation flag is then cleared, so a later jump onto it passes canGen
			// false to Generate.
			Generate (contactedCollider.transform.position, ((Circle)contactedCollider.GetComponent (typeof(Circle))).r, ((Circle)contactedCollider.GetComponent (typeof(Circle))).GetCanGenerate());
			((Circle)contactedCollider.GetComponent (typeof(Circle))).CanGenerate(false);

			// The player's angle is read before recentring and applied as rotation -angle
			// afterwards, so the orbit continues from that angle.
			angle = childPlayerControl.CheckAngle ();
			// new PROXIMA CIRCLE
			Vector3 position = tr.position;
			position.x = contactedCollider.transform.position.x;
			tr.position = position;
			position = tr.position;
			position.y = contactedCollider.transform.position.y;
			tr.position = position;
			direction = -direction;
			speed = ((Circle)contactedCollider.GetComponent (typeof(Circle))).speed;
			
			Quaternion rotation = tr.rotation;
			rotation.eulerAngles = new Vector3 (0, 0, -angle);
			tr.rotation = rotation;
			
			SoundManager.PlaySFX (SoundManager.Load ("Cross"));
			
		} else {
			
			Die();
			
		}
	}
	
	public virtual IEnumerator GenerateFirst ()
	{
		yield return new WaitForSeconds (0.5f);


		myInstance = PoolManager.Pools ["pool"].Spawn (genCircle1);
		if( myInstance.GetComponentInChildren (typeof(RotateMe)))
			((RotateMe) myInstance.GetComponentInChildren (typeof(RotateMe))).Restart (); 
		myInstance.position = new Vector3 (-21.24693f, 25, 0);
		endPos = myInstance.position;
		endPos.y = 0;
		StartCoroutine (CreateAnimation (myInstance, myInstance.position, endPos, 0.13f));

	}
	
	public virtual void Generate (Vector3 b, float r, bool canGen)
	{

		// Worked order from a fresh start: calls 0 to 4 spawn normal pieces, call 5 a speed-up
		// piece, and call 6 runs SpeedUp plus a random ballsGen piece and sets genNr to 0. The
		// final increment then makes genNr 1, so later cycles hold four normal pieces. genNr still
		// advances when canGen is false, and the sixth call ignores canGen.
		if (genNr == 5) {
			if(canGen){
				myInstance = PoolManager.Pools ["pool"].Spawn (genSpeedUp);
				// Pieces start just past the circle's right edge: for centre (10, 3) and r 4 that
				// is x 14.1, sliding from y 25 down to 3.
				myInstance.position = new Vector3 (b.x + r + 0.1f, 25, 0);
				endPos = myInstance.position;
				endPos.y = b.y;
				StartCoroutine (CreateAnimation (myInstance, myInstance.position, endPos, 0.13f));
				distControl.Add();
				genType = !genType;
			}
		} else if (genNr == 6) {
			SpeedUp ();
			myInstance = PoolManager.Pools ["pool"].Spawn (ballsGen [Random.Range (0, ballsGen.Length)]);
			distControl.Add();
			if( myInstance.GetComponentInChildren (typeof(RotateMe)))
				((RotateMe) myInstance.GetComponentInChildren (typeof(RotateMe))).Restart ();
			if(myInstance.GetComponentInChildren (typeof(RestartEndless)))
				((RestartEndless) myInstance.GetComponentInChildren (typeof(RestartEndless))).Restart ();
			myInstance.position = new Vector3 (b.x + r + 0.1f, -25, 0);
			endPos = myInstance.position;
			endPos.y = b.y;
			StartCoroutine (CreateAnimation (myInstance, myInstance.position, endPos, 0.13f));
			genType = !genType;
			genNr = 0;
		} else if(genNr != 6 && genNr != 5){
			if(canGen){
				distControl.Add();
				killer.CanGo(true);
				if (genType) {
					myInstance = PoolManager.Pools ["pool"].Spawn (balls [Random.Range (0, balls.Length)]);
					myInstance.position = new Vector3 (b.x + r + 0.1f, 25, 0);
					endPos = myInstance.position;
					endPos.y = b.y;
					StartCoroutine (CreateAnimation (myInstance, myInstance.position, endPos, 0.13f));
			
				} else {
					myInstance = PoolManager.Pools ["pool"].Spawn (balls2 [Random.Range (0, balls2.Length)]);
					myInstance.position = new Vector3 (b.x + r + 0.1f, -25, 0);
					endPos = myInstance.position;
					endPos.y = b.y;
					StartCoroutine (CreateAnimation (myInstance, myInstance.position, endPos, 0.13f));
				}
				if( myInstance.GetComponentInChildren (typeof(RotateMe)))
					((RotateMe) myInstance.GetComponentInChildren (typeof(RotateMe))).Restart ();
				if(myInstance.GetComponentInChildren (typeof(RestartEndless)))
					((RestartEndless) myInstance.GetComponentInChildren (typeof(RestartEndless))).Restart ();
				genType = !genType;
			}
		}
		genNr ++;
		
	}
	
	
	public virtual IEnumerator CreateAnimation (Transform thisTransform, Vector3 startPos, Vector3 endPos, float time)
	{
		// i grows by deltaTime / time each frame, about eight frames for 0.13 at 60 fps. Lerp
		// clamps i, so the last step lands on endPos. deltaTime is scaled, so the slide takes less
		// real time after SpeedUp.
		float i = 0;
		float rate = 1f / time;
		while (i < 1f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp (startPos, endPos, i);
			
			yield return null;
		}
		
	}
	
	public virtual void CheckIfDead ()
	{
		if (!inside)
			if (inContact) {
				Die ();
				
			}
		
	}
	
	public virtual IEnumerator StopAll ()
	{
		
		// Input is blocked and the player hidden behind a particle burst; after 0.2 s of scaled
		// time the orbit pauses and the time scale returns to 1.
		getEvents.BlockInput ();
		camFol.Pause (true);
		particles.Stop ();
		particles.Play ();
		childPlayerControl.Visible (false);
		yield return new WaitForSeconds (0.2f);
		pause = true;
		Time.timeScale = 1;
		currentTimeSpeed = Time.timeScale;

		doPart.Stop();
		MoveToLocation (firstCircle);
		direction = 1;
		CircleContactOff ();
		inside = true;
		childPlayerControl.InsideFlip ();
		childPlayerControl.Restart ();
		Quaternion rotation = tr.rotation;
		rotation.eulerAngles = new Vector3 (0, 0, 0);
		tr.rotation = rotation;
	}

	public virtual void Restart ()
	{
		// Undoes StopAll: camera, pitch, visibility, orbit and input come back, generation
		// counters reset and the opening circle is spawned again.
		distControl.Reset();
		getEvents.MoveToStart();
		SoundManager.SetPitch (1);
		childPlayerControl.Visible (true);
		camFol.Pause (false);
		pause = false;
		genNr = 0;
		genType = false;
		StartCoroutine(GenerateFirst());
		dying = false;
		getEvents.UnblockInput ();
	}

	//called when dying
	public virtual void Die ()
	{
		// dying turns repeated deaths within one life into no-ops; Restart, RestartLoad and
		// FirstLoad clear it.
		if (!dying) {
			SoundManager.PlaySFX (SoundManager.Load ("Death"));
			dying = true;
			StartCoroutine(re.Stop());
		}
	}

	public virtual IEnumerator RestartLoad ()
	{

		getEvents.BlockInput ();
		inside = true;
		childPlayerControl.InsideFlip ();
		pause = true;
		childPlayerControl.Visible (false);
		yield return new WaitForSeconds (0.5f);
		pause = false;
		childPlayerControl.Visible (true);
		dying = false;
		yield return new WaitForSeconds (0.05f);
		getEvents.UnblockInput ();
		MoveToLocation (firstCircle);
	}
	
	public virtual IEnumerator FirstLoad ()
	{
		getEvents.BlockInput ();
		inside = true;
		childPlayerControl.InsideFlip ();
		pause = true;
		childPlayerControl.Visible (false);
		yield return new WaitForSeconds (0.5f);
		pause = false;
		childPlayerControl.Visible (true);
		dying = false;
		yield return new WaitForSeconds (0.05f);
		// lastSaveCollider is set only through makeSaveCollider; when present, its spikes are
		// reset before play resumes.
		if (lastSaveCollider)
			((SaveControl)lastSaveCollider.GetComponent (typeof(SaveControl))).RestartSpikes ();
		getEvents.UnblockInput ();
		MoveToLocation (firstCircle);
	}
	
	public virtual void MoveToLocation (Transform locationToMoveTo)
	{
		circle = (Circle)locationToMoveTo.transform.GetComponent (typeof(Circle));
		// Keeps the current direction and lastAngle, so only position, radius and speed come from
		// the target circle.
		Move (circle.centerX, circle.centerY, circle.r, circle.speed, direction, lastAngle);
	}
	
	public virtual void Move (float x, float y, float r, float speed, int direction, float angle)
	{
		this.speed = speed;
		Vector3 position = tr.position;
		position.x = x;
		tr.position = position;
		position = tr.position;
		position.y = y;
		tr.position = position;
		this.direction = direction;
		childPlayerControl.CheckR (r);
		childPlayerControl.AdjustFollowHelper (r);
		Quaternion rotation = tr.rotation;
		rotation.eulerAngles = new Vector3 (0, 0, -angle);
		tr.rotation = rotation;
	}
	
	
	
	public virtual void Save (Collider saveCollider)
	{
	}
	
	public virtual void makeSaveCollider (Collider saveCollider)
	{
		lastSaveCollider = saveCollider;
		
	}
	
	public virtual void CreatePlayerPrefs ()
	{
	}

	public virtual void DeleteAllPrefs ()
	{
		// Each key has worldNrString appended, so every world's direction, angle and number are
		// cleared on their own.
		PlayerPrefs.DeleteKey("saveDirection" + worldNrString);
		PlayerPrefs.DeleteKey("saveAngle" + worldNrString);
		PlayerPrefs.DeleteKey("saveNr"+worldNrString);

	}
	
	public virtual void RestartLevelPrefs ()
	{
		DeleteAllPrefs ();
	}
	
	public virtual void Load ()
	{
		loadSaveNr = saveNr;
		
		SaveControl[] saveControl = (SaveControl[])FindObjectsOfType(typeof(SaveControl));
		for (int i = 0; i < saveControl.Length; i++) {
			// The last SaveControl whose saveNr matches wins; with no match, locationToMoveTo
			// keeps its earlier value.
			if (saveControl [i].saveNr == loadSaveNr) {
				locationToMoveTo = saveControl [i].transform.parent.transform;
			}
		}
		Circle circle1 = (Circle)locationToMoveTo.transform.GetComponent (typeof(Circle));

		Move (circle1.centerX, circle1.centerY, circle1.r, circle1.speed, lastDirection, lastAngle);
		
		
	}
	
	public virtual void MakeNewPrefs (float nr)
	{
	}
	
	public virtual void Main ()
	{
	}

}
