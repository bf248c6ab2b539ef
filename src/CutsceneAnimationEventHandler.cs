/*
 * Turns the cutscene's animation events into C# events, raising each only when it has a
 * subscriber, since invoking a null event would throw.
 */
using System;
using UnityEngine;


public class CutsceneAnimationEventHandler : BaseAnimationEventHandler
{
	#region Instance data

	public event Action OnCutsceneEnd;
	public event Action OnStopBGM;

	#endregion


	#region Event handlers

	void AnimationEvent_OnCutsceneEnd()
	{		
		if (OnCutsceneEnd != null) { OnCutsceneEnd(); }
	}

	void AnimationEvent_StopBGM()
	{
		if (OnStopBGM != null) { OnStopBGM(); }
	}

	#endregion
}
