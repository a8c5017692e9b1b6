/*
 * An enemy that flies back and forth along world x. It turns around when a Player1 collider is
 * close behind it or anything is just ahead, and it damages a player it runs into. A turn is a
 * smooth rotation between two fixed facings, tracked by _rotationAmount from -1 (left) to 1
 * (right), and it does not move while turning. Hits from dubinka or box12 objects lower kolvoLive.
 * At zero it adds 200 to the TextScore label and is destroyed; otherwise it stops until LiveTrue
 * runs.
 */
using UnityEngine;

public class Raven : MonoBehaviour {
	
	public Transform destroyPrefab;
	public Transform PlusScorePrefab;
	public Transform GetHitFX;
		
	private Transform _transform;
	private float _rotationAmount;
	/// <summary>
	/// Facing left is yaw 270 and facing right is yaw 90. The turn blends between these two.
	/// </summary>
	private Quaternion _leftRotation = Quaternion.Euler(0,270,0);
	private Quaternion _rightRotation = Quaternion.Euler(0,90,0);
	private bool _facingRight;
	private bool _turning;
	private int direction = 1;
	private RaycastHit hit;
	private RaycastHit hit2;
	
	public float speed;
	private GameObject GM;
	private bool live = true;
	public float turnSpeed = 7.5f;

	public int kolvoLive = 1;
	
	GameObject _AudioManager;
		
	void Start()
	{
		_transform = transform;
		
		_AudioManager = GameObject.Find ("_AudioManager");
		if (_facingRight)
		{
			_transform.rotation = _rightRotation;
			_rotationAmount = 1;
		}
		else
		{
			_transform.rotation = _leftRotation;
			_rotationAmount = -1;
		}
		
		GM = GameObject.FindGameObjectWithTag ("GameManager");
	}
		
	void  Update (){
		if (live) {
			if (_turning) {
				float a;
				var d = this.turnSpeed * Time.deltaTime;
				
				if (_facingRight) {
					// a is the progress from the left facing toward the right, so _rotationAmount
					// -1 maps to 0 and 1 maps to 1. With turnSpeed 7.5 and 0.02 s frames, d =
					// 0.15, so a full turn takes seven frames, and Mathf.Min clamps the last one
					// to 1.
					a = Mathf.Min(1, (_rotationAmount + 1) / 2 + d);
					
					_rotationAmount = a * 2 - 1;
					
					_transform.rotation = Quaternion.Lerp(_leftRotation, _rightRotation, a);
				}
				else {
					// This is the mirror case: a counts progress from right to left, so
					// _rotationAmount 1 maps to 0 and -1 maps to 1.
					a = Mathf.Min(1, (2 - (_rotationAmount + 1)) / 2 + d);
					
					_rotationAmount = (2 - a * 2) - 1;
					
					_transform.rotation = Quaternion.Lerp(_rightRotation, _leftRotation, a);
				}
				
				// Exact equality works here because Mathf.Min returns exactly 1 once the sum
				// reaches it.
				if (a == 1) {
					_turning = false;
				}
			}
			else {
				
				if (_facingRight) {
					direction = 1;
					_transform.Translate(1 * speed * Time.deltaTime, 0, 0, Space.World);
				}
				else {
					direction = -1;
					_transform.Translate(-1 * speed * Time.deltaTime, 0, 0, Space.World);
				}
			
				// The ray points along -forward, behind the bird. A Player1 collider within 1.6
				// units there makes it turn toward the player.
				if (Physics.Raycast(transform.position,-_transform.forward,out hit,1.6f)) {
					if (hit.collider != null && hit.collider.tag == "Player1")
					{
						if (!_facingRight && !_turning) {
						_turning = true;
						_facingRight = true;	
					}
					else if (_facingRight && !_turning){
						_turning = true;
						_facingRight = false;
					}
				}
				}
			
			}
			
			// The ray starts 0.25 above centre and reaches 0.53 ahead, and it runs even during a
			// turn. A Player1 hit is retagged GODEMODE, so neither ray treats it as Player1 again.
			// The player is then pushed in the flight direction and the GameManager is told of the
			// damage. Any other collider makes the bird turn.
			if (Physics.Raycast(transform.position + new Vector3(0,0.25f,0),_transform.forward,out hit,0.53f)) {
				
				if (hit.collider != null) {
					if (hit.collider.tag == "Player1") {
						hit.collider.tag = "GODEMODE";
						// direction is updated only while moving, so during a turn it keeps its
						// last value.
						hit.rigidbody.AddForce(5*direction,5,0,ForceMode.Impulse);
						GM.GetComponent<GameManager>().Povrezdenie();
					}
					else if (!_facingRight && !_turning) {
						_turning = true;
						_facingRight = true;	
					}
					else if (_facingRight && !_turning){
						_turning = true;
						_facingRight = false;
					}
				}
			}
		}
	}
		
		
		
		
		
	void LiveFalse() {
		live = false;
	}
	
	void LiveTrue() {

		if (kolvoLive > 0) {
			live = true;		
			animation.Play("Fly");
		}
		else {
			Destroy(gameObject);
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "dubinka")
		{
			GetHit ();
		}
		else if (other.gameObject.tag == "box12") {
			Destroy (other.gameObject);
			GetHit ();
		}
		
	}
	
	
	public void GetHit()
	{
		// The count is clamped at 0, so with the default kolvoLive of 1 the first hit kills.
		kolvoLive--;
		
		if (kolvoLive < 0) {
			kolvoLive = 0;
		}
		if (kolvoLive == 0) {
			
			_AudioManager.GetComponent<AudioManager> ().CreateSound ("killRat");
			Instantiate (PlusScorePrefab, _transform.position + new Vector3(0,1,0), _transform.rotation);
			
			Instantiate (destroyPrefab, _transform.position, _transform.rotation);
			
			animation.Play ("Die");
			live = false;
			
			// Turning off the collider stops further triggers. Turning on gravity and physics lets
			// the body fall during the two seconds before Destroy.
			collider.enabled = false;
			rigidbody.useGravity = true;
			rigidbody.isKinematic = false;
			Destroy (gameObject, 2);
			
			GameObject textScore = GameObject.Find ("TextScore");
			
			
			// The label must hold digits only, or int.Parse throws. Padded to six digits: 150 +
			// 200 gives 000350.
			var numScores = int.Parse (textScore.GetComponent<UILabel> ().text);
			numScores += 200;
			var scores = numScores.ToString ();
			var numLength = scores.Length;
			
			if (numLength < 2)
				textScore.GetComponent<UILabel> ().text = "00000" + scores;
			else if (numLength < 3)
				textScore.GetComponent<UILabel> ().text = "0000" + scores;
			else if (numLength < 4)
				textScore.GetComponent<UILabel> ().text = "000" + scores;
			else if (numLength < 5)
				textScore.GetComponent<UILabel> ().text = "00" + scores;
			else if (numLength < 6)
				textScore.GetComponent<UILabel> ().text = "0" + scores;
			else
				textScore.GetComponent<UILabel> ().text = scores;
			
			
		} else {
			// A hit that does not kill plays the same Die animation and stops all movement. Only
			// LiveTrue, which plays Fly, starts it again.
			Instantiate(GetHitFX,_transform.position,_transform.rotation);
			
			animation.Play ("Die");
			live = false;
		}
	}
}
