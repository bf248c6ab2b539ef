/*
 * Sets the startup language, taken from saved settings when present and from the inspector field
 * otherwise. It then sets the fallback font of three TMP font assets to a font chosen by the
 * current language. The fonts are set again on every language change event.
 */
using UnityEngine;
using I2.Loc;
using TMPro;
using System.Collections.Generic;

public class SetLanguage : MonoBehaviour
{
	public string language;

	[SerializeField]
	TMP_FontAsset chelaFontAsset;

	[SerializeField]
	TMP_FontAsset germaniaFontAsset;

	[SerializeField]
	TMP_FontAsset constantineFontAsset;

	/// <summary>
	/// Each one-slot list is reused: slot 0 is overwritten on every update, and the same list is
	/// assigned as the fallback table.
	/// </summary>
	List<TMP_FontAsset> chelaFallback = new List<TMP_FontAsset>() { null };
	List<TMP_FontAsset> germaniaFallback = new List<TMP_FontAsset>() { null };
	List<TMP_FontAsset> constantineFallback = new List<TMP_FontAsset>() { null };

	List<string> AvailableLanguages()
	{
		if (LocalizationManager.Sources.Count == 0)
		{
			LocalizationManager.UpdateSources();
		}

		return LocalizationManager.GetAllLanguages(true);
	}

	void Start()
	{
		LocalizationHelper.OnLanguageChanged += LocalizationHelper_OnLanguageChanged;

		if (Contexts.sharedInstance.framework.hasSavedSettings)
		{
			LocalizationHelper.SetLanguage(Contexts.sharedInstance.framework.savedSettings.value.language);
		}
		else
		{
			LocalizationHelper.SetLanguage(language);
		}

		UpdateFontAssets();
	}

	void OnDestroy()
	{
		LocalizationHelper.OnLanguageChanged -= LocalizationHelper_OnLanguageChanged;
	}

	void ApplyFallbackFontAsset(string term, TMP_FontAsset asset, List<TMP_FontAsset> fallback)
	{
		// Two steps: the term translates to a font name, and that name is resolved to a
		// TMP_FontAsset by translated-object lookup.
		string fontName = LocalizationManager.GetTermTranslation(term);
		fallback[0] = LocalizationManager.GetTranslatedObject<TMP_FontAsset>(fontName);
		asset.fallbackFontAssetTable = fallback;
	}

	void LocalizationHelper_OnLanguageChanged(string obj)
	{
		UpdateFontAssets();
	}

	void UpdateFontAssets()
	{
		ApplyFallbackFontAsset("Asset/ChelaOne-Regular SDF", chelaFontAsset, chelaFallback);
		ApplyFallbackFontAsset("Asset/GermaniaOne-Regular SDF", germaniaFontAsset, germaniaFallback);
		ApplyFallbackFontAsset("Asset/Constantine SDF", constantineFontAsset, constantineFallback);
	}
}
