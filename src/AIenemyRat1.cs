/*
 * Runs a walking enemy that patrols along world X, turns smoothly at edges, at obstacles or when
 * the player is behind it, bites a player in front, and is removed after its hits run out. Update
 * either advances a turn in progress or moves and then casts three rays, and all of these share
 * the _turning, _facingRight and _rotationAmount state. GetHit is public and is also reached from
 * OnTriggerEnter. It counts kolvoLive down and, at zero, spawns effects and adds 200 to the
 * TextScore label. While live is false and kolvoLive is zero, the body shrinks away.
 */
using UnityEngine;
using System.Collections;

public class AIenemyRat1 : MonoBehaviour {
	
	public Transform destroyPrefab;
	public Transform PlusScorePrefab;
	public Transform GetHitFX;
	
	Transform _transform;
	/// <summary>
	/// Turn progress on a scale from -1 (left rotation) to 1 (right rotation); Start sets it to the
	/// end that matches the starting side.
	/// </summary>
	float _rotationAmount;
	bool _facingRight = false;
	bool _turning = false;
	/// <summary>
	/// GetHit counts this down and never lets it go below zero; zero marks the enemy as killed.
	/// </summary>
	public int kolvoLive = 2;
	public float turnSpeed = 7.5f;
	/// <summary>
	/// At 270 degrees about Y the local forward points along -X, so while facing left the forward
	/// rays follow the walking direction.
	/// </summary>
	Quaternion _leftRotation = Quaternion.Euler(0f, 270f, 0f);
	Quaternion _rightRotation = Quaternion.Euler(0f, 90f, 0f);
		
		public float speed;//скорость
		RaycastHit hit;
		RaycastHit hit2;
		GameObject GM;
		GameObject _AudioManager;
		
		/// <summary>
		/// While this is set, further dubinka trigger entries are ignored; dubinkaHitTRUE clears it
		/// 0.7 seconds later.
		/// </summary>
		bool dubinkaHit;
	
		/// <summary>
		/// Sign of the walking direction along X, used to offset the edge ray and to aim knockback
		/// impulses.
		/// </summary>
		int direction = 1;
		bool live = true;
		public float AnimationwalkSpeed = 1f;
	
	void Start ()
	{
		_transform = transform;
		
		_AudioManager = GameObject.Find("_AudioManager");
		
			animation["walk"].speed = AnimationwalkSpeed;
			
			if (_facingRight)
			{
				_transform.rotation = _rightRotation;
				_rotationAmount = 1f;
			}
			else {
				_transform.rotation = _leftRotation;
				_rotationAmount = -1f;
			}
		GM = GameObject.FindGameObjectWithTag("GameManager");
	}
	
	void Update()
	{
		if(live)
		{
			if(_turning)
			{
				float val; 
				float trn = turnSpeed * Time.deltaTime;
				
				if (_facingRight)
				{
					// val runs from 0 at the left rotation to 1 at the right and is rebuilt from
					// _rotationAmount, so an interrupted turn resumes where it stands. With
					// turnSpeed 7.5 and 0.02 s frames, trn is 0.15: starting from -1, val is 0.15
					// and _rotationAmount becomes -0.7, and val reaches 1 on the seventh frame.
					val = Mathf.Min(1f, ((_rotationAmount + 1f) / 2f) + trn);
					_rotationAmount = val * 2f - 1f;
					_transform.rotation = Quaternion.Lerp(_leftRotation, _rightRotation, val);
				}
				else {
					// Mirror of the right turn, with val 0 at the right rotation: starting from 1,
					// the first 0.15 step gives val 0.15 and _rotationAmount 0.7.
					val = Mathf.Min(1f, ((2f - (_rotationAmount + 1f)) / 2f) + trn);
					_rotationAmount = 2f - val * 2f - 1f;
					_transform.rotation = Quaternion.Lerp(_rightRotation, _leftRotation, val);
				}
				
				// The exact comparison holds because Mathf.Min clamps val to exactly 1 on the last
				// step.
				if (val == 1f)
				{
					_turning = false;
				}
				
			}
			else {
				
				if (_facingRight)
				{ //движение врага вправо
					direction = 1;
					transform.Translate(1.0f * speed *Time.deltaTime, 0, 0f, Space.World);
				}
				else
				{//движение врага влево
					direction = -1;
					transform.Translate(-1.0f * speed *Time.deltaTime, 0 , 0f, Space.World);
				}
			
			
			
			
				//hit2 луч короткий
				Vector3 fwd = _transform.TransformDirection(new Vector3(0, -0.5f, 1));
				//телеполет направление вперед позиция вторая позиция третья позиция
				if (!Physics.Raycast(_transform.position + new Vector3(0.5f * direction, 0.2f, 0), fwd, out hit2, 0.5f))
				{
					//направление enenmy
					if (!_facingRight && !_turning)
					{
						// ... set being turning and flip the side the character is facing.
						_turning = true;
						// Reached when the short ray, started 0.5 ahead and 0.2 up and aimed
						// forward and down, hits nothing within 0.5 units. The !_turning guards
						// stop a later check in the same frame from flipping the side back.
						_facingRight = true;
					}
					else if (_facingRight && !_turning)
					{
						// ... set being turning and flip the side the character is facing.
						_turning = true;
						_facingRight = false;
					}
				}
				
			
				
				//hit луч длинный
				if (Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), -_transform.forward, out hit, 2.6f))
				{
					// The 2.6-unit ray along -forward looks behind the enemy, and a Player1 there
					// makes it turn to face the player.
					if (hit.collider != null)
					{
						if (hit.collider.tag.Equals("Player1"))
						{
							if (!_facingRight && !_turning)
							{
								// ... set being turning and flip the side the character is facing.
								_turning = true;
								_facingRight = true;
							}
							else if (_facingRight && !_turning)
							{
								// ... set being turning and flip the side the character is facing.
								_turning = true;
								_facingRight = false;
							}
						}
					}
			
				}
				// The 0.94-unit ray in front handles contact: Player1 is bitten, GODEMODE pushes
				// this enemy back, and anything else starts a turn.
				if (Physics.Raycast(transform.position + new Vector3(0, 0.2f, 0), _transform.forward, out hit, 0.94f))
				{
					if (hit.collider != null)
					{//битва Лучше не трогать, может сломатся
			
						if (hit.collider.tag.Equals("Player1"))
						{
							animation.Play("idleBite");
							_AudioManager.GetComponent<AudioManager>().CreateSound("killRat");
							// While the tag stays GODEMODE, later frames take the next branch, so
							// Povrezdenie runs once per contact.
							hit.collider.tag = "GODEMODE";//возможность не проходит повторный урон
							// Impulse of 5 along the walking direction and 5 upward on the
							// player's rigidbody.
							hit.rigidbody.AddForce(5f *direction, 5f, 0f, ForceMode.Impulse);
							GM.GetComponent<GameManager>().Povrezdenie();
						}
						else if (hit.collider.tag.Equals("GODEMODE"))
						{
							animation.Play("idleBite");
							_AudioManager.GetComponent<AudioManager>().CreateSound("killRat");
							// Pushes this enemy's own rigidbody opposite to its walking direction.
							GetComponent<Rigidbody>().AddForce(5f *-direction, 5f, 0f, ForceMode.Impulse);
						}
						else if (!_facingRight && !_turning)
						{
							// ... set being turning and flip the side the character is facing.
							_turning = true;
							_facingRight = true;
						}
						else if (_facingRight && !_turning)
						{
							// ... set being turning and flip the side the character is facing.
							_turning = true;
							_facingRight = false;
						}
			
					}
			
				}
			}	
		}//live
		else
		{
			if (kolvoLive == 0)
			{
				// Slerp with t = deltaTime * 2 closes a share of the remaining gap each frame, so
				// the scale approaches 0.01 without landing on it exactly.
				_transform.localScale = Vector3.Slerp(_transform.localScale, new Vector3(0.01f, 0.01f, 0.01f), Time.deltaTime * 2f);
			}
		}
	}
	
	void LiveFalse()
	{
		// Clearing live stops all movement, turning and ray checks in Update.
		live = false;
	}
	void LiveTrue()
	{
		// Walking resumes only while hits remain; at zero the object is destroyed instead.
		if(kolvoLive >0)
		{
			live = true;
			animation.Play("walk");
		}
		else {
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag.Equals("dubinka"))
		{
			if(!dubinkaHit)
			{
				// The entering collider is disabled and dubinkaHit is set, so one entry counts as
				// a single hit until the coroutine clears the flag.
				other.collider.enabled = false;
				GetHit();
				StartCoroutine(dubinkaHitTRUE(0.7f));
				dubinkaHit = true;
			}
		}
		else if(other.gameObject.tag.Equals("box12"))
		{
			// A box12 object is destroyed on contact and then calls GetHit.
			Destroy(other.gameObject);
			GetHit();
		}
	}
	
	IEnumerator dubinkaHitTRUE(float waitingTime){
		yield return new WaitForSeconds(waitingTime);
		dubinkaHit = false;
		
	}
	
	public void GetHit()
	{
		// Once kolvoLive is zero, further hits do nothing, which keeps it from going negative.
		if(kolvoLive == 0) return;
		kolvoLive--;
		if(kolvoLive == 0)
		{
			_AudioManager.GetComponent<AudioManager>().CreateSound("killRat");
			Instantiate(PlusScorePrefab, transform.position + new Vector3(0, 1f, 0),transform.rotation);
			Instantiate(destroyPrefab, transform.position, transform.rotation);
			animation.Play("death");
			GameObject score = GameObject.Find("TextScore");
			string textClone = score.GetComponent<UILabel>().text;
			int textInt = int.Parse(textClone);
			int newTextInt = textInt + 200;
			string newText = newTextInt.ToString();
			int numBit = newText.Length;
			// Pads the score to six digits: 450 + 200 = 650 has length 3, which gives "000650".
			// Scores of six or more digits are written unpadded.
			if(numBit<2) score.GetComponent<UILabel>().text = "00000" + newText;
			else if(numBit<3) score.GetComponent<UILabel>().text = "0000" + newText;
			else if(numBit<4) score.GetComponent<UILabel>().text = "000" + newText;
			else if(numBit<5) score.GetComponent<UILabel>().text = "00" + newText;
			else if(numBit<6) score.GetComponent<UILabel>().text = "0" + newText;
			else score.GetComponent<UILabel>().text = newText;
		}
		else
		{
			// A hit that leaves kolvoLive above zero plays the same death animation and spawns
			// GetHitFX, with no score.
			_AudioManager.GetComponent<AudioManager>().CreateSound("killRat");
			Instantiate(GetHitFX, transform.position, transform.rotation);
			animation.Play("death");
		}
	}
}
