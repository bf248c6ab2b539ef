/*
 * Checks which Chroma animations the audio context plays for spells and for direct requests. It
 * reads them from the captured log lines that start with "chroma: ".
 */
using System;
using System.Linq;
using CatQuest.Data;
using UnityEngine;
using Xunit;

public class ChromaTests : Play {
	string[] Played => log.ToString().Split('\n', StringSplitOptions.TrimEntries).Where(l => l.StartsWith("chroma: ")).ToArray();

	static AudioContext Boot(RuntimePlatform platform = RuntimePlatform.WindowsPlayer) {
		// The platform is set before booting because it decides whether the SDK is present;
		// OSXPlayer gives the no-SDK case below.
		Application.platform = platform;
		Host.Boot("Bootstrap");
		Run("wait 1");
		var audio = Contexts.sharedInstance.audio;
		audio.SetUnique(new ChromaIdleAnimationNameComponent { value = "Idle" });
		return audio;
	}

	/// <summary>
	/// Spells come from a player-controlled caster, and ai and playerSpell make the two cases that
	/// must play nothing.
	/// </summary>
	static void Cast(string spell, bool ai = false, bool playerSpell = true) {
		var combat = Contexts.sharedInstance.combat;
		var caster = combat.CreateEntity();
		caster.isPlayerControlled = true;
		caster.isAIPlayer = ai;
		var e = combat.CreateEntity();
		e.isSpell = true;
		e.AddSource(caster);
		e.AddSpellData(new SpellData { spellName = spell, isPlayerSpell = playerSpell });
	}

	[Fact]
	public void PlayerSpellPlaysItsEffectThenTheIdleLoopsUnrestarted() {
		Boot();
		Cast("Flamepurr");
		Run("wait 0.9");
		Assert.Equal(new[] { "chroma: play Flamepurr_Keyboard.chroma" }, Played);
		Run("wait 2");
		Cast("Freezepaw");
		Run("wait 2");
		// Idle loop appears only once across both casts, so the second effect does not restart it.
		Assert.Equal(new[] { "chroma: play Flamepurr_Keyboard.chroma", "chroma: play Idle loop", "chroma: play Freezepaw_Keyboard.chroma" }, Played);
	}

	[Fact]
	public void SpellsOfAnAIPlayerOrNotPlayerSpellsPlayNothing() {
		Boot();
		Cast("Flamepurr", ai: true);
		Cast("Freezepaw", playerSpell: false);
		Run("wait 0.02");
		Assert.Equal(new[] { "chroma: play Idle loop" }, Played);
	}

	[Fact]
	public void RequestPlaysOnceAndIsGoneAfterTheFrame() {
		var audio = Boot();
		audio.CreatePlayChromaAnimationEntity("Hit", false);
		Run("wait 0.02");
		// The request entity is gone after one frame, yet Hit is logged exactly once, even a
		// second later.
		Assert.Empty(audio.GetEntities(AudioMatcher.ChromaAnimationName));
		Run("wait 1");
		Assert.Single(Played, "chroma: play Hit");
	}

	[Fact]
	public void WithoutTheSDKRequestsAreDroppedAndNothingPlays() {
		var audio = Boot(RuntimePlatform.OSXPlayer);
		audio.CreatePlayChromaAnimationEntity("Hit", true);
		Cast("Flamepurr");
		Run("wait 0.02");
		Assert.Empty(audio.GetEntities(AudioMatcher.ChromaAnimationName));
		Assert.Empty(Played);
	}
}
