/*
 * Loads a resource by name and instantiates it at the given position and rotation.
 */
using UnityEngine;

public static class GameObjectExtension
{
	public static Object Instantiate(string name, Vector3 position, Quaternion rotation)
	{
		return Object.Instantiate(Resources.Load(name), position, rotation);
	}
}
