/*
 * Shared builders for the scene methods. Make creates a named object with the given components
 * under a parent, and its generic form returns that object's component. BootstrapObject builds an
 * inactive object holding the service, error and message-panel components.
 */
using System;
using Gardaro.UI.Controller;
using TMPro;
using UnityEngine;

public static partial class Scenes {
	static GameObject Make(string name, Transform parent = null, params Type[] types) {
		var o = new GameObject(name, types);
		o.transform.parent = parent;
		return o;
	}

	static T Make<T>(string name, Transform parent = null) where T : Component => Make(name, parent, typeof(T)).GetComponent<T>();

	static GameObject BootstrapObject() {
		var o = Make("BootstrapObject");
		// Because the object is deactivated before the components are added, their Awake does not
		// run until it is activated.
		o.SetActive(false);
		o.AddComponent<GameServiceManager>();
		o.AddComponent<RazerChromaManager>();
		var panel = Make("MessagePanel", o.transform, typeof(Canvas), typeof(CanvasGroup), typeof(TextMeshProUGUI), typeof(MessagePanelViewController));
		o.AddComponent<ErrorManager>().Set("messagePanel", panel.GetComponent<MessagePanelViewController>());
		return o;
	}
}
