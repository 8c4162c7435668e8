/*
 * Stores a position; SetPosition ignores its immediate flag.
 */
using UnityEngine;

public class UnitSprite
{
	public Vector3 Position;

	public void SetPosition(Vector3 position, bool immediate)
	{
		Position = position;
	}
}
