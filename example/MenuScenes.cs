/*
 * Builds the DemoEnd and Menu scenes. DemoEnd gives its controller the BGM and a menu with one
 * item. Menu adds a back button and a text with a hint into the SubView built by the bench scenes,
 * and Hint makes each button hint with the term Hint/B.
 */
using CatQuest.Data;
using TMPro;
using UnityEngine;

public static partial class Scenes {
	/// <summary>DemoEndScene: its BGM and a one-item menu.</summary>
	static void DemoEnd() {
		var menu = Make<DemoEndSceneMenu>("Menu");
		// The single item is a child of the menu and carries the term Menu/TITLE.
		menu.Set("items", new[] { Make("ReturnToTitle", menu.transform, typeof(TextMeshProUGUI), typeof(TextMenuItem)).GetComponent<TextMenuItem>().Set("term", "Menu/TITLE") });
		Make<DemoEndScene>("DemoEndScene").Set("bgm", Resources.Load<SoundData>("DemoEndBGM")).Set("menu", menu);
	}

	/// <summary>A sub-view: a back button (item, own control, hint), a hint with text.</summary>
	static void Menu() {
		SubView();
		// SubView returns nothing, so the view it made is found again by name.
		var view = Engine.Find("SubView").transform;
		var back = Make("BackButton", view, typeof(RectTransform), typeof(TextMeshProUGUI), typeof(TextMenuItem), typeof(BackButton));
		back.GetComponent<BackButton>().Set("menuItem", back.GetComponent<TextMenuItem>().Set("term", "Menu/BACK")).Set("controlRectTransform", back.transform).Set("buttonHint", Hint("BackHint", back.transform));
		var text = Make<TextMeshProUGUI>("HintWithText", view);
		text.gameObject.AddComponent<ButtonHintWithText>().Set("textMesh", text).Set("buttonHint", Hint("Hint", text.transform));
	}

	static ButtonHint Hint(string name, Transform parent) => Make(name, parent, typeof(TextMeshProUGUI), typeof(ButtonHint)).GetComponent<ButtonHint>().Set("term", "Hint/B");
}
