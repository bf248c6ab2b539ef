using System.Collections.Generic;
using UnityEngine;

namespace CatQuest.Data { public class WorldGridPreset : ScriptableObject { public int rows, columns; public float cellWidth, cellHeight; public Vector3 center, offset; } }

public class WorldGridSettings { public int rows, columns; public float cellWidth, cellHeight; public Vector3 center, offset; }

public interface IWorldGridCellElement { WorldGridCell cell { get; set; } Vector3 GetPosition(); void OnGridCellBecameActive(); void OnGridCellBecameInactive(); void OnGridCellReset(); }

public record WorldGridCell { public int column, row; public bool isActive; }

public class WorldGrid {
	WorldGridSettings s;
	WorldGridCell[,] cells;
	List<IWorldGridCellElement> elements = new();
	HashSet<IWorldGridCellElement> told = new();

	public WorldGrid(WorldGridSettings settings) {
		cells = new WorldGridCell[(s = settings).columns, s.rows];
		for (int c = 0; c < s.columns; c++) for (int r = 0; r < s.rows; r++) cells[c, r] = new() { column = c, row = r };
	}

	Vector3 Corner(float c, float r) => s.center + s.offset + new Vector3((c - s.columns / 2f) * s.cellWidth, (r - s.rows / 2f) * s.cellHeight);

	WorldGridCell CellAt(Vector3 p) {
		p -= Corner(0, 0);
		int c = Mathf.FloorToInt(p.x / s.cellWidth), r = Mathf.FloorToInt(p.y / s.cellHeight);
		return c >= 0 && r >= 0 && c < s.columns && r < s.rows ? cells[c, r] : null;
	}

	public void AddElement(IWorldGridCellElement e) { elements.Add(e); UpdateElementPosition(e); }

	public void UpdatePlayerPosition(Vector3 position) {
		var p = CellAt(position);
		foreach (var c in cells) c.isActive = p != null && Mathf.Abs(c.column - p.column) <= 1 && Mathf.Abs(c.row - p.row) <= 1;
		foreach (var e in elements) Tell(e);
	}

	public void UpdateElementPosition(IWorldGridCellElement e) { e.cell = CellAt(e.GetPosition()); Tell(e); }

	void Tell(IWorldGridCellElement e) {
		if (e.cell?.isActive == true) { if (told.Add(e)) e.OnGridCellBecameActive(); }
		else if (told.Remove(e)) e.OnGridCellBecameInactive();
	}

	public void DrawDebugGrid() {
		for (int c = 0; c <= s.columns; c++) Debug.DrawLine(Corner(c, 0), Corner(c, s.rows));
		for (int r = 0; r <= s.rows; r++) Debug.DrawLine(Corner(0, r), Corner(s.columns, r));
	}
}
