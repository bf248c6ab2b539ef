/*
 * Builds the Language scene: a SetLanguage component given "English" and three TMP font assets
 * loaded from Resources, plus a title text with the term Menu/LANGUAGE that starts in the Chela
 * font.
 */
using I2.Loc;
using TMPro;
using UnityEngine;

public static partial class Scenes {
	/// <summary>SetLanguage (three fonts, default English) and a text whose Localize SwapLocalize swaps.</summary>
	static void Language() {
		// The same Chela asset is given to SetLanguage and used as the title's starting font.
		var chela = Resources.Load<TMP_FontAsset>("ChelaOne-Regular SDF");
		Make<SetLanguage>("SetLanguage").Set("language", "English").Set("chelaFontAsset", chela)
			.Set("germaniaFontAsset", Resources.Load<TMP_FontAsset>("GermaniaOne-Regular SDF")).Set("constantineFontAsset", Resources.Load<TMP_FontAsset>("Constantine SDF"));
		var text = Make("Title", null, typeof(Localize), typeof(TextMeshProUGUI), typeof(SwapLocalize));
		text.GetComponent<Localize>().Term = "Menu/LANGUAGE";
		text.GetComponent<TextMeshProUGUI>().font = chela;
	}
}
