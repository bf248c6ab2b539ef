/*
 * LocalizationHelper wraps the I2 LocalizationManager: Translate falls back to the term itself,
 * and SetLanguage raises OnLanguageChanged only when the current language differs afterwards.
 * TextLocalization remembers each text's term so that every language change translates the text
 * again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using I2.Loc;
using TMPro;

/// <summary>Translations in the current language, and its changes.</summary>
public static class LocalizationHelper {
	public static event Action<string> OnLanguageChanged;
	public static string Translate(string term) => LocalizationManager.GetTermTranslation(term) ?? term;
	public static void SetLanguage(string language) {
		var was = LocalizationManager.CurrentLanguage;
		LocalizationManager.CurrentLanguage = language;
		// The comparison uses the value read back after the assignment, not the requested
		// language.
		if (LocalizationManager.CurrentLanguage != was) OnLanguageChanged?.Invoke(LocalizationManager.CurrentLanguage);
	}
}

namespace Gardaro.Localization {
	public static class TextLocalization {
		static readonly Dictionary<TMP_Text, string> terms = new();
		// Re-translates on language changes; drops destroyed texts.
		static TextLocalization() => LocalizationHelper.OnLanguageChanged += _ => {
			foreach (var (text, term) in terms.ToArray()) if (text) text.text = LocalizationHelper.Translate(term); else terms.Remove(text);
		};
		/// <summary>
		/// The term is stored before translating, so a second call on the same text replaces its
		/// term.
		/// </summary>
		public static void Translate(this TMP_Text text, string term) => text.text = LocalizationHelper.Translate(terms[text] = term);
	}
}
