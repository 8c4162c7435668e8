using UnityEngine;

/// <summary>
/// Runs coroutines for the classes that are no MonoBehaviour.
/// </summary>
public class CommonLoader : MonoBehaviour
{
	public static CommonLoader Instance;

	void Awake()
	{
		Instance = this;
	}
}
