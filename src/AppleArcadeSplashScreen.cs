using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Rewired;
using DG.Tweening;
using UnityEngine.SceneManagement;
using CatQuest;



public class AppleArcadeSplashScreen : MonoBehaviour
{
	[SerializeField] Camera camera;
	[SerializeField] VideoPlayer videoPlayer;
	[SerializeField] Image blackImage;

	/// <summary>
	/// Picks a clip by camera aspect, prepares it, plays it once, then loads the Bootstrap scene.
	/// </summary>
	void Start()
	{
		// Hide cursor on start ever 
		Cursor.visible = false;
		Cursor.lockState = CursorLockMode.Locked;

		// render the video :), it must not have null loopPointReached!
		videoPlayer.playOnAwake = false;
		// Draws the video on the camera's far plane, so UI such as the black image stays in front.
		videoPlayer.renderMode = VideoRenderMode.CameraFarPlane;
		videoPlayer.isLooping = false;
		// The end handler loads Bootstrap, so it is needed for the splash to advance without
		// skipping.
		videoPlayer.loopPointReached += VideoPlayer_LoopPointReached;

	    // this is similar to create new video player 
	    videoPlayer.url = this.GetVideoClipURL();

	    // on complete to start :D
		videoPlayer.prepareCompleted += VideoPlayer_PrepareCompleted;
		// Play waits for the prepareCompleted handler.
		videoPlayer.Prepare();

		// hide black 
		blackImage.SetAlpha(0f);
	}
	
	void VideoPlayer_PrepareCompleted(VideoPlayer source)
	{
		videoPlayer.prepareCompleted -= VideoPlayer_PrepareCompleted;
		videoPlayer.Play();
	}

	void VideoPlayer_LoopPointReached(VideoPlayer source)
	{
		// Unsubscribing first keeps Bootstrap from being loaded twice.
		videoPlayer.loopPointReached -= VideoPlayer_LoopPointReached;
		videoPlayer.Stop();

		SceneManager.LoadScene("Bootstrap");
	}

	void Update()
	{
		if (this.CanSkip())
		{
			// The first key press while skipping is allowed starts the fade, which loads Bootstrap.
			if (Input.anyKeyDown || ReInput.controllers.GetAnyButtonDown())
			{
				this.FadeToBlack();
			}
		}
	}

	void FadeToBlack()
	{
		// Removes the end handler so a video ending mid-fade does not load Bootstrap before the
		// fade does.
		videoPlayer.loopPointReached -= VideoPlayer_LoopPointReached;
		// Stops Update, so later presses start no second fade.
		enabled = false;

		blackImage.DOFade(1, 0.5f).SetUpdate(true).SetEase(DOTweenExtensions.CubicBezier(0, 0, 1, 1)).OnComplete(() =>
			{
				videoPlayer.Stop();
				SceneManager.LoadScene("Bootstrap");
			});
	}
	
	void OnDestroy()
	{
		videoPlayer.Stop();
	}
	
	string GetVideoClipURL()
	{
		var videoPath = Path.Combine(Application.streamingAssetsPath, "AppleArcadeSplash");

		// Thresholds are checked from widest down, e.g. an aspect of 1.78 takes the 16x9 branch,
		// and below 1.3 falls back to the 1920 16x9 clip.
		float aspect = this.camera.aspect;
		string clipName;
		// https://www.ios-resolution.com/
		// https://en.wikipedia.org/wiki/Display_resolutions_of_Apple_tethered_monitors
		if (aspect >= 2.1f) // iPhone X+ : 2436 x 1125 or more Ratio 2.1634777 or more
		{
		    clipName = "19.5x9_Landscape.mp4";
		}
	    else if(aspect >= 1.7f) // : 16 | 9
		{
	        // Need the best size for most all
	        clipName = "16x9_Landscape_1920.mp4";
	        
	        // Display 8K Ultra HDTV 7680 × 4320 / 33,177,600	                                2020
	        if (Screen.currentResolution.width >= 5120)
	        {
	            clipName = "16x9_Landscape_5120.mp4";
	        }

	        // Cinema 4K Digital Cinema Initiatives / 4096 × 2160 / 8,847,360	                DCImax
	        else if (Screen.currentResolution.width >= 3840)
	        {
	            clipName = "16x9_Landscape_4096.mp4";
	        }
	        
	        // Cinema 2K 2048 × 1080 / 2,211,840 
	        else if (Screen.currentResolution.width >= 2208)
	        {
	            clipName = "16x9_Landscape_2560.mp4";
	        }
		}
		else if (aspect >= 1.6f) // : 16 | 10, iPhone 4, 4s (more details will outline in some iPad version)
		{
		    // default
		    clipName = "16x10_Landscape_1440.mp4";
		    
		    // 2880 × 1800 / 5,184,000	                            WQXGA+	                    2015
            if (Screen.currentResolution.width >= 2304)
            {
                clipName = "16x10_Landscape_2880.mp4";
            }
		}
		else if (aspect >= 1.4f) //: 4.3 | 3, looks like modern iPad some version
		{
		    clipName = "4.3x3_Landscape.mp4";
		}
	    else if (aspect >= 1.3f) // : 4 | 3, iPhone 3G, 3GS, looks like one another iPad version
		{
		    clipName = "4x3_Landscape.mp4";
		}
	    else // defautl hardcode to CinemaDisplay
	    {
	        clipName = "16x9_Landscape_1920.mp4";
	    }

	    return Path.Combine(videoPath, clipName);
	}
	
	/// <summary>
	/// Skipping is only allowed once the saved settings file exists.
	/// </summary>
	bool CanSkip()
	{
        // if we skip prologue in app / exe 
		return Contexts.sharedInstance.framework.fileSystemService.value.Exists(Constants.Paths.SavedSettings);
	}
}
