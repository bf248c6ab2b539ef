/*
 * Marks components for the Audio context by passing that name to ContextAttribute.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

public sealed class AudioAttribute : ContextAttribute
{
    public AudioAttribute() : base("Audio")
    {
    }
}
