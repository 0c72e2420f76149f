// Stand-in for UnityEngine.Input (Unity 5.x): key presses and the mouse position fed by Engine (host/tests).
namespace UnityEngine
{
	public static class Input
	{
		static Vector3 mouse;
		// No mouse until someone sets mousePosition (no OnMouseOver before that).
		internal static bool mouseSet;

		public static Vector3 mousePosition
		{
			get { return mouse; }
			set { mouse = value; mouseSet = true; }
		}

		// True during the frame after Engine.KeyDown(key).
		public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
	}
}
