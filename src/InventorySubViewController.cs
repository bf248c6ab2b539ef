/*
 * Base for inventory sub-views that fade a canvas group in and out. Show enables the canvas and
 * raycaster before fading in. Hide turns them off only after the fade ends, so a hidden view
 * neither draws nor takes clicks. Subclasses hook in through the virtual methods.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening.Core;


public class InventorySubViewController : MonoBehaviour
{
	#region Scene references

	[SerializeField] protected Canvas canvas;
	[SerializeField] protected GraphicRaycaster graphicRaycaster;
	[SerializeField] protected CanvasGroup canvasGroup;

	#endregion


	#region Code

	TweenCallback _afterHideDelegate;
	bool isShown;
	/// <summary>
	/// Creates the AfterHide callback once and reuses it, so repeated Hide calls allocate no new
	/// delegate.
	/// </summary>
	TweenCallback AfterHideDelegate { get { return _afterHideDelegate ?? (_afterHideDelegate = AfterHide); } }

	public void Show(float t)
	{
		BeforeShow();
		canvasGroup.DOKill(complete: false);

		// A zero or negative duration sets the final alpha at once instead of starting a tween.
		if (t <= 0)
		{
			canvasGroup.alpha = 1;
			return;
		}

		canvasGroup.DOFade(1, t).SetUpdate(true);
	}

	public void Hide(float t)
	{
		BeforeHide();
		canvasGroup.DOKill(complete: false);

		if (t <= 0)
		{
			canvasGroup.alpha = 0;
			AfterHide();
			return;
		}

		canvasGroup.DOFade(0, t).SetUpdate(true).OnComplete(AfterHideDelegate);
	}

	void BeforeShow()
	{
		canvas.enabled = true;
		if (graphicRaycaster != null)
		{
			graphicRaycaster.enabled = true;
		}

		OnBeforeShow();
	}

	void BeforeHide()
	{
		OnBeforeHide();
	}

	void AfterHide()
	{
		canvas.enabled = false;
		if (graphicRaycaster != null)
		{
			graphicRaycaster.enabled = false;
		}

		OnAfterHide();
	}

	protected virtual void OnBeforeShow() { }
	protected virtual void OnBeforeHide() { }
	protected virtual void OnAfterHide() { }

	#endregion
}
