/*
 * Holds a list of booster objects. BoosterCount returns its length, null entries included.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoosterArea : MonoBehaviour
{
	public List<GameObject> Boosters = new List<GameObject>();

	public int BoosterCount()
	{
		return Boosters.Count;
	}
}
