using UnityEngine;
using System.Collections.Generic;

public class UI : MonoBehaviour
{
	public static UI Instance;

	/// <summary>
	/// The points of the line drawn on screen.
	/// </summary>
	public List<Vector3> Line = new List<Vector3>();

	void Awake()
	{
		Instance = this;
	}

	public void ResetLine()
	{
		Line.Clear();
	}
}
