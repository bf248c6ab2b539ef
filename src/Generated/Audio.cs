/*
 * Accessors for the audio context. The idle Chroma animation name is a unique of the context, the
 * animation name is a component on an entity, and Loop and Destroyed are flags.
 * DestroyDestroyedAudioSystem destroys every entity flagged Destroyed during Cleanup.
 */
using Entitas;

public partial class AudioContext : Context<AudioEntity> {
	public ChromaIdleAnimationNameComponent chromaIdleAnimationName => Unique<ChromaIdleAnimationNameComponent>();
	/// <summary>
	/// True when the unique lookup returns a component.
	/// </summary>
	public bool hasChromaIdleAnimationName => chromaIdleAnimationName != null;
}

public partial class AudioEntity : Entity {
	public ChromaAnimationNameComponent chromaAnimationName => Get<ChromaAnimationNameComponent>();
	public void AddChromaAnimationName(string newValue) => Add(new ChromaAnimationNameComponent { value = newValue });
	/// <summary>
	/// Reads go through Has and writes go through Flag, so the flag is the presence of the
	/// component.
	/// </summary>
	public bool isLoop { get => Has<LoopComponent>(); set => Flag<LoopComponent>(value); }
	public bool isDestroyed { get => Has<DestroyedComponent>(); set => Flag<DestroyedComponent>(value); }
}

public partial class AudioMatcher : Matcher<AudioEntity> {
	public static Matcher<AudioEntity> ChromaAnimationName => new(typeof(ChromaAnimationNameComponent));
	public static Matcher<AudioEntity> Destroyed => new(typeof(DestroyedComponent));
}

public sealed class DestroyDestroyedAudioSystem(Contexts contexts) : ICleanupSystem {
	IGroup<AudioEntity> group = contexts.audio.GetGroup(AudioMatcher.Destroyed);
	/// <summary>
	/// This runs in the cleanup pass, after the frame's Execute.
	/// </summary>
	public void Cleanup() { foreach (var e in group) e.Destroy(); }
}
