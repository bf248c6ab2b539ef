// Stand-in for I2 Localization: language sources read from Resources, term translations and translated assets.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace I2.Loc {
	public class Localize : MonoBehaviour { public string Term; }
	/// <summary>Its languages, and per term a row: the term, then its translation in each language.</summary>
	public class LanguageSourceData : ScriptableObject { public List<string> languages; public List<string[]> terms; }

	public static class LocalizationManager {
		static string current;
		public static List<LanguageSourceData> Sources = new();
		public static string CurrentLanguage { get => current ?? GetAllLanguages()[0]; set { if (GetAllLanguages().Contains(value)) current = value; } }
		public static void UpdateSources() => Sources = new() { Resources.Load<LanguageSourceData>("I2Languages") };
		public static List<string> GetAllLanguages(bool skipDisabled = true) {
			if (Sources.Count == 0) UpdateSources();
			return Sources.SelectMany(s => s.languages).ToList();
		}
		public static string GetTermTranslation(string term) {
			var language = CurrentLanguage;
			return Sources.Select(s => s.terms.Find(r => r[0] == term)?[s.languages.IndexOf(language) + 1]).FirstOrDefault(t => t != null);
		}
		public static T GetTranslatedObject<T>(string name) where T : Object => Resources.Load<T>(name);
	}
}
