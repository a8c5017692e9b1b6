// Stand-in for the Thinkscroller plug-in (Parallax): Scroll adds to one scroll offset shared by the whole game.
using UnityEngine;

namespace ThinksquirrelSoftware.Thinkscroller
{
	public static class Parallax
	{
		// Total scrolled so far, in world units.
		public static Vector2 offset = Vector2.zero;

		public static void Scroll (float x, float y)
		{
			offset += new Vector2(x, y);
		}
	}
}
