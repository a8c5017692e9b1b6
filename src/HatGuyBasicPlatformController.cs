/*
 * Moves a player character from a shared horizontal value and from jump, fire and fight requests.
 * Input comes from keys read in Update, or from another component that sets horizontal, fight and
 * fight2 and calls JumpDO, JumpRELEASE and Firep. Update turns the body, translates it, picks
 * walk, idle, shoot or fight animations and checks for ground. FixedUpdate applies queued jump
 * impulses and spawns apple projectiles. Flags such as ReadyToJump and throwApple carry requests
 * from Update and the coroutines over to FixedUpdate.
 */
using UnityEngine;
using System.Collections;

public class HatGuyBasicPlatformController : MonoBehaviour {
	
	/// <summary>
	/// Units per second at full input; Update never moves slower than minimumWalkSpeed while input
	/// is nonzero.
	/// </summary>
	public float walkSpeed = 3.5f;
	public float minimumWalkSpeed = 1.5f;
	/// <summary>
	/// Also scales the apple throw impulse in FixedUpdate.
	/// </summary>
	public float jumpForce = 5.9f;
	public float turnSpeed = 3.5f;
	
	public float idleAnimationSpeed = 1f;
	public float walkAnimationSpeed = 1f;
	public float jumpAnimationSpeed = 1f;
	/// <summary>
	/// Cleared by FireCooldown for 0.5 s, so Firep can start at most one throw per cooldown.
	/// </summary>
	private bool ReadyToFire = true;
	public Transform dubinka;
	/// <summary>
	/// Enabled only during the first part of the fight animation, then disabled again in Update.
	/// </summary>
	private Collider dubinkaCollider;
	private GameObject dubinkaRenderer;
	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip jumpAnimation;
	
	/// <summary>
	/// Set true when a jump is queued or applied, and set false whenever the downward ground
	/// raycast in Update hits.
	/// </summary>
	public bool inAir;
	private float JumpPosition;
	public float JumpHeight;
	
	// Privates
	
	private bool _facingRight = true;
	private bool _turning = false;
	/// <summary>
	/// Runs from -1 (facing left) to +1 (facing right) and is updated during turns; FixedUpdate
	/// also uses it as the sign and size of the apple's spawn offset and throw direction.
	/// </summary>
	private float _rotationAmount;
	/// <summary>
	/// The previous frame's signed per-frame displacement, compared with _speed to choose the
	/// animation.
	/// </summary>
	private float _lastVelocity;
	private Transform _transform;
	private Rigidbody _rigidbody;
	private Animation _animation;
	/// <summary>
	/// Yaw 270 faces left and yaw 90 faces right; turns blend between these two.
	/// </summary>
	private Quaternion _leftRotation = Quaternion.Euler(0f, 270f, 0f);
	private Quaternion _rightRotation = Quaternion.Euler(0f, 90f, 0f);
	/// <summary>
	/// Set from outside; the sign picks the direction and the magnitude scales the speed.
	/// </summary>
	public float horizontal;
	public bool ReadyToJump;
	private bool throwApple;
	
	
	public Transform apple;
	private GameObject appleGUI;
	private GameObject appleGUItext;
	/// <summary>
	/// Local copy of FireGUI.kolvoFire, refreshed in Start and Firep and written back after each
	/// throw.
	/// </summary>
	public int kolvoApple;
	/// <summary>
	/// While true, Update adds an upward boost during the first 0.44 s after lastTime, the moment
	/// JumpDO accepted the jump.
	/// </summary>
	public bool spaceJumping;
	public float lastTime;
	
	
	// AUDIO MANAGER
	private GameObject _AudioManager;
	
	///////CONTROL TYPE
	public bool MOBILEcontrol;
	
	private bool shoot;
	public bool fight;
	public bool fight2;
	/// <summary>
	/// True when a flicker may start; false while GODEMODESWITCH is running.
	/// </summary>
	private bool GODEMODE = true;
	
	///mobile
	public bool toLeft;
	public bool toRight;
	public bool toStop;
	private float start;
	private float stop;
	
	void OnEnable () {
	}
	
	/// <summary>
	/// Only queues the jump; FixedUpdate applies the impulse and clears ReadyToJump.
	/// </summary>
	public void Jumpp()
	{
		if (!inAir)
		{
			ReadyToJump = true;
			inAir = true;
		}	
	}
	
	/// <summary>
	/// Re-reads the count from FireGUI before checking it. The throw itself happens in FixedUpdate
	/// once FireCooldown sets throwApple.
	/// </summary>
	public void Firep()
	{
		if (ReadyToFire)
		{
			kolvoApple = appleGUI.GetComponent<FireGUI>().kolvoFire;
			
			if (kolvoApple > 0)
			{
				StartCoroutine(FireCooldown());
				
			}
		}
	}
	
	// Initialization
	void Start () {
		
		//CONTROLstart
		if ( PlayerPrefs.GetInt("dubinka") == 1)
		{
			 // The visibility of the dubinka2 renderer decides whether fighting is available.
			 // CheckButtons reads that same renderer, so it must run after the renderer is set.
			 GameObject.FindGameObjectWithTag("dubinka2").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("CameraJoyst").GetComponent<NGUIjoystick>().CheckButtons();
		}	
		else
		{
			GameObject.FindGameObjectWithTag("dubinka2").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find("CameraJoyst").GetComponent<NGUIjoystick>().CheckButtons();
		}
		
		//CONTROLend
		dubinkaCollider = dubinka.collider;
		dubinkaRenderer = GameObject.FindGameObjectWithTag("dubinka2");
		_AudioManager = GameObject.Find("_AudioManager");
		appleGUI = GameObject.Find("appleGUI");
		appleGUItext = GameObject.Find("TextApple");
		kolvoApple = appleGUI.GetComponent<FireGUI>().kolvoFire;
		_transform = transform;
		_rigidbody = rigidbody;
		_animation = animation;
		
		if (idleAnimation != null) {
			_animation[idleAnimation.name].speed = idleAnimationSpeed;
		}
		
		if (walkAnimation != null) {
			_animation[walkAnimation.name].speed = walkAnimationSpeed;
		}
		// Unlike idle and walk, the jump clip and the "shoot" and "fight" states are used without
		// a null check, so they must exist on the Animation component.
		_animation[jumpAnimation.name].speed = jumpAnimationSpeed;
		_animation["shoot"].speed = 2;
		_animation["fight"].speed = 2f;
		
		// The rotation and _rotationAmount must agree at start, or the first turn would blend from
		// the wrong point.
		if (_facingRight) {
			_transform.rotation = _rightRotation; 
			_rotationAmount = 1;
		}
		else {
			_transform.rotation = _leftRotation;
			_rotationAmount = -1;
		}
	}
	
	// Main update loop
	void Update () {
		
		// Get turning ready
		Vector3 _angles = _transform.eulerAngles;
		// Stays zero when there is no input or a wall blocks the way, and that zero selects the
		// idle animation below.
		float _speed = 0;
		
		// First, find out if there's actually input 
		if (horizontal != 0) {
			
			// Facing right
			if(horizontal > 0 && _angles.y != 90) {
				// A turn starts only when the facing flag actually changes, not on every frame of
				// input.
				if (!_facingRight) {
					_turning = true;
					_facingRight = true;
				}
			}			// Facing left
			else if (horizontal < 0 && _angles.y != -90){
				if (_facingRight) {
					_turning = true;
					_facingRight = false; 
				}
			}
			
			// Rays at heights 0.2 and 0.7 look 0.4 ahead. If either one hits, the character does
			// not move this frame, though it can still turn.
			if (
				!Physics.Raycast(_transform.position + new Vector3(0,0.2f,0), _transform.forward, 0.4f) &&
				!Physics.Raycast(_transform.position + new Vector3(0,0.7f,0), _transform.forward, 0.4f)
			) {
				// Move!
				_speed = Mathf.Max(minimumWalkSpeed, Mathf.Abs(horizontal) * walkSpeed) * Time.deltaTime;
				// Example: horizontal -0.2 with walkSpeed 3.5 gives 0.7, which is below 1.5, so
				// the speed is 1.5 × deltaTime, then negated to move left.
				if (horizontal < 0) 
					_speed = -_speed;
				
				// World-space X, so the current facing rotation does not affect the direction of
				// travel.
				_transform.Translate(_speed, 0, 0, Space.World);
				
			}
			
		}
		
		
		
		if (_turning) {
			float inverseLerpDelta;
			// Turn speed is not framerate independent so we have to multiply by deltaTime
			float _speedDelta = turnSpeed * Time.deltaTime;
			// Check which way we're turning so that we know which direction to rotate
			if (_facingRight) {
				
				// Maps _rotationAmount from -1..1 to a blend fraction of 0..1, advances it by
				// turnSpeed × deltaTime, and caps it at 1. Example: 3.5 × 0.02 = 0.07 per frame,
				// so a full turn from -1 takes about 15 frames.
				inverseLerpDelta = Mathf.Min(1f, (_rotationAmount + 1f) / 2f + _speedDelta);
				_rotationAmount = (inverseLerpDelta * 2f) - 1f;
				
				_transform.rotation = Quaternion.Lerp(_leftRotation, _rightRotation, inverseLerpDelta);
			}
			else {
				// Mirror of the right turn: the fraction measures progress from +1 toward -1 and
				// is converted back into _rotationAmount.
				inverseLerpDelta = Mathf.Min(1f, ((2f - (_rotationAmount + 1f)) / 2f) + _speedDelta);
				_rotationAmount = 2f - (inverseLerpDelta * 2f) - 1f;
				
				_transform.rotation = Quaternion.Lerp(_rightRotation, _leftRotation, inverseLerpDelta);
			}
			
			// We are done with turning if 1 has been achieved
			if (inverseLerpDelta == 1) {
				// Exact equality works because Mathf.Min clamps the fraction to exactly 1.
				_turning = false;
			}
		}
		
		// Animation handling for walk and idle
		if (_lastVelocity == 0 && _speed != 0 && inAir == false && shoot == false &&fight == false)
		{
			// Among the grounded, non-shooting and non-fighting branches, walk plays whenever
			// _speed is nonzero and idle otherwise; _lastVelocity only splits them into cases that
			// play the same clips.
			_animation.Play("hatguy_walk");
		}
		else if (_lastVelocity != 0 && _speed == 0 && inAir == false && shoot == false && fight == false)
		{
			_animation.Play("hatguy_idle");
		}
		else if (_lastVelocity != 0 && _speed != 0 && inAir == false && shoot == false &&fight == false)
		{
			_animation.Play("hatguy_walk");
		}
		else if (_lastVelocity == 0 && _speed == 0 && inAir == false && shoot == false &&fight == false)
		{
			_animation.Play("hatguy_idle");
		}
		else if (shoot == true)
		{
			// Shooting takes precedence over starting a fight.
			_animation.Play("shoot");	
		}
		else if (fight == true && fight2 == false && _animation.IsPlaying("fight") == false)
		{
			
			// The fight starts only while the renderer is visible. fight2 is latched either way,
			// so the block below ends the fight at once if no fight animation started.
			if (dubinkaRenderer.GetComponent<MeshRenderer>().enabled)
			{
				dubinkaCollider.enabled =true;
				_animation["fight"].speed = 2f;
				_animation.Play("fight");
				_AudioManager.GetComponent<AudioManager>().CreateSound ("fight");
				
			}
			
			fight2 = true;
		}
		
		// Remembered for the next frame's animation choice.
		_lastVelocity = _speed;
		
		///keyboard try
		if (Input.GetKeyDown("x"))
		{
			fight = true;

		}
		
		if (fight2 == true)
		{
			// The collider stays active only for the first part of the swing. For example, a 1 s
			// clip disables it after 0.556 s.
			if (_animation["fight"].time > (_animation["fight"].length / 1.8f))
			{
				dubinkaCollider.enabled = false;
			}
			
			// When the clip has finished, both flags reset so that the next request can start a
			// new swing.
			if (_animation.IsPlaying("fight") == false)
			{
				
				dubinkaCollider.enabled = false;
				fight = false;
				fight2 = false;
			
			}
		}
		
		//keyboar
		if (Input.GetKeyDown("z"))
		{
			// The z key gives the same press and release path as the on-screen jump button.
			JumpDO();
		}
		
		if (Input.GetKeyUp("z"))
		{
			JumpRELEASE();
		}
		
		if (Input.GetKeyDown("c"))
		{
			Firep();
		}
		
		if (spaceJumping)
		{
			// While the jump is held, each frame adds 16 × deltaTime of upward velocity for 0.44
			// s, about 7 units/s in total.
			if ((Time.time - lastTime) < 0.44f)
			{
				rigidbody.velocity += new Vector3(0, 16 * Time.deltaTime, 0);
			}

			
			// Called every frame while held, but it queues a jump only when the character is not
			// already in the air.
			Jumpp ();
			
			
		}
		// When another script retags this object GODEMODE, the flicker starts once; clearing
		// GODEMODE stops it from restarting every frame.
		if (GODEMODE && tag.Equals("GODEMODE"))
		{
			StartCoroutine(GODEMODESWITCH(0.05f));
			GODEMODE = false;
		}
		
		// A hit within 0.1 below the pivot counts as ground. With no jump pending, JumpRELEASE
		// ends any held boost, and inAir clears.
		if (Physics.Raycast(_transform.position, -Vector3.up, 0.1f)) {
			if (ReadyToJump != true)
			{
				JumpRELEASE();
			}
			inAir = false;
		}

		
	}
	
	public void JumpDO() {
		// Needs both the inAir flag off and ground within 0.4 below, so a jump cannot start in
		// mid-air.
		if (inAir != true && Physics.Raycast(_transform.position, -_transform.up, 0.4f)) {
			ReadyToJump = true;
			spaceJumping = true;
			lastTime = Time.time;
		}
		
	}
	
	public void JumpRELEASE()
	{
		ReadyToJump = false;
		spaceJumping = false;
	}
	
	/// <summary>
	/// Twenty off/on cycles of 2 × waitingTime each; with 0.05 that is 2 s. The object is then
	/// retagged Player1.
	/// </summary>
	IEnumerator GODEMODESWITCH(float waitingTime)
	{
		GameObject[] foundObs = GameObject.FindGameObjectsWithTag("Player");
		for (int i = 0;i<20;i++)
		{
			foundObs[0].renderer.enabled = false;
			yield return new WaitForSeconds(waitingTime);
			foundObs[0].renderer.enabled = true;
			yield return new WaitForSeconds(waitingTime);
		}
		GODEMODE = true;
		tag = "Player1";
		
		
	}
	
	/// <summary>
	/// shoot drives the animation, throwApple hands the throw to FixedUpdate, and ReadyToFire
	/// blocks Firep for 0.5 s.
	/// </summary>
	IEnumerator FireCooldown()
	{
		
		shoot = true;
		throwApple = true;
		ReadyToFire = false;
		
		yield return new WaitForSeconds (0.5f);
		ReadyToFire = true;
		shoot = false;
		
		
	}
	
	void FixedUpdate () {
		
		// Jump!
		// Also play the jumping animation once!
		if (ReadyToJump) {
			// An impulse applies the whole jump at once, in a single physics step.
			_rigidbody.AddForce(new Vector3(0, jumpForce, 0), ForceMode.Impulse);
			_AudioManager.GetComponent<AudioManager> ().CreateSound ("jump");
			animation.Play("jump");
			inAir = true;
			ReadyToJump = false;
			
		}
		
		if (throwApple)
		{
			if (kolvoApple > 0)
			{
				// Spawns half of _rotationAmount to the side the character faces and 0.3 up, using
				// the current rotation.
				Transform appleClone = (Transform)Instantiate(apple, _transform.position + new Vector3(_rotationAmount/2,0.3f,0), _transform.rotation);
				// Example: jumpForce 5.9 facing right gives an impulse of (8.85, 1.97, 0).
				appleClone.rigidbody.AddForce(new Vector3(jumpForce * 1.5f * _rotationAmount, (jumpForce / 3), 0), ForceMode.Impulse);
			
				kolvoApple --;
			
				// The new count is written back to FireGUI and the label, then CheckButtons hides
				// the apple button when the count reaches zero.
				appleGUI.GetComponent<FireGUI>().kolvoFire = kolvoApple;
				appleGUItext.GetComponent<UILabel>().text = kolvoApple.ToString();
				GameObject.Find("CameraJoyst").GetComponent<NGUIjoystick>().CheckButtons();
			
				throwApple = false;
			}
			
			
		}
		
	}
}
