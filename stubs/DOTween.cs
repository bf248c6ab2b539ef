// Stand-in for DOTween: tweens that move their values each frame from a hidden updating object.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening {
	public delegate void TweenCallback();
	public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);
	public enum Ease { OutSine, OutQuad }

	public class Tween {
		internal object target;
		internal float duration, delay, elapsed;
		internal bool unscaled, started;
		internal Action onStart;
		internal Action<float> apply;
		internal EaseFunction ease = DOTween.EaseOf(Ease.OutQuad);
		internal TweenCallback onComplete;

		internal virtual bool Goto(float time) {
			if (time < delay) return false;
			if (!started) { started = true; onStart?.Invoke(); }
			float t = Math.Min(time - delay, duration);
			apply?.Invoke(duration <= 0 ? 1 : ease(t, duration, 1.70158f, 0));
			return time >= delay + duration;
		}
	}

	public class Tweener : Tween { }

	public class Sequence : Tween {
		internal readonly List<(float at, Tween tween, bool done)> items = new();
		internal override bool Goto(float time) {
			for (int i = 0; i < items.Count; i++) {
				var (at, tween, done) = items[i];
				if (done || time - delay < at || !tween.Goto(time - delay - at)) continue;
				items[i] = (at, tween, true);
				tween.onComplete?.Invoke();
			}
			return time >= delay + duration;
		}
	}

	public static class DOTween {
		static readonly List<Tween> running = new();
		static GameObject updater;

		public static Sequence Sequence() => Add(new Sequence());

		internal static T Add<T>(T tween) where T : Tween {
			if (updater == null) {
				updater = new GameObject("[DOTween]");
				updater.AddComponent<Core.DOTweenComponent>();
				UnityEngine.Object.DontDestroyOnLoad(updater);
			}
			running.Add(tween);
			return tween;
		}

		internal static void Update() {
			foreach (var t in running.ToArray()) {
				if (!running.Contains(t) || !t.Goto(t.elapsed += t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime)) continue;
				running.Remove(t);
				t.onComplete?.Invoke();
			}
		}

		internal static void Clear() => running.Clear();
		internal static void Remove(Tween t) => running.Remove(t);

		internal static int Kill(object target, bool complete) {
			var killed = running.Where(t => t.target == target).ToArray();
			foreach (var t in killed) {
				running.Remove(t);
				if (complete && t.Goto(float.MaxValue)) t.onComplete?.Invoke();
			}
			return killed.Length;
		}

		internal static Tweener To<T>(object target, Func<T> get, Action<T> set, T to, float duration, Func<T, T, float, T> lerp) {
			T from = default;
			return Add(new Tweener { target = target, duration = duration, onStart = () => from = get(), apply = e => set(lerp(from, to, e)) });
		}

		internal static EaseFunction EaseOf(Ease ease) => ease switch {
			Ease.OutSine => (t, d, o, p) => MathF.Sin(t / d * MathF.PI / 2),
			_ => (t, d, o, p) => -(t /= d) * (t - 2),
		};
	}

	public static class TweenSettingsExtensions {
		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
		public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = DOTween.EaseOf(ease); return t; }
		public static T SetEase<T>(this T t, EaseFunction ease) where T : Tween { t.ease = ease; return t; }
		public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }

		public static Sequence Append(this Sequence s, Tween t) {
			DOTween.Remove(t);
			s.items.Add((s.duration, t, false));
			s.duration += t.delay + t.duration;
			return s;
		}
		public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
	}

	public static class ShortcutExtensions {
		static float Lerp(float a, float b, float t) => a + (b - a) * t;

		public static Tweener DOFade(this Image target, float endValue, float duration) =>
			DOTween.To(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; }, endValue, duration, Lerp);
		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
			DOTween.To(target, () => target.alpha, a => target.alpha = a, endValue, duration, Lerp);
		public static Tweener DOScale(this Transform target, float endValue, float duration) =>
			DOTween.To(target, () => target.localScale, s => target.localScale = s, Vector3.one * endValue, duration, Vector3.LerpUnclamped);
		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration) =>
			DOTween.To(target, () => target.localPosition, p => target.localPosition = p, endValue, duration, Vector3.LerpUnclamped);
		/// <summary>
		/// Lerps Euler angles componentwise, unlike DOTween's default fast mode, which takes the
		/// shortest rotation.
		/// </summary>
		public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration) =>
			DOTween.To(target, () => target.localEulerAngles, r => target.localEulerAngles = r, endValue, duration, Vector3.LerpUnclamped);
		public static Tweener DOFieldOfView(this Camera target, float endValue, float duration) =>
			DOTween.To(target, () => target.fieldOfView, f => target.fieldOfView = f, endValue, duration, Lerp);
		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
	}
}

namespace DG.Tweening.Core {
	public class DOTweenComponent : MonoBehaviour {
		void Update() => DOTween.Update();
		void OnDestroy() => DOTween.Clear();
	}
}
