/*
 * Awake stores the instance in a static field. Each Shop-to method hides Shop and shows Collection
 * or Workshop, so those fields must be set before either call.
 */
using UnityEngine;

public class LevelCreation : MonoBehaviour
{
	public static LevelCreation Instance;

	public GameObject Shop;
	public GameObject Collection;
	public GameObject Workshop;

	void Awake()
	{
		Instance = this;
	}

	public void ShopToCollection()
	{
		Shop.SetActive(false);
		Collection.SetActive(true);
	}

	public void ShopToWorkshop()
	{
		Shop.SetActive(false);
		Workshop.SetActive(true);
	}
}
