// Stand-in for Rewired: a joystick button is a KeyCode.JoystickButton key pressed in the frame.
using System.Linq;
using UnityEngine;

namespace Rewired {
	public static class ReInput {
		public static ControllerHelper controllers { get; } = new ControllerHelper();

		public class ControllerHelper {
			public bool GetAnyButtonDown() => Engine.keys.Any(k => k >= KeyCode.JoystickButton0);
		}
	}
}
