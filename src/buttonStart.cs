using UnityEngine;

public class buttonStart : MonoBehaviour {
	
	public GameObject cam1;
	
	public GameObject cam2;
	public GameObject cam3d;
	
	/// <summary>
	/// Switches from cam1 and cam3d to cam2; buttonBackWorld switches back.
	/// </summary>
	void OnClick()
	{
		cam1.SetActive(false);
		cam2.SetActive(true);
		cam3d.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
