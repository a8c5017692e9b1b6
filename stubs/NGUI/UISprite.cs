// Stand-in for the NGUI plug-in (UISprite): a sprite the game shows, hides (enabled) and fills (fillAmount, 0..1).
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public float fillAmount = 1f;
}
