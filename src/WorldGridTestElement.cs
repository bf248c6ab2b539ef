/*
 * Grid element that reports its transform position and tracks whether its cell is active; its
 * gizmo circle is blue when active and red otherwise.
 */
using UnityEngine;

public class WorldGridTestElement : MonoBehaviour, IWorldGridCellElement
{
	public WorldGridCell cell { get; set; }
	bool isActive = false;

	public Vector3 GetPosition()
	{
		return transform.position;
	}

	public void OnGridCellBecameActive()
	{
		isActive = true;
	}

	public void OnGridCellBecameInactive()
	{
		isActive = false;
	}

	public void OnGridCellReset()
	{

	}

	void OnDrawGizmos()
	{
		DebugExtension.DrawCircle(transform.position, Vector3.back, (isActive ? Color.blue : Color.red), 1f);
	}
}
