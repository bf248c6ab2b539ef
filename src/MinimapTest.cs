/*
 * Debug harness that toggles a zoomed-out overview of the ProCamera2D game camera, plus a water
 * object and a screen overlay, from OnGUI buttons or the M key. DoZoom flips zoomedOut and pushes
 * or pops the Minimap input state in step with it. ZoomOut takes the camera away from ProCamera2D
 * and tweens its position, field of view and rotation. ZoomIn tweens them back to the cached
 * values and hands the camera back when the move finishes.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using DG.Tweening;
using Com.LuisPedroFonseca.ProCamera2D;

public class MinimapTest : MonoBehaviour
{
	public GameObject waterMobile;
	public ScreenOverlay screenOverlay;

	/// <summary>
	/// Changed only in DoZoom, which keeps each Minimap input push paired with one pop.
	/// </summary>
	bool zoomedOut;

	Vector3 cachedRotation;
	float cachedFieldOfView;

	public float zoomedOutPositionZ = -34f;
	public float zoomedOutRotationX = -33f;
	public float zoomedOutOffsetY = -22f;
	public float zoomedInPositionZ = -3.5f;

	public float zoomDuration = 0.75f;

	public Ease zoomOutEase = Ease.OutSine;
	public Ease zoomInEase = Ease.OutSine;
	public Ease zoomOutRotationEase = Ease.OutSine;
	public Ease zoomInRotationEase = Ease.OutSine;

	public void OnGUI()
	{
		// A column 120 pixels wide down the full screen height, at the top right.
		GUILayout.BeginArea(GUIHelpers.AlignRect(120, Screen.height, GUIHelpers.Alignment.TOPRIGHT));
		GUILayout.BeginVertical();

		if (GUILayout.Button("Toggle Minimap", GUILayout.Width(120), GUILayout.Height(80)))
			DoZoom();

		if (GUILayout.Button("Toggle Water", GUILayout.Width(120), GUILayout.Height(80)))
			DoToggleWater();

		if (GUILayout.Button("Toggle Overlay", GUILayout.Width(120), GUILayout.Height(80)))
			DoToggleOverlay();

		GUILayout.EndVertical();
		GUILayout.EndArea();
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.M))
			DoZoom();
	}

	void DoZoom()
	{
		if (zoomedOut)
		{
			ZoomIn();
			zoomedOut = false;

			Contexts.sharedInstance.input.CreateInputStateCommand(InputStateCommand.Pop, InputState.Minimap);
		}
		else
		{
			ZoomOut();
			zoomedOut = true;

			Contexts.sharedInstance.input.CreateInputStateCommand(InputStateCommand.Push, InputState.Minimap);
		}
	}

	void DoToggleWater()
	{
		if (waterMobile != null)
			waterMobile.SetActive(!waterMobile.activeInHierarchy);
	}

	void DoToggleOverlay()
	{
		if (screenOverlay != null)
			screenOverlay.enabled = !screenOverlay.enabled;
	}

	void ZoomOut()
	{
		// ProCamera2D is disabled first so it does not fight the tweens by repositioning the
		// camera every frame; it is only enabled once a zoom-in has finished.
		bool following = ProCamera2D.Instance.enabled;
		ProCamera2D.Instance.enabled = false;

		var t = ProCamera2D.Instance.GameCamera.transform;
		// Killing these tweens also drops a pending zoom-in OnComplete, so ProCamera2D is not
		// re-enabled partway through the zoom-out.
		t.DOKill();
		ProCamera2D.Instance.GameCamera.DOKill();
		var destination = ProCamera2D.Instance.TargetsMidPoint;
		// Example: a targets midpoint of (10, 5, 0) with the default fields gives a destination of
		// (10, -17, -34).
		destination.y += zoomedOutOffsetY;
		destination.z = zoomedOutPositionZ;
		t.DOLocalMove(destination, zoomDuration).SetEase(zoomOutEase);

		// Field of view and rotation are cached before their tweens start, unless a zoom-in is
		// still under way, so ZoomIn can restore the values from before the zoom-out.
		if (following)
			cachedFieldOfView = ProCamera2D.Instance.GameCamera.fieldOfView;
		// The zoomed-out field of view is fixed at 30 rather than taken from a field.
		ProCamera2D.Instance.GameCamera.DOFieldOfView(30f, zoomDuration).SetEase(zoomOutEase);

		if (following)
			cachedRotation = t.rotation.eulerAngles;
		t.DOLocalRotate(new Vector3(zoomedOutRotationX, 0f, 0f), zoomDuration).SetEase(zoomOutRotationEase);
	}

	void ZoomIn()
	{
		var t = ProCamera2D.Instance.GameCamera.transform;
		t.DOKill();
		ProCamera2D.Instance.GameCamera.DOKill();
		var destination = ProCamera2D.Instance.TargetsMidPoint;
		// The zoom-in height comes from the midpoint plus ProCamera2D's own OffsetY, not from a
		// cached position.
		destination.y += ProCamera2D.Instance.OffsetY;
		destination.z = zoomedInPositionZ;
		t.DOLocalMove(destination, zoomDuration).SetEase(zoomInEase).OnComplete(() => ProCamera2D.Instance.enabled = true);

		ProCamera2D.Instance.GameCamera.DOFieldOfView(cachedFieldOfView, zoomDuration).SetEase(zoomInEase);

		t.DOLocalRotate(cachedRotation, zoomDuration).SetEase(zoomInRotationEase);
	}
}
