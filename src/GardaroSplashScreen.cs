/*
 * Fades the splash image in over 0.35 s, holds it for 1.5 s, fades it out over 0.25 s, then loads
 * the Bootstrap scene, about 2.1 s in all.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;
using CatQuest;

public class GardaroSplashScreen : MonoBehaviour
{
	#region Scene references

	[SerializeField] Camera camera;
	[SerializeField] Image splashImage;

	#endregion


	#region Unity lifecycle

	void Start()
	{
		splashImage.SetAlpha(0);
		
		DOTween.Sequence()
			.Append(splashImage.DOFade(1, 0.35f).SetEase(DOTweenExtensions.CubicBezier(0, 0, 0.6f, 1)))
			.AppendInterval(1.5f).Append(splashImage.DOFade(0, 0.25f).SetEase(DOTweenExtensions.CubicBezier(0, 0, 1, 1)))
			.OnComplete(OnSplashImageFadedOut);
	}

	#endregion


	#region Event handlers

	void OnSplashImageFadedOut()
	{
		SceneManager.LoadScene("Bootstrap");
	}

	#endregion
}
