/*
 * Builds the iCloudTest scene: a debug console with output and input children, handed to
 * iCloudTest as "console".
 */
using TMPro;
using UnityEngine;

public static partial class Scenes {
	static void iCloudTest() {
		var c = Make<GUIDebugConsole>("Console");
		c.Set("output", Make<TextMeshProUGUI>("Output", c.transform)).Set("inputField", Make<TMP_InputField>("Input", c.transform));
		Make<iCloudTest>("iCloudTest").Set("console", c);
	}
}
