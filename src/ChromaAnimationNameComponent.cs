/*
 * Audio-context components naming a Chroma animation to play; the idle name is unique.
 */
using UnityEngine;
using Entitas;
using Entitas.CodeGeneration.Attributes;


[Audio]
public class ChromaAnimationNameComponent : IComponent
{
	public string value;
}


[Unique, Audio]
public class ChromaIdleAnimationNameComponent : IComponent
{
	public string value;
}
