// Stand-in for the NGUI plug-in (NGUITools): RandomRange, an integer between min and max, max included.
using UnityEngine;

static public class NGUITools
{
	static public int RandomRange (int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
