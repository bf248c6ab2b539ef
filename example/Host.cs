/*
 * Runs the game from the command line. Main reads the options, boots the named scene and then runs
 * each line of standard input as a command until input ends. The static constructor hooks
 * sceneLoaded, so each loaded scene runs the Scenes method with the same name, which builds that
 * scene's objects. Run drives Engine with waits, keys, clicks and pointer or trigger events, and
 * prints Look's dump of an object's state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Host {
	/// <summary>
	/// The lookup includes non-public methods, and a scene with no matching parameterless method is
	/// skipped by the null check.
	/// </summary>
	static Host() => SceneManager.sceneLoaded += (scene, mode) => typeof(Scenes).GetMethod(scene.name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(null, null);

	public static int Main(string[] args) {
		if (args.Length == 0) { Console.Error.WriteLine("usage: <Scene> [--screen WxH] [--platform P] [--data DIR]"); return 2; }
		// Options are read in pairs from index 1, after the scene name, and a flag with no value
		// after it is ignored. For example, "Menu --screen 800x600" sets the width to 800 and the
		// height to 600.
		for (int i = 1; i + 1 < args.Length; i += 2) {
			if (args[i] == "--screen") { var wh = args[i + 1].Split('x'); Screen.width = int.Parse(wh[0]); Screen.height = int.Parse(wh[1]); }
			else if (args[i] == "--platform") Application.platform = ParsePlatform(args[i + 1]);
			else if (args[i] == "--data") Application.persistentDataPath = Path.GetFullPath(args[i + 1]);
		}
		Boot(args[0]);
		for (string line; (line = Console.ReadLine()) != null;) Run(line);
		return 0;
	}

	/// <summary>
	/// A name that is not a RuntimePlatform name is matched against the Platform that each value
	/// maps to. The loop sets Application.platform for every value it tries, and the first one in
	/// enum order whose mapping matches is returned.
	/// </summary>
	static RuntimePlatform ParsePlatform(string name) {
		if (Enum.TryParse(name, true, out RuntimePlatform platform)) return platform;
		foreach (var p in Enum.GetValues<RuntimePlatform>()) {
			Application.platform = p;
			if (string.Equals(PlatformEnum.CurrentPlatform.ToString(), name, StringComparison.OrdinalIgnoreCase)) return p;
		}
		throw new ArgumentException($"unknown platform {name}");
	}

	/// <summary>
	/// The initializers run before LoadScene, so the shared contexts exist before the scene's
	/// Scenes method builds its objects and their components start.
	/// </summary>
	public static void Boot(string scene) {
		Engine.Reset();
		foreach (var m in typeof(Contexts).Assembly.GetTypes().SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (m.IsDefined(typeof(RuntimeInitializeOnLoadMethodAttribute))) m.Invoke(null, null);
		SceneManager.LoadScene(scene);
		Engine.Frame();
	}

	public static void Run(string line) {
		// The first word is the command, and rest keeps everything after it. For example, "button
		// Back  Hint" gives rest "Back  Hint", with its inner spacing kept.
		var w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) return;
		string rest = line.Trim().Substring(w[0].Length).Trim();
		switch (w[0]) {
			case "wait": Engine.Play(Number(w[1])); break;
			case "key": Engine.Press(Enum.Parse<KeyCode>(w[1], true)); break;
			case "click": Engine.Click(0); break;
			case "button": Engine.PressButton(rest); break;
			case "type":
				var field = UnityEngine.Object.FindObjectOfType<TMP_InputField>();
				field.text = rest;
				field.onSubmit.Invoke(rest);
				break;
			// Any words after the message name are joined into one argument, which is passed as a
			// float when it parses as one and as a string otherwise. For example, "send Menu
			// SetAlpha 0.5" passes 0.5f.
			case "send": Find(w[1]).SendMessage(w[2], w.Length > 3 ? Value(string.Join(' ', w.Skip(3))) : null); break;
			case "pointer":
				// Calls the handlers on the named object directly, so no raycast or position is
				// involved.
				var data = new PointerEventData(EventSystem.current) { button = PointerEventData.InputButton.Left };
				foreach (var c in Find(w[2]).GetComponents<IEventSystemHandler>()) {
					if (w[1] == "enter" && c is IPointerEnterHandler e) e.OnPointerEnter(data);
					if (w[1] == "exit" && c is IPointerExitHandler x) x.OnPointerExit(data);
					if (w[1] == "click" && c is IPointerClickHandler k) k.OnPointerClick(data);
				}
				break;
			// Any word other than "enter" sends the exit message, with the collider of the third
			// named object as the argument.
			case "trigger": Find(w[2]).SendMessage(w[1] == "enter" ? "OnTriggerEnter2D" : "OnTriggerExit2D", Find(w[3]).GetComponent<Collider2D>()); break;
			case "move": Find(w[1]).transform.position = new Vector3(Number(w[2]), Number(w[3]), w.Length > 4 ? Number(w[4]) : 0); break;
			case "look": Console.WriteLine(Look(Find(w[1]))); break;
			default: Console.WriteLine($"unknown command: {line}"); break;
		}
	}

	/// <summary>
	/// Invariant culture makes "0.5" parse the same whatever the machine's locale is.
	/// </summary>
	static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
	static object Value(string s) => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out var f) ? f : s;
	static GameObject Find(string name) => Engine.Find(name) ?? throw new ArgumentException($"no object {name}");


	/// <summary>
	/// A component shows one of these names only when it has a public property or field by that
	/// name whose value is not null.
	/// </summary>
	static readonly string[] shown = { "alpha", "color", "text", "font", "fieldOfView", "url", "isPlaying", "cell" };

	public static string Look(GameObject o) {
		var t = o.transform;
		var s = $"{o.name} {(o.activeInHierarchy ? "active" : "inactive")} position {t.position} rotation {t.localEulerAngles} scale {t.localScale}";
		// The transform is skipped because its values are already on the first line.
		foreach (var c in o.GetComponents<Component>().Where(c => c != t)) {
			s += $"\n  {c.GetType().Name}" + (c is Behaviour b ? (b.enabled ? " enabled" : " disabled") : "");
			foreach (var n in shown) {
				var v = c.GetType().GetProperty(n)?.GetValue(c) ?? c.GetType().GetField(n)?.GetValue(c);
				if (v != null) s += $" {n}={v}";
			}
		}
		return s;
	}
}
