using System;
using Gardaro.UI.Controller;
using TMPro;
using UnityEngine;

/// <summary>The scene builders, one method a scene: each creates objects, adds components and sets their serialized values.</summary>
public static partial class Scenes {
	static GameObject Make(string name, Transform parent = null, params Type[] types) {
		var o = new GameObject(name, types);
		o.transform.parent = parent;
		return o;
	}

	static T Make<T>(string name, Transform parent = null) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

	/// <summary>The Bootstrap scene's bootstrap object, inactive until the splash activates it; the managers stand on it.</summary>
	static GameObject BootstrapObject() {
		var o = Make("BootstrapObject");
		o.SetActive(false);
		var panel = Make("MessagePanel", o.transform, typeof(Canvas), typeof(CanvasGroup), typeof(TextMeshProUGUI), typeof(MessagePanelViewController));
		o.AddComponent<ErrorManager>().Set("messagePanel", panel.GetComponent<MessagePanelViewController>());
		return o;
	}
}
