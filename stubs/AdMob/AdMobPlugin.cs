// Stand-in for the AdMob plug-in (AdMobPlugin): no ad network; the banner is the `visible` flag and a console line.
// The game starts its coroutines by name (StartCoroutine("FromLoseCamera")) and calls Hide.
using System.Collections;
using UnityEngine;

public class AdMobPlugin : MonoBehaviour
{
	// True while a banner shows.
	public bool visible = false;

	public IEnumerator FromStartCamera ()
	{
		Show("start");
		yield break;
	}

	public IEnumerator FromLoseCamera ()
	{
		Show("lose");
		yield break;
	}

	public IEnumerator FromCompleteCamera ()
	{
		Show("complete");
		yield break;
	}

	public void Hide ()
	{
		visible = false;
		Debug.Log("AdMob: banner hidden");
	}

	void Show (string from)
	{
		visible = true;
		Debug.Log("AdMob: banner shown (" + from + ")");
	}
}
