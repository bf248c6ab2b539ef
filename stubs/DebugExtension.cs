// Stand-in for DebugExtension's gizmos: nothing is drawn.
using UnityEngine;

public static class DebugExtension {
	public static void DrawCircle(Vector3 position, Vector3 up, Color color, float radius = 1) { }
}
