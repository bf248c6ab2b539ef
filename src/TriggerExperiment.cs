/*
 * Logs the enabled flag in OnEnable and OnDisable, and writes a line on each 2D trigger enter and
 * exit.
 */
using UnityEngine;


public class TriggerExperiment : MonoBehaviour
{
	void OnEnable()
	{
		Debug.Log(enabled);
	}

	void OnDisable()
	{
		Debug.Log(enabled);
	}

	void OnTriggerEnter2D(Collider2D collision)
	{
		Debug.Log("enter");
	}

	void OnTriggerExit2D(Collider2D collision)
	{
		Debug.Log("exit");
	}
}
