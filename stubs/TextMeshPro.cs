// Stand-in for TextMesh Pro: texts, font assets and the input field.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace TMPro {
	public class TMP_Text : UnityEngine.UI.Graphic { public string text; }
	public class TextMeshProUGUI : TMP_Text { }
	public class TMP_FontAsset : ScriptableObject { public List<TMP_FontAsset> fallbackFontAssetTable = new(); }

	public class TMP_InputField : UnityEngine.EventSystems.UIBehaviour {
		public class SubmitEvent : UnityEvent<string> { }
		public string text;
		public SubmitEvent onSubmit = new SubmitEvent();
	}
}
