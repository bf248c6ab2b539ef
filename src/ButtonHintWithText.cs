/*
 * Shows or hides a text label and its button hint together, so the two always toggle as a pair.
 */
using UnityEngine;
using TMPro;


public class ButtonHintWithText : MonoBehaviour
{
	#region Scene references

	[SerializeField] private TextMeshProUGUI textMesh;
	[SerializeField] private ButtonHint buttonHint;

	#endregion


	#region Interface

	public void Show()
	{
		textMesh.enabled = true;
		buttonHint.Show();
	}

	public void Hide()
	{
		textMesh.enabled = false;
		buttonHint.Hide();
	}

	#endregion
}
