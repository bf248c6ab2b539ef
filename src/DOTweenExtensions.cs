// The game's UI helpers: an image's alpha and the CSS cubic-bezier() ease.
using System;
using DG.Tweening;
using UnityEngine.UI;

namespace CatQuest {
	public static class ImageExtensions {
		public static void SetAlpha(this Image image, float alpha) { var c = image.color; c.a = alpha; image.color = c; }
	}

	public static class DOTweenExtensions {
		// The y of the curve (0,0) (x1,y1) (x2,y2) (1,1) where its x is the progress.
		public static EaseFunction CubicBezier(float x1, float y1, float x2, float y2) => (time, duration, _, _) => {
			double x = Math.Clamp(time / duration, 0, 1), lo = 0, hi = 1, s = x;
			for (int i = 0; i < 40; i++) { if (Bezier(s, x1, x2) < x) lo = s; else hi = s; s = (lo + hi) / 2; }
			return (float)Bezier(s, y1, y2);
		};
		static double Bezier(double s, double a, double b) => ((1 + 3 * a - 3 * b) * s + 3 * b - 6 * a) * s * s + 3 * a * s;
	}
}
