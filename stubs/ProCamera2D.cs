// Stand-in for ProCamera2D: a camera following its targets.
using System.Linq;
using UnityEngine;

namespace Com.LuisPedroFonseca.ProCamera2D {
	public class ProCamera2D : MonoBehaviour {
		public static ProCamera2D Instance;
		public Transform[] targets;
		public float OffsetY;
		public Camera GameCamera => GetComponent<Camera>();
		public Vector3 TargetsMidPoint => targets.Aggregate(Vector3.zero, (s, t) => s + t.position) / targets.Length;
		void Awake() => Instance = this;
		/// <summary>
		/// Snaps to the targets each frame, without ProCamera2D's smoothing.
		/// </summary>
		void Update() { var p = TargetsMidPoint; transform.position = new Vector3(p.x, p.y + OffsetY, transform.position.z); }
	}
}
