// Replaces CN Controls' input manager: the on-screen joystick (the host) sets an axis, the game reads it.
using System.Collections.Generic;

namespace CnControls
{
	public static class CnInputManager
	{
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string name) { return axes.TryGetValue(name, out float v) ? v : 0f; }

		public static void SetAxis(string name, float value) { axes[name] = value; }
	}
}
