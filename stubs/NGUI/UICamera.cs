// Stand-in for the NGUI plug-in (UICamera): marks a camera that takes UI input; the game only turns it on and off.
// The host does its work: a tap is OnClick sent to the object tapped.
using UnityEngine;

public class UICamera : MonoBehaviour
{
}
