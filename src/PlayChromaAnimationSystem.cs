/*
 * Plays each queued Chroma animation request as a composite and then marks its entity destroyed,
 * so each request plays once. When Chroma is disabled, the requests are destroyed without playing.
 */
using Entitas;
using UnityEngine;


public class PlayChromaAnimationSystem : IExecuteSystem
{
	IGroup<AudioEntity> entities;

	public PlayChromaAnimationSystem(Contexts contexts)
	{
		entities = contexts.audio.GetGroup(
			AudioMatcher.AllOf(
				AudioMatcher.ChromaAnimationName));
	}

	public void Execute()
	{
        if (!RazerChromaManager.enableRazerChroma)
        {
            foreach(var e in entities)
            {
                e.isDestroyed = true;
            }
            
            return;
        }

		foreach (var e in entities)
		{
		    try
		    {
		        if (!ChromaSDK.UnityNativeChromaSDK.PluginIsInitialized() || !ChromaSDK.UnityNativeChromaSDK.IsPlatformSupported())
		        {
		            // Initialization error
		            return;
		        }

                ChromaSDK.UnityNativeChromaSDK.PlayComposite(e.chromaAnimationName.value, e.isLoop);
		    }
		    catch (System.Exception ex)
		    {
		        Debug.LogWarningFormat("PlayChromaAnimationSystem encountered error {0}", ex);
		    }
		    
			e.isDestroyed = true;
		}
	}
}
