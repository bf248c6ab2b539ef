/*
 * Builds world bench scenes: a camera that follows a hero with an overlay for the minimap test, a
 * world grid test with one element near and one far from the player, and a message trigger with
 * two linked entities.
 */
using Com.LuisPedroFonseca.ProCamera2D;
using Entitas.Unity;
using UnityEngine;
using UnityStandardAssets.ImageEffects;

public static partial class Scenes {
	static void Minimap() {
		var cam = Make("Camera", null, typeof(Camera), typeof(ProCamera2D), typeof(ScreenOverlay));
		cam.GetComponent<ProCamera2D>().targets = new[] { Make("Hero").transform };
		var test = Make<MinimapTest>("MinimapTest");
		test.waterMobile = Make("WaterMobile");
		test.screenOverlay = cam.GetComponent<ScreenOverlay>();
	}

	static void WorldGrid() {
		var test = Make<WorldGridTest>("WorldGridTest");
		test.preset = Resources.Load<CatQuest.Data.WorldGridPreset>("WorldGridPreset");
		test.playerTransform = Make("Player").transform;
		test.elements = new() { Make<WorldGridTestElement>("Near"), Make<WorldGridTestElement>("Far") };
		// Near stays at the origin, while Far moves to x = 20, so the two sit at different
		// distances from the player at the origin.
		test.elements[1].transform.position = new Vector3(20, 0);
	}

	static void MessageTrigger() {
		Make("Trigger", Make<MessageTriggerController>("MessageTrigger").transform, typeof(Collider2D), typeof(Interactable), typeof(PlayMakerFSM));
		// Each collider links to a new game entity, so Interactable can find a GameEntity through
		// EntityLink when the collider enters its trigger.
		foreach (var n in new[] { "Player", "Ally" })
			Make(n, null, typeof(Collider2D), typeof(EntityLink)).GetComponent<EntityLink>().Link(Contexts.sharedInstance.game.CreateEntity());
	}
}
