/*
 * Checks the splash scenes: which video clip fits a screen size, when each splash hands over to
 * Bootstrap, and which scene Bootstrap loads for a given platform and saved language.
 */
using CatQuest;
using Gardaro.Framework.FileSystem;
using Gardaro.Framework.Serialization;
using UnityEngine;
using Xunit;

public class SplashTests : Play {
	bool Loaded(string scene) => log.ToString().Contains($"scene {scene} loaded");
	static void Save(string language) => new StandaloneFileSystem(new CQ2Serializer()).Save(Constants.Paths.SavedSettings, new SavedSettings { language = language });

	[Fact]
	public void Clip() {
		// Split on spaces and x, each four tokens are width, height and the two halves of the
		// expected name. Pairs sit on either side of a limit, so 2100x1000 expects 19.5x9 while
		// 2099x1000 expects 16x9_1920.
		var cases = "2100x1000 19.5x9 2099x1000 16x9_1920 1700x1000 16x9_1920 1699x1000 16x10_1440 1600x1000 16x10_1440 1599x1000 4.3x3 1400x1000 4.3x3 1399x1000 4x3 1300x1000 4x3 1299x1000 16x9_1920 2208x1242 16x9_2560 3840x2160 16x9_4096 5120x2880 16x9_5120 2304x1440 16x10_2880".Split(' ', 'x');
		for (int i = 0; i < cases.Length; i += 4) {
			Screen.width = int.Parse(cases[i]); Screen.height = int.Parse(cases[i + 1]);
			Host.Boot("AppleArcadeSplash");
			// Removing _Landscape lets one expected name match either variant.
			Assert.EndsWith($"/{cases[i + 2]}x{cases[i + 3]}.mp4", Get<UnityEngine.Video.VideoPlayer>("Video").url.Replace("_Landscape", ""));
		}
	}

	[Fact]
	public void EndOrKeyWithSaveLoadsBootstrap() {
		Host.Boot("AppleArcadeSplash");
		// With no save, Space does not skip: Bootstrap loads only between 4.5 and 5.1 s, around
		// the end of the stub's 5 s clip.
		Run("key Space", "wait 4.5");
		Assert.False(Loaded("Bootstrap"));
		Run("wait 0.6");
		Assert.True(Loaded("Bootstrap"));
		Save("en");
		// Clearing the log keeps the earlier load from satisfying the next check.
		log.GetStringBuilder().Clear();
		Host.Boot("AppleArcadeSplash");
		Run("key Space", "wait 0.6");
		Assert.True(Loaded("Bootstrap"));
	}

	[Fact]
	public void StudioSplashThenBootstrap() {
		Host.Boot("GardaroSplash");
		Run("wait 2");
		Assert.False(Loaded("Bootstrap"));
		Run("wait 0.2");
		Assert.True(Loaded("Bootstrap"));
	}

	[Theory]
	[InlineData("LinuxPlayer", null, "LanguageSelect")]
	[InlineData("tvOS", "", "LanguageSelect")]
	[InlineData("IPhonePlayer", "en", "Title")]
	[InlineData("LinuxPlayer", "en", "Prologue")]
	public void BootSplashNextScene(string platform, string language, string scene) {
		Application.platform = System.Enum.Parse<RuntimePlatform>(platform);
		if (language != null) Save(language);
		Host.Boot("Bootstrap");
		Run("wait 1");
		Assert.True(Engine.Find("BootstrapObject").activeSelf && !Loaded(scene));
		Run("wait 2");
		Assert.True(Loaded(scene));
	}

	[Fact]
	public void OneSceneCommand() {
		Host.Boot("Bootstrap");
		Send("SplashScene", "LoadSceneData");
		Send("SplashScene", "LoadSceneData");
		Assert.Single(Contexts.sharedInstance.framework.GetEntities(new(typeof(SceneCommandComponent))));
	}

	[Fact]
	public void CubicBezierEase() {
		var ease = DOTweenExtensions.CubicBezier(0.25f, 0.1f, 0.25f, 1);
		Assert.Equal((0, 1), (ease(0, 2, 0, 0), ease(2, 2, 0, 0)));
		// Time 1 of duration 2 is halfway along the curve, which gives about 0.8024 to three
		// places.
		Assert.Equal(0.8024, ease(1, 2, 0, 0), 3);
	}
}
