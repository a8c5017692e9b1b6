// Stand-in for the NGUI plug-in (UILabel): a text label; the game reads and writes its text and color.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
}
