/*
 * Fades the splash image in, activates the bootstrap object while the image is fully shown, fades
 * it out, then issues one scene-change command. The target is language selection when there are no
 * saved settings or no language set, the title scene on Apple platforms with saved settings, and
 * the configured scene otherwise.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Rewired;
using DG.Tweening;
using CatQuest;
using CatQuest.Data;
using System.Diagnostics;
using System.Collections;


public class SplashScene : MonoBehaviour
{
    #region Scene references

	[SerializeField] GameObject bootstrapGameObject;
    [SerializeField] SceneData sceneData;
    [SerializeField] CameraTransitionData transitionData;
    [SerializeField] SceneData languageSelectSceneData;
	[SerializeField] Image splashImage;

    #endregion

    #region Instance data

    /// <summary>
    /// Set on the first LoadSceneData call, so any later call issues no second scene command.
    /// </summary>
    bool isLoading;
    Stopwatch _stopwatch = new Stopwatch();

    #endregion

    public void LoadSceneData()
    {
        if (!this.isLoading)
        {
            this.isLoading = true;

        var frameworkContext = Contexts.sharedInstance.framework;
        // A missing saved-settings component, or a null or empty language, goes to language
        // selection before the prologue check is made.
        if (!frameworkContext.hasSavedSettings || String.IsNullOrEmpty(frameworkContext.savedSettings.value.language))
        {
            // Go to language selection screen
            Contexts.sharedInstance.framework.CreateSceneCommand(SceneCommand.Change, this.languageSelectSceneData, this.transitionData);
        }
        else
        {
            if (ShouldSkipPrologue())
            {
                this.GoToTitle();
            }
            else
            {
                Contexts.sharedInstance.framework.CreateSceneCommand(SceneCommand.Change, this.sceneData, this.transitionData);
            }
        }
        }
    }

	void Awake()
	{
		splashImage.SetAlpha(0);
	}
	
	IEnumerator Splash()
	{
	    // Best recommended 60fps for each frame, whatever 
		float resolution = 0.02f;
        float duration = 1.5f;

		yield return null;

		// Fade in 
		float alpha = 0;
		while (alpha <= 1)
		{
			_stopwatch.Start();
			splashImage.SetAlpha(alpha);
			_stopwatch.Stop();

			// slyly waiting
			float waitTime = Mathf.Max(0, Mathf.Min(resolution - _stopwatch.ElapsedMilliseconds, resolution));
			yield return new WaitForSecondsRealtime(waitTime);

			alpha += resolution;
		}

		// detect jank lag, jank seconds is exact time we want the game to wait to avoid. Total times must be 1.5f 
		_stopwatch.Start();
		bootstrapGameObject.SetActive(true);
		_stopwatch.Stop();
		float jankLag = Mathf.Max(0, Mathf.Min(duration - _stopwatch.ElapsedMilliseconds, duration));
		yield return new WaitForSecondsRealtime(jankLag);

		// Fade out 
		alpha = 1;
		while (alpha >= 0)
		{
			_stopwatch.Start();
			splashImage.SetAlpha(alpha);
			_stopwatch.Stop();

			// slyly waiting
			float waitTime = Mathf.Max(0, Mathf.Min(resolution - _stopwatch.ElapsedMilliseconds, resolution));
			yield return new WaitForSecondsRealtime(waitTime);
			
			alpha -= resolution;
		}

		// on switch scenes 
		OnSplashImageFadedOut();
	}
	
#region Event handlers

	void Start()
	{
		splashImage.DOFade(1, 0.50f).SetEase(DOTweenExtensions.CubicBezier(0, 0, 0.6f, 1))
		.OnComplete(() => // 1.5f cannot able to wait by jank lags :v , make it very fast 
		{
			_stopwatch.Start();
			bootstrapGameObject.SetActive(true);
			_stopwatch.Stop();

			// The hold before fading out is 1.5 s minus the seconds activation took, kept within 0
			// to 1.5; e.g. 0.4 s of activation leaves a 1.1 s hold, and 2 s leaves none.
			float jankLag = Mathf.Max(0, Mathf.Min(1.50f - (float) _stopwatch.Elapsed.TotalSeconds, 1.50f));
			// Fades out over 0.5 s after that hold, then chooses and loads the next scene.
			splashImage.DOFade(0, 0.50f).SetDelay(jankLag).SetEase(DOTweenExtensions.CubicBezier(0, 0, 1, 1))
		   .OnComplete(this.OnSplashImageFadedOut);
		});
	}
	
	void OnSplashImageFadedOut()
	{
		this.LoadSceneData();
	}
	
#endregion

    #region Private methods

    bool ShouldSkipPrologue()
    {
        // Skipping happens only on iOS, tvOS or macOS and only once a saved-settings file exists;
        // otherwise LoadSceneData uses sceneData.
        Platform platform = Contexts.sharedInstance.config.platform.value;
        bool checkPlatform = platform == Platform.iOS || platform == Platform.tvOS || platform == Platform.MacOS;
        bool hasSaveData = Contexts.sharedInstance.framework.fileSystemService.value.Exists(Constants.Paths.SavedSettings);

        return checkPlatform && hasSaveData;
    }

    private void GoToTitle()
    {
        // Takes the title scene and the return-to-title transition from game config, not this
        // component's serialized transition.
        Contexts.sharedInstance.framework.CreateSceneCommand(SceneCommand.Change, Contexts.sharedInstance.config.gameConfig.value.scenes.title, Contexts.sharedInstance.config.gameConfig.value.cameraTransitions.returnToTitle);
    }

    #endregion
}
