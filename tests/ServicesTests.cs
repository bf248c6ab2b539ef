/*
 * Checks Steam achievement names, per-platform achievement IDs, progress reports around sign-in,
 * the achievements view's pause and a debug console's commands.
 */
using System.Linq;
using Gardaro.Platforms.Steam;
using TMPro;
using UnityEngine;
using Xunit;

public class GameServicesTests : Play {
	[Fact]
	public void SteamAchievementsAndIDs() {
		Host.Boot("Empty");
		_ = GameServiceManager.Instance;
		// ACH_DRAGON has no stat, so the null name prints as nothing and leaves a trailing space.
		Assert.Equal(new[] { "ACH_QUEST STAT_QUESTS", "ACH_DRAGON " }, SteamworksPlatform.Achievements.Select(a => $"{a.APIName} {a.Stat?.APIName}"));
		Assert.Equal("grp.quest", GameServiceManager.GetAchievementID("quest", Platform.iOS));
		// The ?? chain passes only when an unknown name on iOS and a known name on MacOS both give
		// null.
		Assert.Null(GameServiceManager.GetAchievementID("nope", Platform.iOS) ?? GameServiceManager.GetAchievementID("quest", Platform.MacOS));
	}

	[Fact]
	public void ProgressRetriedTwiceThenReported() {
		Application.platform = RuntimePlatform.IPhonePlayer;
		Host.Boot("Empty");
		var (m, results) = (GameServiceManager.Instance, "");
		m.ReportProgress("quest", 1, ok => results += ok);
		Run("wait 0.1");
		m.Authenticate();
		m.ReportProgress("nope", 1, ok => results += ok);
		m.ReportProgress("quest", 1, ok => results += ok);
		Run("wait 0.1");
		Assert.Equal("FalseTrueFalse", results);
	}

	[Fact]
	public void AchievementsViewPausesUntilClosed() {
		Host.Boot("Empty");
		var input = Contexts.sharedInstance.input;
		// A non-default time scale and a pushed Game state show that the view restores the earlier
		// values, not the defaults.
		Time.timeScale = 0.5f;
		input.CreateInputStateCommand(InputStateCommand.Push, InputState.Game);
		GameServiceManager.Instance.ShowAchievementsUI();
		Run("wait 0.1");
		Assert.Equal((0f, InputState.None), (Time.timeScale, input.currentInputState.value));
		Run("key Space", "wait 0.1");
		Assert.Equal((0.5f, InputState.Game), (Time.timeScale, input.currentInputState.value));
	}
}

public class DebugConsoleTests : Play {
	[Fact]
	public void CommandsHelpLoginAndInvalidInput() {
		Host.Boot("iCloudTest");
		Run("type PiNg now", "type LOGIN", "type help", "type nope");
		Get<TMP_InputField>("Input").onSubmit.Invoke(" help");
		var user = System.Environment.UserName;
		// The list must hold 16 command names, and the backreference makes both invalid input and
		// " help" print Invalid input. followed by that same list.
		Assert.Matches($@"^iCloudTest initialized\nPiNg now\nNetwork IsConnected=\w+\nLOGIN\nUser authenticated id={user} name={user}\nhelp\n(Available commands:\n(\w+\n){{16}})Invalid input.\n\1Invalid input.\n\1$", Get<TMP_Text>("Output").text);
	}
}
