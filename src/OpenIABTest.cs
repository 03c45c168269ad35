using UnityEngine;

/// <summary>
/// In-app purchases, on the object tagged "InApp". Each purchase asks the billing plug-in; a paid
/// one is credited through StoreManager and told to the screens by OpenIABEventManager.uiCallBack
/// (0 ads removed, 1 coins, 2 gems). A failed one credits nothing.
/// </summary>
public class OpenIABTest : MonoBehaviour {

	const string SKU_REMOVE_ADS = "remove_ads";
	const string SKU_COINS = "coins_pack_";
	const string SKU_JEMS = "jems_pack_";

	void OnEnable() {
		OpenIABEventManager.purchaseSucceededEvent += purchaseSucceeded;
		OpenIABEventManager.purchaseFailedEvent += purchaseFailed;
	}

	void OnDisable() {
		OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceeded;
		OpenIABEventManager.purchaseFailedEvent -= purchaseFailed;
	}

	public void purchaseRemoveAdds() { OpenIAB.purchaseProduct(SKU_REMOVE_ADS); }
	public void purchaseCoinsPack1() { OpenIAB.purchaseProduct(SKU_COINS + 1); }
	public void purchaseCoinsPack2() { OpenIAB.purchaseProduct(SKU_COINS + 2); }
	public void purchaseCoinsPack3() { OpenIAB.purchaseProduct(SKU_COINS + 3); }
	public void purchaseJemsPack1() { OpenIAB.purchaseProduct(SKU_JEMS + 1); }
	public void purchaseJemsPack2() { OpenIAB.purchaseProduct(SKU_JEMS + 2); }
	public void purchaseJemsPack3() { OpenIAB.purchaseProduct(SKU_JEMS + 3); }

	/// <summary>
	/// Credits the pack named by the product id (its last digit is the pack 1 to 3).
	/// </summary>
	void purchaseSucceeded(string sku) {
		if (sku == SKU_REMOVE_ADS) {
			OpenIABEventManager.RaiseUICallBack(0);
			return;
		}
		bool coins = sku.StartsWith(SKU_COINS);
		StoreManager.Instance.buySuccess(coins ? "Coin" : "Jem", sku[sku.Length - 1] - '0');
		OpenIABEventManager.RaiseUICallBack(coins ? 1 : 2);
	}

	void purchaseFailed(string error) {
		Debug.Log("Purchase failed: " + error);
	}
}
