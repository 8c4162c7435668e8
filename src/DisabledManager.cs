using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps the objects that are switched off, since GameObject.Find can't reach an inactive object.
/// </summary>
public class DisabledManager : MonoBehaviour
{
	public static DisabledManager Instance;

	public List<GameObject> DisabledObjects = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	public void EnabledObject(string name)
	{
		DisabledObjects.Find(obj => obj.name == name).SetActive(true);
	}
}
