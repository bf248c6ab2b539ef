/*
 * Checks the language chosen at boot, the fallback font that follows it, and that SwapLocalize
 * leaves translated text with no Localize component.
 */
using CatQuest;
using Gardaro.Framework.FileSystem;
using Gardaro.Framework.Serialization;
using I2.Loc;
using TMPro;
using Xunit;

public class LanguageTests : Play {
	static TextMeshProUGUI Title => Get<TextMeshProUGUI>("Title");
	/// <summary>
	/// Name of the title font's first fallback, which changes with the language.
	/// </summary>
	static string Fallback => Title.font.fallbackFontAssetTable[0].name;

	[Fact]
	public void DefaultWithoutSavedSettingsAndFontsFollowChanges() {
		Host.Boot("Language");
		Assert.Equal(("English", "Noto SDF"), (LocalizationManager.CurrentLanguage, Fallback));
		LocalizationHelper.SetLanguage("Japanese");
		Assert.Equal("NotoJP SDF", Fallback);
	}

	[Fact]
	public void SavedLanguageWins() {
		// Written before Boot into this test's fresh persistent data folder, so the boot reads it.
		new StandaloneFileSystem(new CQ2Serializer()).Save(Constants.Paths.SavedSettings, new SavedSettings { language = "Japanese" });
		Host.Boot("Language");
		Assert.Equal(("Japanese", "NotoJP SDF", "日本語"), (LocalizationManager.CurrentLanguage, Fallback, Title.text));
	}

	[Fact]
	public void SwapLocalizeTranslatesTermAndRemovesLocalize() {
		Host.Boot("Language");
		Assert.Equal((null, "English"), (Get<Localize>("Title"), Title.text));
	}
}
