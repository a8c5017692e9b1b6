// Stand-in for the NGUI plug-in (UIButtonScale): a pressed button takes the `pressed` scale, a released one scale one.
// NGUIjoystick sends OnPress to its buttons and reads the scale back as the walking input.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
	public Vector3 pressed = new Vector3(1.1f, 1.1f, 1.1f);

	void OnPress (bool isPressed)
	{
		transform.localScale = isPressed ? pressed : Vector3.one;
	}
}
