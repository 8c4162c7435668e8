/*
 * On every frame, switches its object's Camera on or off from the shared static DisableCamera
 * flag.
 */
using UnityEngine;

public class CreationCameraUpdater : MonoBehaviour
{
	public static bool DisableCamera;

	void Update()
	{
		camera.enabled = !DisableCamera;
	}
}
