/*
 * A plate is in the static DalleList from Awake until OnDestroy. DisableSelf clears Disableable,
 * and Rivet destroys the object, which removes the plate from the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class DalleTrapFieldBehavior : MonoBehaviour
{
	public static List<DalleTrapFieldBehavior> DalleList = new List<DalleTrapFieldBehavior>();

	public bool Disableable = true;

	void Awake()
	{
		DalleList.Add(this);
	}

	void OnDestroy()
	{
		DalleList.Remove(this);
	}

	public void DisableSelf()
	{
		Disableable = false;
	}

	public void Rivet()
	{
		Destroy(gameObject);
	}
}
