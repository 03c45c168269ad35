/*
 * Opens the main menu and drives the store and the not-enough coins and gems panels through their
 * button handlers. It checks slide positions after 1.2 s runs and the coin and gem totals shown on
 * the top bar. Purchases are tried unpaid first, where the totals stay at the starting 100 coins
 * and 5 gems, then with OpenIAB.testPays set.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Store, not-enough coins and gems panels. Billing answers unpaid unless a test sets it to pay.
/// </summary>
public class StoreTests : HostTest {

	TopBar bar;

	void OpenMainMenu() {
		MainMenuScene.Register();
		Load("MainMenu");
		bar = GameObject.Find("UI Root").GetComponent<TopBar>();
	}

	string Coins() { return bar.coin_Lbl.GetComponent<UILabel>().text; }
	string Gems() { return bar.jem_Lbl.GetComponent<UILabel>().text; }

	static float Y(GameObject go) { return go.transform.localPosition.y; }
	static float X(GameObject go) { return go.transform.localPosition.x; }

	[Fact]
	public void StoreSlidesItsPanelsAndCreditsOnlyPaidPacks() {
		OpenMainMenu();
		bar.StorePlusBtnClicked();
		Assert.False(bar.storePlusBtn.activeSelf);
		UnityHost.Run(1.2f);
		Store store = bar.GetComponentsInChildren<Store>()[0];
		// The store opens with the coin pack panel parked off-screen at y -600; opening a pack
		// slides its panel to 0 and parks the other.
		Assert.Equal(-600f, Y(store.coin_pack_panel));
		float coinImgShown = X(store.coinImg);

		store.CoinImgClicked();
		UnityHost.Run(1.2f);
		Assert.Equal(0f, Y(store.coin_pack_panel), 3);
		Assert.Equal(-600f, Y(store.diamond_pack_panel), 3);
		Assert.NotEqual(coinImgShown, X(store.coinImg));
		Assert.True(store.back2.activeSelf && store.coinBtn.activeSelf && !store.back1.activeSelf);
		store.DiamondBtnClicked();
		UnityHost.Run(1.2f);
		Assert.Equal(0f, Y(store.diamond_pack_panel), 3);
		Assert.Equal(-600f, Y(store.coin_pack_panel), 3);

		// Unpaid: nothing changes.
		store.CoinPack2BtnClicked();
		store.DiamondPack1BtnClicked();
		Assert.Equal(100, StoreManager.Instance.GetCoinsCount());
		Assert.Equal("100", Coins());
		Assert.Equal("5", Gems());

		OpenIAB.testPays = true;
		store.CoinPack2BtnClicked();
		// Coin pack 2 adds 17000 to the starting 100.
		Assert.Equal(17100, StoreManager.Instance.GetCoinsCount());
		Assert.Equal("17100", Coins());
		store.DiamondPack3BtnClicked();
		// Diamond pack 3 adds 50 gems to the starting 5 and leaves the coins alone.
		Assert.Equal("55", Gems());
		Assert.Equal("17100", Coins());

		store.Back2BtnClick();
		UnityHost.Run(1.2f);
		Assert.Equal(-600f, Y(store.diamond_pack_panel), 3);
		Assert.Equal(coinImgShown, X(store.coinImg), 3);
		Assert.True(store.back1.activeSelf && !store.back2.activeSelf && !store.diamondBtn.activeSelf);
		store.Back1BtnClick();
		UnityHost.Step();
		// Back1 removes the store after a frame and brings the plus button back.
		Assert.Empty(bar.GetComponentsInChildren<Store>());
		Assert.True(bar.storePlusBtn.activeSelf);
	}

	/// <summary>
	/// Registers the prefab at path with T already on it.
	/// </summary>
	static void RegisterPanel<T>(string path) where T : Component {
		UnityHost.Prefab(path).AddComponent<T>();
	}

	[Fact]
	public void NotEnoughPanelsOpenUnderTheUIRootBuyPacksAndClose() {
		// Reloaded once: only the live scene's in-app object credits a purchase.
		OpenMainMenu();
		Load("MainMenu");
		// The reload replaced the UI Root, so the bar is fetched again.
		bar = GameObject.Find("UI Root").GetComponent<TopBar>();
		RegisterPanel<NotEnoughCoins>("UIPrefab/NotEnoughCoinsPanel");
		RegisterPanel<NotEnoughJems>("UIPrefab/NotEnoughJemsPanel");
		GameObject uiRoot = bar.gameObject;
		GameObject runTime = Make("RunTimePanelsShow", "Untagged", uiRoot);
		runTime.AddComponent<NotEnoughCoins>().InitializeCoinsPanel();
		runTime.AddComponent<NotEnoughJems>().InitializeJemsPanel();
		UnityHost.Step();
		NotEnoughCoins coins = uiRoot.transform.Find("NotEnoughCoinsPanel(Clone)").GetComponent<NotEnoughCoins>();
		NotEnoughJems jems = uiRoot.transform.Find("NotEnoughJemsPanel(Clone)").GetComponent<NotEnoughJems>();

		coins.Coins_Pack1_Clicked();
		jems.Jems_Pack2_Clicked();
		Assert.Equal("100", Coins());
		Assert.Equal("5", Gems());

		OpenIAB.testPays = true;
		coins.Coins_Pack3_Clicked();
		jems.Jems_Pack1_Clicked();
		// Coin pack 3 adds 32000 to 100, and gem pack 1 adds 12 to 5.
		Assert.Equal("32100", Coins());
		Assert.Equal("17", Gems());

		coins.BackBtn_Clicked();
		jems.BackBtn_Clicked();
		UnityHost.Step();
		// Each back button removes its own panel after a frame.
		Assert.Null(uiRoot.transform.Find("NotEnoughCoinsPanel(Clone)"));
		Assert.Null(uiRoot.transform.Find("NotEnoughJemsPanel(Clone)"));
	}
}
