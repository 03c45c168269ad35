// Stands in for the OpenIAB in-app billing plug-in: one purchase call whose answer comes back as a
// success or failure event, and the uiCallBack event the game's screens listen to. No store is
// reached: every purchase fails unless a test's own call sets OpenIAB.testPays.
using System;
using UnityEngine;

/// <summary>
/// The billing events.
/// </summary>
public static class OpenIABEventManager {
	/// <summary>
	/// Raised by the game after a purchase is credited: 0 ads removed, 1 coins, 2 gems.
	/// </summary>
	public static event Action<int> uiCallBack;

	/// <summary>
	/// The product id of a paid purchase.
	/// </summary>
	public static event Action<string> purchaseSucceededEvent;

	/// <summary>
	/// Why a purchase failed.
	/// </summary>
	public static event Action<string> purchaseFailedEvent;

	public static void RaiseUICallBack(int id) {
		if (uiCallBack != null) uiCallBack(id);
	}

	internal static void RaisePurchase(string sku, bool paid) {
		Debug.Log("OpenIAB: purchase " + sku + (paid ? " paid" : " failed"));
		if (paid) {
			if (purchaseSucceededEvent != null) purchaseSucceededEvent(sku);
		} else if (purchaseFailedEvent != null) {
			purchaseFailedEvent("Purchase of " + sku + " not paid");
		}
	}
}

/// <summary>
/// The purchase call.
/// </summary>
public static class OpenIAB {
	/// <summary>
	/// False: every purchase fails. Only a test's own call sets it.
	/// </summary>
	public static bool testPays;

	public static void purchaseProduct(string sku) {
		OpenIABEventManager.RaisePurchase(sku, testPays);
	}
}
