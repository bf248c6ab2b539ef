/*
 * Component whose Awake and Start are empty, so it does nothing at runtime.
 */
using UnityEngine;
using Gardaro.Framework.FileSystem;

public class NXFileSystemTest : MonoBehaviour
{
	void Awake()
	{

	}

	void Start()
	{

	}
}
