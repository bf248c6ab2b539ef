using UnityEngine;
using TMPro;
using Gardaro.Localization;
using I2.Loc;


public class SwapLocalize : MonoBehaviour
{
	/// <summary>
	/// On Awake we grab the term of the Localize if it exists and then remove the Localize
	/// asset from the object. Localize uses a string pattern search to find the correct text
	/// when toggling languages, but we might not always have a "text term" as we are using
	/// all sorts of combinations of ShortName tags to create descriptive Text.
	/// so we fall back to Re-translating the TMP text.
	/// </summary>
	void Awake()
	{
		// The term is read before the Localize is destroyed; without one, the text itself is the term.
		var localize = GetComponent<Localize>();
		var text = GetComponent<TMP_Text>();
		var term = localize != null ? localize.Term : text.text;
		Destroy(localize);
		
		text.Translate(term);
	}
}
