/*
 * Places a width by height rect against the top right corner of the screen.
 */
using UnityEngine;

public static class GUIHelpers {
	public enum Alignment { TOPRIGHT }
	public static Rect AlignRect(float width, float height, Alignment alignment) => new(Screen.width - width, 0, width, height);
}
