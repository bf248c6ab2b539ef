/*
 * Divides a world-space rectangle into cells and marks the 3x3 block around the player's cell as
 * active. Each element gets its cell from its position when it is added or updated.
 * UpdatePlayerPosition recomputes every cell's flag and then rechecks every element, while
 * activeElements records which elements were last told they are active.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CatQuest.Data { public class WorldGridPreset : ScriptableObject { public int rows, columns; public float cellWidth, cellHeight; public Vector3 center, offset; } }

public class WorldGridSettings { public int rows, columns; public float cellWidth, cellHeight; public Vector3 center, offset; }

public interface IWorldGridCellElement { WorldGridCell cell { get; set; } Vector3 GetPosition(); void OnGridCellBecameActive(); void OnGridCellBecameInactive(); void OnGridCellReset(); }

public record WorldGridCell { public int column, row; public bool isActive; }

public class WorldGrid {
	WorldGridSettings settings;
	WorldGridCell[,] cells;
	List<IWorldGridCellElement> elements = new();
	HashSet<IWorldGridCellElement> activeElements = new();

	public WorldGrid(WorldGridSettings settings) {
		cells = new WorldGridCell[(this.settings = settings).columns, settings.rows];
		for (int c = 0; c < settings.columns; c++) for (int r = 0; r < settings.rows; r++) cells[c, r] = new() { column = c, row = r };
	}

	/// <summary>
	/// Corner(0, 0) is the grid's lower-left corner: with 4 columns 2 wide and center plus offset
	/// at zero, x = (0 - 2) * 2 = -4.
	/// </summary>
	Vector3 Corner(float c, float r) => settings.center + settings.offset + new Vector3((c - settings.columns / 2f) * settings.cellWidth, (r - settings.rows / 2f) * settings.cellHeight);

	WorldGridCell CellAt(Vector3 p) {
		p -= Corner(0, 0);
		// Flooring keeps points just left of or below the grid negative, so they give null rather
		// than cell 0.
		int c = Mathf.FloorToInt(p.x / settings.cellWidth), r = Mathf.FloorToInt(p.y / settings.cellHeight);
		return c >= 0 && r >= 0 && c < settings.columns && r < settings.rows ? cells[c, r] : null;
	}

	public void AddElement(IWorldGridCellElement e) { elements.Add(e); UpdateElementPosition(e); }

	public void UpdatePlayerPosition(Vector3 position) {
		var p = CellAt(position);
		foreach (var c in cells) c.isActive = p != null && Mathf.Abs(c.column - p.column) <= 1 && Mathf.Abs(c.row - p.row) <= 1;
		foreach (var e in elements) Tell(e);
	}

	public void UpdateElementPosition(IWorldGridCellElement e) { e.cell = CellAt(e.GetPosition()); Tell(e); }

	void Tell(IWorldGridCellElement e) {
		// Add and Remove report whether the set changed, so callbacks fire only on transitions; an
		// element with no cell counts as inactive.
		if (e.cell?.isActive == true) { if (activeElements.Add(e)) e.OnGridCellBecameActive(); }
		else if (activeElements.Remove(e)) e.OnGridCellBecameInactive();
	}

	public void DrawDebugGrid() {
		for (int c = 0; c <= settings.columns; c++) Debug.DrawLine(Corner(c, 0), Corner(c, settings.rows));
		for (int r = 0; r <= settings.rows; r++) Debug.DrawLine(Corner(0, r), Corner(settings.columns, r));
	}
}
