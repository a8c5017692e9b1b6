/*
 * On Start, if the saved life count reads 0, this resets progress. It writes 0 to every level key
 * from WORLD 1 - 2 through WORLD 8 - 4, sets five lives and zeroes the saved score. Otherwise
 * saved data is left as it is. Update quits the application when Escape is pressed.
 */
using UnityEngine;

public class GMPL : MonoBehaviour {
	
	void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so both a first run and a stored count
		// of 0 take the reset path.
		if (PlayerPrefs.GetInt ("NumPlayerLife") == 0) {
				
		PlayerPrefs.SetInt ("WORLD 1 - 2",0);
		PlayerPrefs.SetInt ("WORLD 1 - 3",0);
		PlayerPrefs.SetInt ("WORLD 1 - 4",0);
		PlayerPrefs.SetInt ("WORLD 2 - 1",0);
		PlayerPrefs.SetInt ("WORLD 2 - 2",0);
		PlayerPrefs.SetInt ("WORLD 2 - 3",0);
		PlayerPrefs.SetInt ("WORLD 2 - 4",0);
		PlayerPrefs.SetInt ("WORLD 3 - 1",0);
		PlayerPrefs.SetInt ("WORLD 3 - 2",0);
		PlayerPrefs.SetInt ("WORLD 3 - 3",0);
		PlayerPrefs.SetInt ("WORLD 3 - 4",0);
		PlayerPrefs.SetInt ("WORLD 4 - 1",0);
		PlayerPrefs.SetInt ("WORLD 4 - 2",0);
		PlayerPrefs.SetInt ("WORLD 4 - 3",0);
		PlayerPrefs.SetInt ("WORLD 4 - 4",0);
		PlayerPrefs.SetInt ("WORLD 5 - 1",0);
		PlayerPrefs.SetInt ("WORLD 5 - 2",0);
		PlayerPrefs.SetInt ("WORLD 5 - 3",0);
		PlayerPrefs.SetInt ("WORLD 5 - 4",0);
		PlayerPrefs.SetInt ("WORLD 6 - 1",0);
		PlayerPrefs.SetInt ("WORLD 6 - 2",0);
		PlayerPrefs.SetInt ("WORLD 6 - 3",0);
		PlayerPrefs.SetInt ("WORLD 6 - 4",0);
		PlayerPrefs.SetInt ("WORLD 7 - 1",0);
		PlayerPrefs.SetInt ("WORLD 7 - 2",0);
		PlayerPrefs.SetInt ("WORLD 7 - 3",0);
		PlayerPrefs.SetInt ("WORLD 7 - 4",0);
		PlayerPrefs.SetInt ("WORLD 8 - 1",0);
		PlayerPrefs.SetInt ("WORLD 8 - 2",0);
		PlayerPrefs.SetInt ("WORLD 8 - 3",0);
		PlayerPrefs.SetInt ("WORLD 8 - 4",0);
		// Writing a nonzero life count here keeps the reset from running again on the next Start.
		PlayerPrefs.SetInt ("NumPlayerLife",5);
		PlayerPrefs.SetInt ("NumPlayerScores",0);
		}
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
	}
}
