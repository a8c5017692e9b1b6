/*
 * Spinning pickup that, when touched by a collider tagged Player1, GODEMODE or apple, plays
 * effects, reveals the dubinka2 object, saves the dubinka preference and adds 1000 points to the
 * score label.
 */
using UnityEngine;

public class dubinkaPickup : MonoBehaviour {
	private GameObject _AudioManager;
	private Transform _transform;
	public Transform FX;
	public Transform PlusScorePrefab;
	void Start (){
		_transform = transform;
		_AudioManager = GameObject.Find("_AudioManager");
	}
	void Update () {
		// Turns 30 degrees per second around the object's local Z axis.
		_transform.Rotate(Vector3.forward * Time.deltaTime*30);
	}
	void OnTriggerEnter (Collider other){
			if (other.collider.tag.Equals("Player1") || other.collider.tag.Equals("GODEMODE") || other.collider.tag.Equals("apple")){
				// Disabled first so the pickup cannot fire again before its deferred Destroy takes
				// effect.
				collider.enabled = false;
				_AudioManager.GetComponent<AudioManager>().CreateSound("heartPickup");
				Instantiate( FX, _transform.position, _transform.rotation );
			Instantiate( PlusScorePrefab, _transform.position + new Vector3(0,1,0), _transform.rotation );
				_transform.GetComponent<MeshRenderer>().enabled = false;
				GameObject.FindGameObjectWithTag("dubinka2").GetComponent<MeshRenderer>().enabled = true;
				PlayerPrefs.SetInt("dubinka",1);
				GameObject.Find("CameraJoyst").GetComponent<NGUIjoystick>().CheckButtons();
				GameObject textScoreCount = GameObject.Find("TextScore");
				// The label text must be a plain integer, since int.Parse throws on anything else.
				int oldScore = int.Parse(textScoreCount.GetComponent<UILabel>().text);
				int newScore = oldScore + 1000;
				string score = newScore.ToString();
				int lengthString = score.Length;
				// Pads to six digits: an old score of 250 becomes 1250, length 4, shown as 001250;
				// scores of six or more digits are shown as they are.
				if (lengthString<2){
					textScoreCount.GetComponent<UILabel>().text ="00000"+ score;
				}
				else if (lengthString<3){
					textScoreCount.GetComponent<UILabel>().text = "0000"+ score;
				}
				else if (lengthString<4){
					textScoreCount.GetComponent<UILabel>().text = "000" + score;
				}
				else if (lengthString<5){
					textScoreCount.GetComponent<UILabel>().text = "00" + score;
				}
				else if (lengthString<6){
					textScoreCount.GetComponent<UILabel>().text = "0" + score;
				}
				else{
					textScoreCount.GetComponent<UILabel>().text = score;
				}
				Destroy(gameObject);
			}
	}
}
