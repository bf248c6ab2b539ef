/*
 * Queues a Chroma animation request as an audio entity, which PlayChromaAnimationSystem plays and
 * then destroys.
 */
using UnityEngine;


public static class RazerChromaAudioExtensions
{
	public static AudioEntity CreatePlayChromaAnimationEntity(this AudioContext context, string animationName, bool loop)
	{
		var entity = context.CreateEntity();
		entity.AddChromaAnimationName(animationName);
		entity.isLoop = loop;

		return entity;
	}
}
