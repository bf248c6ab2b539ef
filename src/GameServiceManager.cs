/*
 * Connects the game to platform achievement and player services. Initialize turns the configured
 * Steam achievement list into Steamworks achievement objects and activates Steamworks with them.
 * Authentication goes through GameKitManager. ReportProgress sends progress through Unity's Social
 * API under the platform-specific ID that GetAchievementID finds. Opening the achievements view
 * sets the time scale to zero and pushes the None input state, and its dismissal callback restores
 * both.
 */
using AppleAuth.Extensions;
using AppleNativePlugin.GameKit;
using Gardaro.NativePlugins;
using Gardaro.Platforms.Steam;
using System;
using UnityEngine;
using UnityEngine.Apple.ReplayKit;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using TMPro;

public class GameServiceManager : SingletonMonoBehaviour<GameServiceManager>
{
	public bool authenticated
	{
		get
		{
			return GameKitManager.Instance.IsAuthenticated();
		}
	}

	/// <summary>
	/// Time scale saved by DoShowAchievementsUI and put back by OnAchievementViewDismissed.
	/// </summary>
	float cachedTimeScale;


	protected override void Initialize()
	{
		var achievements = NativePluginsSettings.Instance.GameServices.SteamAchievements;
		// Index-aligned with the settings list: an entry with a progress stat gets an
		// IntProgressStat built from that stat's API name, and any other entry gets a plain
		// achievement.
		var converted = new Gardaro.Platforms.Steam.Achievement[achievements.Count];
		for (int i = 0; i < achievements.Count; i++)
		{
			var achievement = achievements[i];
			if (achievement.progressStat != null)
			{
				converted[i] = new Gardaro.Platforms.Steam.Achievement(achievement.APIName, new Gardaro.Platforms.Steam.IntProgressStat(achievement.progressStat.APIName));
			}
			else
			{
				converted[i] = new Gardaro.Platforms.Steam.Achievement(achievement.APIName);
			}
		}

		SteamworksPlatform.Activate(converted);
	}

	public void Authenticate(Action<bool> callback = null)
	{
		// When already signed in, the callback gets true at once without contacting GameKit; the
		// callback may be null in either branch.
		if (!authenticated)
			GameKitManager.Instance.Authenticate(success =>
			{
				if (callback != null)
					callback(success);
			});
		else
		{
			if (callback != null)
				callback(true);
		}
	}

	public void InitialAuthenticate(Action<bool> callback = null)
	{
		if (!authenticated)
			GameKitManager.Instance.Authenticate(success =>
			{
				if (success)
				{
					Debug.LogFormat("[GameServiceManager] player successfully authenticated. PlayerID={0} PlayerName={1}", GetTeamPlayerID(), Social.localUser.userName);
				}
				if (callback != null)
					callback(success);
			});
		else
		{
			if (callback != null)
				callback(true);
		}
	}

	public void ShowAchievementsUI()
	{
		if (authenticated)
			DoShowAchievementsUI();
		else
		{
			Authenticate((success) =>
			{
				// If sign-in fails, nothing is shown and the caller gets no result.
				if (success)
					DoShowAchievementsUI();
			});
		}
	}

	/// <summary>
	/// On failure the report is retried at once, up to <paramref name="retries"/> more times, and the
	/// callback runs once, with the last attempt's result.
	/// </summary>
	public void ReportProgress(string achievementGID, float progress, Action<bool> callback, int retries = 2)
	{
		Debug.LogFormat("[GameServiceManager]Reporting progress for {0} = {1}", achievementGID, GetAchievementID(achievementGID, PlatformEnum.CurrentPlatform));
		Social.ReportProgress(GetAchievementID(achievementGID, PlatformEnum.CurrentPlatform), progress, result =>
		{
			// Each retry passes retries - 1 from inside the result callback, so the default of 2
			// allows at most three reports.
			if (result == false && retries > 0)
			{
				Debug.Log("Trying Again");
				ReportProgress(achievementGID, progress, callback, retries - 1);
			}
			else if (callback != null)
				callback(result);
		});
	}

	public string GetTeamPlayerID()
	{
		return Social.localUser.id;
	}

	public static string GetAchievementID(string globalID, Platform platform)
	{
		// Linear scan: the first entry whose global ID matches and that lists the given platform
		// wins. Null comes back when none does, and ReportProgress passes that null on.
		foreach (var achievementID in NativePluginsSettings.Instance.GameServices.achievementIDs)
		{
			if (achievementID.globalID.Equals(globalID))
			{
				foreach (var platformID in achievementID.platformIDs)
				{
					if (platformID.platform == platform)
						return platformID.achievementID;
				}
			}
		}
		return null;
	}

	#region Steamworks
	public void ReportIntProgress(string achievementID, int progress)
	{
		SteamworksPlatform.ReportIntProgress(achievementID, progress);
	}

	public void ReportFloatProgress(string achievementID, float progress)
	{
		SteamworksPlatform.ReportProgress(achievementID, progress);
	}
	#endregion

	void DoShowAchievementsUI()
	{
		// The current scale is saved before it is zeroed, so a scale of 0.5 before opening is 0.5
		// again after dismissal.
		cachedTimeScale = Time.timeScale;
		Time.timeScale = 0;
		Contexts.sharedInstance.input.CreateInputStateCommand(InputStateCommand.Push, InputState.None);
		GameKitManager.Instance.ShowAchievementsView(OnAchievementViewDismissed);
	}

	void OnAchievementViewDismissed()
	{
		Debug.Log("OnAchievementViewDismissed");
		Time.timeScale = cachedTimeScale;
		Contexts.sharedInstance.input.CreateInputStateCommand(InputStateCommand.Pop, InputState.None);
	}
}
