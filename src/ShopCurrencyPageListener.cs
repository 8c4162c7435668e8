using UnityEngine;

public abstract class ShopCurrencyPageListener : MonoBehaviour
{
	/// <summary>
	/// Called by the shop's currency page when it closes.
	/// </summary>
	public abstract void OnClose();
}
