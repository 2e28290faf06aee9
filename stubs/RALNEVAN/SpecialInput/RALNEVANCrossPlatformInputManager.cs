// Stands in for the absent part of the sandbox package: the virtual buttons (on-screen or mapped) read by name.
using System.Collections.Generic;

using UnityEngine;

namespace RALNEVAN.SpecialInput
{
	public static class RALNEVANCrossPlatformInputManager
	{
		// The frame on which each button went down or up, as the engine's Input keeps keys.
		private static Dictionary<string, int> downFrames = new Dictionary<string, int>();
		private static Dictionary<string, int> upFrames = new Dictionary<string, int>();

		/// <summary>
		/// Presses the button: it reads down during the next frame.
		/// </summary>
		public static void PressButton(string name)
		{
			downFrames[name] = Time.frameCount + 1;
		}

		/// <summary>
		/// Releases the button: it reads up during the next frame.
		/// </summary>
		public static void ReleaseButton(string name)
		{
			upFrames[name] = Time.frameCount + 1;
		}

		public static bool GetButtonDown(string name)
		{
			return downFrames.TryGetValue(name, out int frame) && frame == Time.frameCount;
		}

		public static bool GetButtonUp(string name)
		{
			return upFrames.TryGetValue(name, out int frame) && frame == Time.frameCount;
		}
	}
}
