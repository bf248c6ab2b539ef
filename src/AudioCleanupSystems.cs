/*
 * Feature grouping audio cleanup; its constructor adds one system, built from the shared Contexts.
 */
using Entitas;

public sealed class AudioCleanupSystems : Feature {

    public AudioCleanupSystems(Contexts contexts) {
        Add(new DestroyDestroyedAudioSystem(contexts));
    }
}
