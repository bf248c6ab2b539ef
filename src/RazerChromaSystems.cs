/*
 * Runs the Chroma systems in this order: spell animations, idle animation, queued animation
 * entities, then audio cleanup.
 */
using Entitas;


public class RazerChromaSystems : Feature
{
	public RazerChromaSystems(Contexts contexts) 
	{
		Add(new PlayChromaAnimationForSpell(contexts));
		Add(new PlayChromaIdleAnimation(contexts));

		Add(new PlayChromaAnimationSystem(contexts));
		Add(new AudioCleanupSystems(contexts));
	}
}
