using UnityEngine;

public class buttonBackWorld : MonoBehaviour {
	
	public GameObject cam1;
	
	public GameObject cam2;
	public GameObject cam3d;

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Undoes buttonStart: cam1 and cam3d on, cam2 off.
	/// </summary>
	void OnClick()
	{
		cam1.SetActive(true);
		cam2.SetActive(false);
		cam3d.SetActive(true);
	}
	
	
	// Update is called once per frame
	void Update () {
	
	}
}
