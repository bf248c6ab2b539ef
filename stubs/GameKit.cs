// Stand-in for the GameKit plug-in: sign-in and the achievements view, closed at a key press.
using System;
using UnityEngine;

namespace AppleNativePlugin.GameKit {
	public class GameKitManager {
		public static GameKitManager Instance = new();
		public bool IsAuthenticated() => Player.Get.id != null;
		public void Authenticate(Action<bool> callback) => Player.Get.Authenticate(callback);
		public void ShowAchievementsView(Action onClosed) {
			Debug.Log("achievements view shown");
			Player.Get.Later(() => Input.anyKeyDown, onClosed);
		}
	}
}
