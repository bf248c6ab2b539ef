/*
 * Restarts the looping idle Chroma animation when none of the listed spell keyboard animations is
 * playing and the idle one has stopped, so the idle loop waits for spell effects to end.
 */
using System;
using UnityEngine;
using Entitas;
using ChromaSDK;


public class PlayChromaIdleAnimation : IExecuteSystem
{
	AudioContext audio;

	private string[] spellEffectAnimationNames = 
    { 
		"Flamepurr_Keyboard.chroma",
		"Freezepaw_Keyboard.chroma",
		"Astropaw_Keyboard.chroma",
		"Furry Shield_Keyboard.chroma",
		"Purrserk_Keyboard.chroma",
		"Lightnyan_Keyboard.chroma",
		"Cattrap_Keyboard.chroma",
        "Healpaw_Keyboard.chroma",
        "ForceWoofer_Keyboard.chroma",
        "Gravi-ruff_Keyboard.chroma",
        "Manapaw_Keyboard.chroma",
        "Celestail_Keyboard.chroma"

	};

    /// <summary>
    /// True for an animation that is not playing, so TrueForAll holds only when every listed spell
    /// animation is idle.
    /// </summary>
    private Predicate<string> predicate = (animation) => !UnityNativeChromaSDK.IsPlaying(animation);

    public PlayChromaIdleAnimation(Contexts contexts)
	{
		audio = contexts.audio; 
	}

	public void Execute()
	{
        if (!RazerChromaManager.enableRazerChroma)
        {
            return;
        }

        if (Array.TrueForAll(spellEffectAnimationNames, predicate)) 
        {
			// Nothing plays until an idle animation name has been set on the audio context.
			if (audio.hasChromaIdleAnimationName)
			{
				if (!UnityNativeChromaSDK.IsPlaying(audio.chromaIdleAnimationName.value))
				{
					UnityNativeChromaSDK.PlayComposite(audio.chromaIdleAnimationName.value, true);
				}
			}
        }
	}
}
