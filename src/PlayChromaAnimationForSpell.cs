/*
 * A reactive system that plays a spell's keyboard Chroma animation once, when a combat entity
 * gains Spell, Source and SpellData. Only spells marked as player spells whose source is
 * player-controlled and not AI pass the filter.
 */
using System.Collections.Generic;
using UnityEngine;
using Entitas;


public class PlayChromaAnimationForSpell : ReactiveSystem<CombatEntity>
{
    AudioContext audio;
    
    public PlayChromaAnimationForSpell(Contexts contexts) : base(contexts.combat)
    {
        audio = contexts.audio;
    }

    protected override void Execute(List<CombatEntity> entities)
    {
        // Exit if no chroma support outputs 
        if (!RazerChromaManager.enableRazerChroma)
        {
            return;
        }

        foreach (var e in entities)
        {
            try
            {
                // The file name is the spell name plus _Keyboard.chroma; e.g. a spell named
                // Flamepurr plays Flamepurr_Keyboard.chroma.
                ChromaSDK.UnityNativeChromaSDK.PlayAnimationName($"{e.spellData.data.spellName}_Keyboard.chroma", false);
            }
            catch (System.Exception ex)
            {
                Debug.LogWarningFormat("PlayChromaAnimationForSpell encountered error {0}", ex);
            }
        }
    }

    protected override bool Filter(CombatEntity entity)
    {
		return entity.isSpell && entity.hasSource && entity.source.value.isPlayerControlled && !entity.source.value.isAIPlayer && entity.hasSpellData && entity.spellData.data.isPlayerSpell;
    }

    protected override ICollector<CombatEntity> GetTrigger(IContext<CombatEntity> context)
    {
        return context.CreateCollector(CombatMatcher.AllOf(
            CombatMatcher.Spell,
            CombatMatcher.Source,
			CombatMatcher.SpellData));
    }
}
