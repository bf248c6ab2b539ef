// Stand-in for the Steamworks platform: keeps what it is given.
namespace Gardaro.Platforms.Steam {
	public class IntProgressStat(string apiName) { public string APIName = apiName; }
	public class Achievement(string apiName, IntProgressStat stat = null) { public string APIName = apiName; public IntProgressStat Stat = stat; }

	public static class SteamworksPlatform {
		public static Achievement[] Achievements;
		public static System.Collections.Generic.Dictionary<string, float> Progress = new();
		public static void Activate(Achievement[] all) => Achievements = all;
		public static void ReportIntProgress(string id, int value) => ReportProgress(id, value);
		public static void ReportProgress(string id, float value) => Progress[id] = value;
	}
}
