// Stand-in for Unity's UI, event system, video and events modules.
using System;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent {
		UnityAction calls;
		public void AddListener(UnityAction call) => calls += call;
		public void RemoveListener(UnityAction call) => calls -= call;
		public void Invoke() => calls?.Invoke();
	}

	public class UnityEvent<T0> {
		UnityAction<T0> calls;
		public void AddListener(UnityAction<T0> call) => calls += call;
		public void RemoveListener(UnityAction<T0> call) => calls -= call;
		public void Invoke(T0 arg0) => calls?.Invoke(arg0);
	}
}

namespace UnityEngine.EventSystems {
	public class UIBehaviour : MonoBehaviour { }

	public class EventSystem : UIBehaviour {
		public static EventSystem current { get; set; }
	}

	public class BaseEventData { public BaseEventData(EventSystem eventSystem) { } }

	public class PointerEventData : BaseEventData {
		public enum InputButton { Left, Right, Middle }
		public InputButton button;
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
	}

	public interface IEventSystemHandler { }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
}

namespace UnityEngine.UI {
	public class Graphic : EventSystems.UIBehaviour { public Color color = Color.white; }
	public class Image : Graphic { }
	public class GraphicRaycaster : EventSystems.UIBehaviour { }
}

namespace UnityEngine.Video {
	public enum VideoRenderMode { CameraFarPlane, CameraNearPlane, RenderTexture, MaterialOverride, APIOnly }

	public class VideoPlayer : Behaviour {
		public delegate void EventHandler(VideoPlayer source);
		/// <summary>
		/// Every clip counts as clipLength seconds, 5 by default, timed with unscaledDeltaTime in
		/// Update; Unity takes the length from the video itself.
		/// </summary>
		public static float clipLength = 5;
		public bool playOnAwake = true, isLooping;
		public VideoRenderMode renderMode;
		public string url;
		public double time { get; private set; }
		public bool isPlaying { get; private set; }
		public event EventHandler prepareCompleted, loopPointReached;
		int preparedAt = -1;

		/// <summary>
		/// prepareCompleted fires on the first Update of a later frame, instead of when Unity
		/// finishes preparing the video.
		/// </summary>
		public void Prepare() => preparedAt = Time.frameCount;
		public void Play() { isPlaying = true; time = 0; Debug.Log($"video: play {url}"); }
		public void Stop() { isPlaying = false; time = 0; }

		void Update() {
			if (preparedAt >= 0 && Time.frameCount > preparedAt) { preparedAt = -1; prepareCompleted?.Invoke(this); }
			else if (isPlaying && (time += Time.unscaledDeltaTime) >= clipLength) {
				if (isLooping) time = 0; else isPlaying = false;
				loopPointReached?.Invoke(this);
			}
		}
	}
}
