/*
 * On Awake, starts the FromStartCamera coroutine on the AdMobPlugin of the MAdMobPlugin object.
 * OnDestroy calls Hide on that same plugin.
 */
using UnityEngine;

public class adm : MonoBehaviour {

	// Use this for initialization
	void Awake () {
			
		Admob = GameObject.Find("MAdMobPlugin");
		Admob.GetComponent<AdMobPlugin>().StartCoroutine("FromStartCamera");
		
	}
	
	void OnDestroy () {
			
		Admob.GetComponent<AdMobPlugin>().Hide();
		
	}
	
	GameObject Admob;
}
