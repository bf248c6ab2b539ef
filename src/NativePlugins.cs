/*
 * Declares settings data for achievements, where each global ID maps to per-platform achievement
 * IDs and a Steam entry may name a progress stat, plus a network connectivity check.
 */
namespace Gardaro.NativePlugins {
	public class NativePluginsSettings : SingletonScriptableObject<NativePluginsSettings> {
		public Services GameServices;
		public class Services { public System.Collections.Generic.List<Steam> SteamAchievements; public IDs[] achievementIDs; }
		public class Stat { public string APIName; }
		public class Steam : Stat { public Stat progressStat; }
		public class IDs { public string globalID; public PlatformID[] platformIDs; }
		public class PlatformID { public Platform platform; public string achievementID; }
	}

	public static class NativePluginsRegistry {
		/// <summary>
		/// True only means some network interface is up; it does not prove that the internet can be
		/// reached.
		/// </summary>
		public static class NetworkConnectivity { public static bool IsConnected => System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable(); }
	}

	public enum eCloudDataStoreValueChangeReason { ServerChange }
}
