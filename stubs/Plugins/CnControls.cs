// Stand-in for the CN Controls plug-in: the on-screen stick and buttons, which the host sets.
using System.Collections.Generic;

namespace CnControls
{
	public static class CnInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> buttonsDown = new HashSet<string>();

		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		public static bool GetButtonDown(string buttonName) { return buttonsDown.Contains(buttonName); }

		/// <summary>Host hooks: the stick holds its value; a button is down for the next frame.</summary>
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void PressButton(string buttonName) { buttonsDown.Add(buttonName); }

		internal static void EndFrame() { buttonsDown.Clear(); }
		internal static void Clear() { axes.Clear(); buttonsDown.Clear(); }
	}
}
