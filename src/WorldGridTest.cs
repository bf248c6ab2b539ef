/*
 * Builds a WorldGrid from a preset in Awake and registers the listed elements with it once. Each
 * frame it passes the player position, then each element's position, to the grid and draws its
 * debug view. The nested Feature has an empty constructor and is initialized once.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldGridTest : MonoBehaviour
{
	public CatQuest.Data.WorldGridPreset preset;

	public Transform playerTransform;

	public List<WorldGridTestElement> elements;

	private WorldGrid grid;

	WorldGridTestSystem system;

	void Awake()
	{
		grid = new WorldGrid(new WorldGridSettings()
		{
			rows = preset.rows,
			columns = preset.columns,
			cellWidth = preset.cellWidth,
			cellHeight = preset.cellHeight,
			center = preset.center,
			offset = preset.offset
		});

		foreach (var element in elements)
		{
			grid.AddElement(element);
		}

		system = new WorldGridTestSystem(Contexts.sharedInstance);
		system.Initialize();
	}

	void Update()
	{
		grid.UpdatePlayerPosition(playerTransform.position);

		foreach (var element in elements)
		{
			grid.UpdateElementPosition(element);
		}

		grid.DrawDebugGrid();
	}

	public class WorldGridTestSystem : Feature
	{
		public WorldGridTestSystem(Contexts contexts) : base()
		{

		}
	}
}
