// Stand-in for the Standard Assets' ScreenOverlay image effect.
namespace UnityStandardAssets.ImageEffects {
	public class ScreenOverlay : UnityEngine.MonoBehaviour { }
}
