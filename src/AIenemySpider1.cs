/*
 * Runs a walking enemy like a patroller: it moves along world X, turns smoothly, damages a player
 * it touches and is removed after its hits run out. Its rotations are mirrored, so its local
 * forward points away from its motion and each ray direction is flipped to match. The contact ray
 * runs every live frame, even mid-turn, while the edge and rear checks wait until a turn finishes.
 * GetHit counts kolvoLive down and, at zero, adds 100 to the TextScore label.
 */
using UnityEngine;

public class AIenemySpider1 : MonoBehaviour {
	
	public Transform destroyPrefab;
	public Transform PlusScorePrefab;
	public Transform GetHitFX;
	
	Transform _transform;
	float _rotationAmount;
	bool _facingRight = false;
	bool _turning = false;
	RaycastHit hit;
	RaycastHit hit2;
	
	public float speed;//скорость
	GameObject GM;
	GameObject _AudioManager;
	public int kolvoLive = 1;
	/// <summary>
	/// At 90 degrees forward is +X even though the left-facing state walks toward -X, so -forward
	/// is the walking direction.
	/// </summary>
	Quaternion _leftRotation = Quaternion.Euler(0f, 90f, 0f);
	Quaternion _rightRotation = Quaternion.Euler(0f, 270f, 0f);
	int direction = 1;
	bool live = true;
	public float turnSpeed = 7.5f;
	void Start ()
	{
		_transform = transform;
		
		_AudioManager = GameObject.Find("_AudioManager");
		
			if (_facingRight)
			{
				_transform.rotation = _rightRotation;
				_rotationAmount = 1f;
			}
			else
			{
				_transform.rotation = _leftRotation;
				_rotationAmount = -1f;
			}
		GM = GameObject.FindGameObjectWithTag("GameManager");
	}
	
	
	void Update() {
		if(live)
		{
			if(_turning)
			{
				float val; 
				float trn = turnSpeed * Time.deltaTime;
				
			if (_facingRight)
			{
				// Same progress scale as the turn state: with trn 0.15 from -1, val is 0.15 and
				// _rotationAmount becomes -0.7, and the turn completes on the seventh frame.
				val = Mathf.Min(1f, ((_rotationAmount + 1f) / 2f) + trn);
				_rotationAmount = val * 2f - 1f;
				_transform.rotation = Quaternion.Lerp(_leftRotation, _rightRotation, val);
			}
			else 
			{
				val = Mathf.Min(1f, ((2f - (_rotationAmount + 1f)) / 2f) + trn);
				_rotationAmount = 2f - val * 2f - 1f;
				_transform.rotation = Quaternion.Lerp(_rightRotation, _leftRotation, val);
			}
				
			// Mathf.Min clamps val to exactly 1, so the exact comparison ends the turn.
			if (val == 1f)
			{
				_turning = false;
			}
				
			}
			else 
			{
				
				if (_facingRight)
				{
					direction = 1;//движение врага вправо
					transform.Translate(1.0f * speed *Time.deltaTime, 0, 0f, Space.World);
				}
				else
				{
					direction = -1;//движение врага влево
					transform.Translate(-1.0f * speed *Time.deltaTime, 0 , 0f, Space.World);
				}
				
				
			}
			
			
			// A 0.4-unit ray along -forward, which is the walking direction, checks contact every
			// live frame.
			if (Physics.Raycast(_transform.position, -_transform.forward, out hit, 0.4f))
			{
				if (hit.collider != null)
				{//битва Лучше не трогать, может сломатся
					if (hit.collider.tag.Equals("Player1"))
					{
						// Sets the player's velocity directly to 3 along the walking direction and
						// 3 upward, then calls Povrezdenie. The player's tag is not changed here.
						hit.rigidbody.velocity = new Vector3 (3 * direction, 3, 0);
						GM.GetComponent<GameManager>().Povrezdenie();
					}
					else if (hit.collider.tag.Equals("GODEMODE"))
					{
						
						//положительный
						GetComponent<Rigidbody>().velocity = new Vector3 (3 * -direction, 3, 0);
						
					}
					else if (!_facingRight && !_turning)
					{
						// Any other collider in front starts a turn toward the other side.
						_turning = true;
						_facingRight = true;
					}
					else if (_facingRight && !_turning)
					{
						_turning = true;
						_facingRight = false;
					}
				}//hit.collider != null
			}
			// The edge and rear rays run only when no turn is in progress.
			if(!_turning)
			{
				//hit2 луч короткий
				Vector3 fwd = _transform.TransformDirection(new Vector3(0, -0.5f, -1));
				//телеполет направление вперед позиция вторая позиция третья позиция
	    		if (!Physics.Raycast(_transform.position, fwd, out hit2, 0.45f))
				{
					// Local (0, -0.5, -1) points down and toward the walking direction. A miss
					// within 0.45 units flips the side, and the guards stop a second flip in the
					// same frame.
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
				
			
				
				//hit луч длинный
				if (Physics.Raycast(_transform.position, _transform.forward, out hit, 1.6f))
				{
					// Local forward points behind this enemy, so a Player1 within 1.6 units behind
					// makes it turn round.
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
			}
			
		}
		else
		{
			if (kolvoLive == 0)
			{
				// The scale eases toward 0.01 by a share of the gap each frame.
				_transform.localScale = Vector3.Slerp(_transform.localScale, new Vector3(0.01f, 0.01f, 0.01f), Time.deltaTime * 2f);
			}
			
		}
	}//Update
	

	void LiveFalse()
	{
		// Clearing live stops movement, turning and all rays.
		live = false;
	}
	void LiveTrue()
	{
		// Walking resumes while hits remain; otherwise the object is destroyed.
		if(kolvoLive>0)
		{
			live = true;
			animation.Play("spider1walk");
		}
		else
		{
			Destroy(gameObject);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag.Equals("dubinka"))
		{
			// Each dubinka entry calls GetHit directly, with no cooldown and no change to the
			// collider.
			GetHit();
		}
		else if(other.gameObject.tag.Equals("box12")) 
		{
			Destroy(other.gameObject);
			GetHit();
		}
	}
	
	public void GetHit()
	{
		kolvoLive--;
		// The decrement comes first, so a hit at zero gives -1; the value is restored to 0 and the
		// method returns before any effects run.
		if(kolvoLive<0)
		{
			kolvoLive = 0;
			return;
		}
		if(kolvoLive == 0)
		{
			_AudioManager.GetComponent<AudioManager>().CreateSound("killSpider");
			Instantiate(PlusScorePrefab, _transform.position + new Vector3(0, 1f, 0),_transform.rotation);
			Instantiate(destroyPrefab, _transform.position, _transform.rotation);
			animation.Play("spider1Death");
			GameObject score = GameObject.Find("TextScore");
			string textClone = score.GetComponent<UILabel>().text;
			int textInt = int.Parse(textClone);
			int newTextInt = textInt + 100;
			string newText = newTextInt.ToString();
			int numBit = newText.Length;
			// Six-digit padding: 900 + 100 = 1000 has length 4, which gives "001000".
			if(numBit<2) score.GetComponent<UILabel>().text = "00000" + newText;
			else if(numBit<3) score.GetComponent<UILabel>().text = "0000" + newText;
			else if(numBit<4) score.GetComponent<UILabel>().text = "000" + newText;
			else if(numBit<5) score.GetComponent<UILabel>().text = "00" + newText;
			else if(numBit<6) score.GetComponent<UILabel>().text = "0" + newText;
			else score.GetComponent<UILabel>().text = newText;
			
		}
		else
		{
			// A hit that leaves kolvoLive above zero spawns GetHitFX and plays the death
			// animation, with no sound or score.
			Instantiate(GetHitFX, _transform.position, _transform.rotation);
			animation.Play("spider1Death");
		}
	}
}
