// Stand-in for the Razer Chroma SDK's Unity plug-in: a keyboard (Windows only) that logs what it plays.
using System.Collections.Generic;
using UnityEngine;

namespace ChromaSDK {
	public static class UnityNativeChromaSDK {
		const float Clip = 1;
		static bool on;
		static readonly Dictionary<string, float> ends = new();
		public static bool IsPlatformSupported() => Application.platform is RuntimePlatform.WindowsPlayer or RuntimePlatform.WindowsEditor;
		public static bool PluginIsInitialized() => on;
		public static int Init() { ends.Clear(); return (on = IsPlatformSupported()) ? 0 : -1; }
		public static int Uninit() { on = false; ends.Clear(); return 0; }
		public static void PlayAnimationName(string name, bool loop) => Play(name, loop);
		public static void PlayComposite(string name, bool loop) => Play(name, loop);
		public static bool IsPlaying(string name) => ends.TryGetValue(name, out var end) && Time.unscaledTime < end;
		static void Play(string name, bool loop) {
			if (!on) return;
			Debug.Log($"chroma: play {name}{(loop ? " loop" : "")}");
			// Every non-looping play counts as lasting one second; the real plugin uses the
			// animation's own length.
			ends[name] = loop ? float.PositiveInfinity : Time.unscaledTime + Clip;
		}
	}
}
