// Stand-ins for the motion-blur image effect and the Touch Controls Kit, which are not on these
// machines: the blur draws nothing, and the touch buttons are the named buttons the host presses.
using UnityEngine;

public class MotionBlur : Behaviour { }

namespace TouchControlsKit {
	public static class InputManager {
		public static bool GetButtonDown (string buttonName) { return Input.down.Contains (buttonName); }
		public static bool GetButtonUp (string buttonName) { return Input.up.Contains (buttonName); }
	}
}
