using UnityEngine;

public class MonetaGUI : MonoBehaviour {
	
	public GameObject textMoneta;
	
	private int kolvoMonet;
	
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
	transform.Rotate(Vector3.down * Time.deltaTime * 30);
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.collider.name.Contains("moneta"))
		{
			Destroy(other.gameObject, 0.1f);
			kolvoMonet ++;
			textMoneta.GetComponent<UILabel>().text = kolvoMonet.ToString();
		}
	}
	
}
