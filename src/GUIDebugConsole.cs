/*
 * A debug console: Log appends each line and a newline to the output text and also writes it to
 * the Unity log, while text submitted in the input field is passed on through OnInputFieldSubmit.
 */
using Sigtrap.Relays;
using TMPro;
using UnityEngine;

public class GUIDebugConsole : MonoBehaviour {
	[SerializeField] TMP_Text output;
	[SerializeField] TMP_InputField inputField;
	public Relay<string> OnInputFieldSubmit = new();
	/// <summary>
	/// inputField must be assigned before Awake runs.
	/// </summary>
	void Awake() => inputField.onSubmit.AddListener(OnInputFieldSubmit.Dispatch);
	public void ClearOutput() => output.text = "";
	public void Log(object line) { output.text += line + "\n"; Debug.Log(line); }
	public void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
}
