// Stand-in for Unity's UnityEngine.Input: the mouse press and held keys that the engine's host
// delivers (see Engine.Click and Engine.HoldKey); no touches.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static bool mouseDown;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static Touch[] touches
		{
			get { return new Touch[0]; }
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && mouseDown;
		}

		public static bool GetKey(KeyCode key)
		{
			return keys.Contains(key);
		}
	}
}
