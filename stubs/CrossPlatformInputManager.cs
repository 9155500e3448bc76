// Stand-in for Standard Assets' CrossPlatformInputManager: its reader, the player controller, is
// not part of this project, so each new input state is printed.
using UnityEngine;

namespace UnityStandardAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		public static void SetButtonDown(string name) { Debug.Log("Input " + name + ": down"); }
		public static void SetButtonUp(string name) { Debug.Log("Input " + name + ": up"); }
		public static void SetAxisPositive(string name) { Debug.Log("Input " + name + ": 1"); }
		public static void SetAxisZero(string name) { Debug.Log("Input " + name + ": 0"); }
		public static void SetAxisNegative(string name) { Debug.Log("Input " + name + ": -1"); }
	}
}
