/*
 * Makes a breakable box. A player body landing on it, or a dubinka trigger entering it, removes
 * its collider, plays destroyBox and calls Destruct before the box is destroyed. Destruct spawns a
 * hit effect, debris scaled like the box, a coin with Zahvat set to true and a floating score
 * prefab. It also adds 50 to the TextScore label.
 */
using UnityEngine;

public class DestroyBox1 : MonoBehaviour {
	//Удаление + позиция куба рассыпки ящика
	public Transform destroyPrefab;
	public Transform FXPrefab;
	Transform _transform;
	public Transform coin;
	public Transform PlusScorePrefab;
	GameObject _AudioManager;
	GameObject _gameObject;
	void Start () {
		_gameObject = gameObject;
		_transform = transform;
		
		_AudioManager = GameObject.Find("_AudioManager");
	}
	void OnCollisionEnter(Collision hit)
 	{
	   // && binds tighter than ||, so either tag qualifies only when the vertical component of the
	   // relative velocity exceeds 3.
	   if(hit.transform.tag.Equals("Player1")  && hit.relativeVelocity.y > 3 ||
	      hit.transform.tag.Equals("GODEMODE") && hit.relativeVelocity.y > 3)
	  {
	  // Destroying the collider before the object stops further collision or trigger calls during
	  // teardown.
	  Destroy(_gameObject.collider);
	  _AudioManager.GetComponent<AudioManager>().CreateSound("destroyBox");
	  Destruct();
	  Destroy(_gameObject);
       }
	}
	void OnTriggerEnter(Collider other)
	{
	
		if(other.transform.tag.Equals("dubinka")){
	  Destroy(_gameObject.collider);
	  _AudioManager.GetComponent<AudioManager>().CreateSound("destroyBox");
	  Destruct();
	  Destroy(_gameObject);
       }
	
	}
	void Destruct()//структура разрушения Box1
	{
	Instantiate(FXPrefab, _transform.position, _transform.rotation);
		Transform debris = (Transform)Instantiate(destroyPrefab, _transform.position, _transform.rotation);
		debris.localScale = _transform.localScale;
		Transform clone = (Transform)Instantiate( coin, _transform.position, _transform.rotation );
		clone.GetComponent<Moneta>().Zahvat = true;
		_AudioManager.GetComponent<AudioManager>().CreateSound("pickupFire");
		Instantiate(PlusScorePrefab, _transform.position + new Vector3(0, 1f, 0),_transform.rotation);
		GameObject score = GameObject.Find("TextScore");
		string textClone = score.GetComponent<UILabel>().text;
		int textInt = int.Parse(textClone);
		int newTextInt = textInt + 50;
		string newText = newTextInt.ToString();
		int numBit = newText.Length;
		// Six-digit padding: 50 + 50 = 100 has length 3, which gives "000100"; scores of six or
		// more digits stay unpadded.
		if(numBit<2) score.GetComponent<UILabel>().text = "00000" + newText;
		else if(numBit<3) score.GetComponent<UILabel>().text = "0000" + newText;
		else if(numBit<4) score.GetComponent<UILabel>().text = "000" + newText;
		else if(numBit<5) score.GetComponent<UILabel>().text = "00" + newText;
		else if(numBit<6) score.GetComponent<UILabel>().text = "0" + newText;
		else score.GetComponent<UILabel>().text = newText;
	}
}
