/*
 * Owns a list of units and drives them. AddUnit sets each unit's squad and starting life, and each
 * frame the squad's Update and LateUpdate pass on to every unit in list order.
 */
using UnityEngine;
using System.Collections.Generic;

public class Squad : MonoBehaviour
{
	public List<Unit> Units = new List<Unit>();

	public Vector3 CenterOfMass
	{
		get
		{
			Vector3 sum = Vector3.zero;
			foreach (Unit unit in Units)
			{
				sum += unit.Position;
			}
			// This is the mean of the positions: units at x 0 and 10 give x 5. With no units, 1/0
			// is infinity and zero times infinity is NaN.
			return sum * (1.0f / Units.Count);
		}
	}

	public void AddUnit(Unit unit)
	{
		unit.Squad = this;
		unit.Life = unit.GetInitialLife();
		Units.Add(unit);
	}

	void Update()
	{
		foreach (Unit unit in Units)
		{
			unit.UpdateInternal(false);
		}
	}

	void LateUpdate()
	{
		foreach (Unit unit in Units)
		{
			unit.LateUpdate();
		}
	}
}
