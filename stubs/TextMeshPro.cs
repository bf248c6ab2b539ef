// Stand-in for TextMesh Pro: texts, font assets and the input field.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace TMPro {
	public class TMP_Text : UnityEngine.UI.Graphic { public string text; public TMP_FontAsset font; }
	public class TextMeshProUGUI : TMP_Text { }
	public class TMP_FontAsset : ScriptableObject {
		public List<TMP_FontAsset> fallbackFontAssetTable = new();
		public override string ToString() => $"{name} (fallback {fallbackFontAssetTable.FirstOrDefault()?.name})";
	}

	public class TMP_InputField : UnityEngine.EventSystems.UIBehaviour {
		public class SubmitEvent : UnityEvent<string> { }
		/// <summary>
		/// A plain field; the real text property fires onValueChanged when set.
		/// </summary>
		public string text;
		public SubmitEvent onSubmit = new SubmitEvent();
	}
}
