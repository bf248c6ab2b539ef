/*
 * Builds the three splash scenes, each made of a screen component wired to a camera, images or
 * video. Img puts each image under its own new Canvas.
 */
using CatQuest.Data;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public static partial class Scenes {
	static Image Img(string name) => Make<Image>(name, Make<Canvas>("Canvas").transform);

	static void AppleArcadeSplash() => Make<AppleArcadeSplashScreen>("AppleArcadeSplashScreen").Set("camera", Make<Camera>("Camera"))
		.Set("videoPlayer", Make<VideoPlayer>("Video")).Set("blackImage", Img("Black").Set("color", Color.black));

	static void GardaroSplash() => Make<GardaroSplashScreen>("GardaroSplashScreen").Set("camera", Make<Camera>("Camera")).Set("splashImage", Img("Splash"));

	static void Bootstrap() {
		// Each call creates a new SceneData that holds only the given scene name.
		SceneData Scene(string name) => ScriptableObject.CreateInstance<SceneData>().Set("sceneName", name);
		// The bootstrap object arrives inactive, with Prologue and LanguageSelect as its two
		// target scenes and an empty transition asset.
		Make<SplashScene>("SplashScene").Set("bootstrapGameObject", BootstrapObject()).Set("sceneData", Scene("Prologue")).Set("languageSelectSceneData", Scene("LanguageSelect"))
			.Set("transitionData", ScriptableObject.CreateInstance<CameraTransitionData>()).Set("splashImage", Img("Splash"));
	}
}
