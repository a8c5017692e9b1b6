using UnityEngine;

public class QuitBtn : MonoBehaviour {
	

	
	/// <summary>
	/// NGUI sends OnClick; Application.Quit has no effect in the editor.
	/// </summary>
	void OnClick()		// При клике на кнопку
	{
		Application.Quit();
	}
}
