/*
 * Builds a gun selection level in the test host and drives its handlers the way button presses
 * would. The tests then read the results from PlayerPrefs, store balances, scene lookups by name,
 * sprite widths and bar positions. MenuParts holds the shared menu pieces, which the mission
 * selection tests also use. RegisterPanels must run before a level is loaded so its panel prefabs
 * exist when the menu code opens them. Build runs inside each level's builder, so every load gets
 * fresh copies. Guns and Bar supply the gun prefabs and tweened bars that OpenGunSelection wires
 * to the controllers.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The menu levels' shared parts: sound manager, UI Root with the top bar, the RunTimePanelsShow
/// object and the panels it opens (MainMenu and the congratulation panel come from the host).
/// </summary>
static class MenuParts {
	/// <summary>
	/// Besides the main menu level, registers the three panel prefabs, each carrying its controller
	/// component. The confirmation panel gets child widgets named ConfirmationLabel and
	/// ConfirmationImage, so tests can read the price and currency icon by name once it is opened.
	/// </summary>
	public static void RegisterPanels() {
		MainMenuScene.Register();
		GameObject confirm = UnityHost.Prefab("UIPrefab/ConfirmationPanel");
		confirm.AddComponent<ConfirmationController>();
		MainMenuScene.Make("ConfirmationLabel", confirm).AddComponent<UILabel>();
		MainMenuScene.Make("ConfirmationImage", confirm).AddComponent<UISprite>();
		UnityHost.Prefab("UIPrefab/NotEnoughCoinsPanel").AddComponent<NotEnoughCoins>();
		UnityHost.Prefab("UIPrefab/NotEnoughJemsPanel").AddComponent<NotEnoughJems>();
	}

	/// <summary>
	/// Builds the shared objects; returns the top bar panel (named "TopBar").
	/// </summary>
	public static GameObject Build() {
		// The bar is returned so a level builder can hand it to a controller that hides it, as the
		// mission sub-selection level does.
		GameObject bar = MainMenuScene.SoundAndTopBar();
		// The panel-opening components sit on one scene object made in every load, while the
		// panels they open are the prefabs from RegisterPanels.
		GameObject panels = MainMenuScene.Make("RunTimePanelsShow");
		panels.AddComponent<ConfirmationController>();
		panels.AddComponent<NotEnoughCoins>();
		panels.AddComponent<NotEnoughJems>();
		return bar;
	}

	/// <summary>
	/// Reads the text of the first object found with that name, so names must be unique in the
	/// loaded scene.
	/// </summary>
	public static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	/// <summary>
	/// The confirmation panel now open: its Start runs, then its confirm button is pressed.
	/// </summary>
	public static void Confirm() {
		// The first frame lets the panel's Start run before the button is pressed. The last frame
		// lets whatever the confirmation schedules take effect before the caller asserts.
		UnityHost.Step();
		GameObject.Find("ConfirmationPanel(Clone)").GetComponent<ConfirmationController>().ConfirmationBtnClicked();
		UnityHost.Step();
	}
}

/// <summary>
/// Gun selection screen, arsenal browse and buy, gun upgrade.
/// </summary>
public class GunSelectionTests : HostTest {

	/// <summary>
	/// All three fields are set by OpenGunSelection after the level loads and point into that
	/// load's scene, so a later reload leaves them stale.
	/// </summary>
	GunSelectionUIController screen;
	ArsenalTypeController arsenal;
	UpgradeUIController upgrade;

	/// <summary>
	/// Gun0 is free; Gun1 costs 500 coins, Gun2 5 gems, Gun3 more than the player has.
	/// </summary>
	static GameObject[] Guns() {
		// Prices indexed by gun number: Gun0 is 0/0, Gun1 500 coins or 50 gems, Gun2 900 coins or
		// 5 gems, Gun3 99999 coins or 99 gems.
		int[] coins = { 0, 500, 900, 99999 }, gems = { 0, 50, 5, 99 };
		GameObject[] guns = new GameObject[4];
		for (int i = 0; i < 4; i++) {
			GunsModel gun = UnityHost.Prefab("Guns/Gun" + i).AddComponent<GunsModel>();
			gun.GunName = "Gun" + i;
			// Each minimum is offset by the gun index, so every gun's stats can be told apart;
			// Gun3's stability is 30 + 3 = 33.
			gun.gunZoomMin = 10 + i; gun.gunRangeMin = 20 + i; gun.gunStabilityMin = 30 + i; gun.gunClipSizeMin = 40 + i;
			// Two upgrade levels, with bar widths 60 then 90 and costs 100 then 200. The next
			// lines give the same arrays to all four stats.
			gun.ZoomProgBarUI = new[] { 60, 90 }; gun.ZoomCost = new[] { 100, 200 };
			gun.RangeProgBarUI = gun.StabilityProgBarUI = gun.ClipSizeProgBarUI = gun.ZoomProgBarUI;
			gun.RangeCost = gun.StabilityCost = gun.ClipSizeCost = gun.ZoomCost;
			gun.CoinRateOfGunBuy = coins[i];
			gun.DiamondRateOfGunBuy = gems[i];
			guns[i] = gun.gameObject;
		}
		return guns;
	}

	/// <summary>
	/// A bar starts disabled at y -400 and slides to -280 in 0.3 s. The tests run 0.5 s, long
	/// enough for a bar to finish in either direction.
	/// </summary>
	static TweenPosition Bar(string name) {
		TweenPosition bar = MainMenuScene.Widget<TweenPosition>(name);
		bar.from = bar.transform.localPosition = new Vector3(0, -400, 0);
		bar.to = new Vector3(0, -280, 0);
		bar.duration = 0.3f;
		bar.enabled = false;
		return bar;
	}

	void OpenGunSelection() {
		MenuParts.RegisterPanels();
		// Guns are made once, outside the level builder, so a reload of GunSelection reuses the
		// same prefabs.
		GameObject[] guns = Guns();
		UnityHost.RegisterLevel("GunSelection", () => {
			MenuParts.Build();
			WeaponsController weapons = MainMenuScene.Make("WeaponsController").AddComponent<WeaponsController>();
			weapons.GunModelArray = guns;
			weapons.totalNumberOfGuns = guns.Length;
			weapons.StatsUIZoom = MainMenuScene.Widget<UISprite>("StatsZoom").gameObject;
			weapons.StatsUIRange = MainMenuScene.Widget<UISprite>("StatsRange").gameObject;
			weapons.StatsUIStability = MainMenuScene.Widget<UISprite>("StatsStability").gameObject;
			weapons.StatsUIClipSize = MainMenuScene.Widget<UISprite>("StatsClipSize").gameObject;

			GunSelectionUIController ui = MainMenuScene.Make("GunSelection").AddComponent<GunSelectionUIController>();
			ui.BottonBarGunSelectionTweener = Bar("BottomBarGunSelection");
			ui.BottonBarArsenalTweener = Bar("BottomBarArsenal");
			ui.BottonBarUpgradeTweener = Bar("BottomBarUpgrade");
			ui.backBtnGunSelection = MainMenuScene.Make("BackGunSelection");
			ui.backBtnArsesal = MainMenuScene.Make("BackArsenal");
			ui.backBtnUpgrade = MainMenuScene.Make("BackUpgrade");

			// The arsenal controller lives on the arsenal bar and the upgrade controller on the
			// upgrade bar, so the test finds each by its bar's name.
			ArsenalTypeController a = ui.BottonBarArsenalTweener.gameObject.AddComponent<ArsenalTypeController>();
			a.gun_buy_btn = MainMenuScene.Make("GunBuyBtn", a.gameObject);

			GameObject upgradeBar = ui.BottonBarUpgradeTweener.gameObject;
			UpgradeUIController u = upgradeBar.AddComponent<UpgradeUIController>();
			// One button object is shared by the screen controller and the upgrade controller.
			ui.GunUpgradeBtn = u.GunUpgradeBtn = MainMenuScene.Make("GunUpgradeBtn", upgradeBar);
			u.GunUpgradeLbl = MainMenuScene.Widget<UILabel>("GunUpgradeLbl", upgradeBar).gameObject;
			u.StatsUIZoomInc = MainMenuScene.Widget<UISprite>("ZoomInc", upgradeBar).gameObject;
			u.StatsUIRangeInc = MainMenuScene.Widget<UISprite>("RangeInc", upgradeBar).gameObject;
			u.StatsUIStabilityInc = MainMenuScene.Widget<UISprite>("StabilityInc", upgradeBar).gameObject;
			u.StatsUIClipSizeInc = MainMenuScene.Widget<UISprite>("ClipSizeInc", upgradeBar).gameObject;
		});
		// MissionSelection is an empty level, registered only so that MissionBtnClicked has a
		// level to load.
		UnityHost.RegisterLevel("MissionSelection", () => { });
		Load("GunSelection");
		// Looked up after the load because the builder makes new objects on every load.
		screen = GameObject.Find("GunSelection").GetComponent<GunSelectionUIController>();
		arsenal = GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>();
		upgrade = GameObject.Find("BottomBarUpgrade").GetComponent<UpgradeUIController>();
	}

	static int Width(string name) { return GameObject.Find(name).GetComponent<UISprite>().width; }
	static float Y(string name) { return GameObject.Find(name).transform.localPosition.y; }

	[Fact]
	public void GunSelectionShowsTheSavedGunItsStatsAndSwitchesBars() {
		OpenGunSelection();
		// Opening marks the free Gun0 as bought and writes each gun's stats to prefs, such as
		// Gun3Stability = 33.
		Assert.Equal(1, PlayerPrefs.GetInt("Gun0_BuyingStatus"));
		Assert.Equal(33, PlayerPrefs.GetInt("Gun3Stability"));
		Assert.NotNull(GameObject.Find("Gun0(Clone)"));
		Assert.False(arsenal.gun_buy_btn.activeSelf);
		// With Gun0 shown, the stat sprite widths equal its minimums.
		Assert.Equal(new[] { 10, 20, 30, 40 }, new[] { Width("StatsZoom"), Width("StatsRange"), Width("StatsStability"), Width("StatsClipSize") });
		UnityHost.Run(0.5f);
		Assert.Equal(-280f, Y("BottomBarGunSelection"), 3);

		screen.ArsenalBtnClicked();
		UnityHost.Run(0.5f);
		Assert.Equal(-400f, Y("BottomBarGunSelection"), 3);
		Assert.Equal(-280f, Y("BottomBarArsenal"), 3);
		Assert.True(screen.backBtnArsesal.activeSelf && !screen.backBtnGunSelection.activeSelf);
		// Back from the arsenal and Upgrade are pressed in the same frame: the arsenal bar returns
		// to -400 while the upgrade bar rises.
		screen.BackBtnArsenalClicked();
		screen.UpgradeBtnClicked();
		UnityHost.Run(0.5f);
		Assert.Equal(-400f, Y("BottomBarArsenal"), 3);
		Assert.Equal(-280f, Y("BottomBarUpgrade"), 3);
		Assert.True(screen.backBtnUpgrade.activeSelf && !screen.backBtnArsesal.activeSelf);
		screen.BackBtnUpgradeClicked();
		UnityHost.Run(0.5f);
		Assert.Equal(-280f, Y("BottomBarGunSelection"), 3);
		Assert.True(screen.backBtnGunSelection.activeSelf && !screen.backBtnUpgrade.activeSelf);
		// The load takes effect on the next frame.
		screen.MissionBtnClicked();
		UnityHost.Step();
		Assert.Equal("MissionSelection", Application.loadedLevelName);

		// A saved, owned Gun1 is shown on the next visit with its kept stats.
		PlayerPrefs.SetInt("Gun1_BuyingStatus", 1);
		// With Gun1 saved as selected and owned, a reload shows Gun1, whose zoom width is 10 + 1 =
		// 11. The 0.1 s run covers the frames that build and start the level.
		PlayerPrefs.SetString("SelectedGun", "Gun1");
		Application.LoadLevel("GunSelection");
		UnityHost.Run(0.1f);
		Assert.NotNull(GameObject.Find("Gun1(Clone)"));
		Assert.Equal(11, Width("StatsZoom"));
		// MainMenu is the level registered by RegisterPanels.
		GameObject.Find("GunSelection").GetComponent<GunSelectionUIController>().BackBtnGunSelectionClicked();
		UnityHost.Step();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ArsenalBrowsesGunsAndBuysWithCoinsOrGemsOrSendsToTheShop() {
		// Set before the load so the level starts with 1000 coins instead of the first-run
		// balance.
		PlayerPrefs.SetInt("coins", 1000);
		OpenGunSelection();
		screen.ArsenalBtnClicked();
		// Next swaps Gun0's preview for Gun1 after a frame. The buy button shows because Gun1 is
		// not owned, and the selected gun stays Gun0 until a purchase.
		arsenal.NextBtnClicked();
		UnityHost.Step();
		Assert.Null(GameObject.Find("Gun0(Clone)"));
		Assert.NotNull(GameObject.Find("Gun1(Clone)"));
		Assert.True(arsenal.gun_buy_btn.activeSelf);
		Assert.Equal(21, Width("StatsRange"));
		Assert.Equal("Gun0", PlayerPrefs.GetString("SelectedGun"));

		// The confirmation label shows Gun1's coin price; confirming leaves 1000 - 500 = 500.
		arsenal.CoinBuyBtnClicked();
		Assert.Equal("500", MenuParts.Label("ConfirmationLabel"));
		MenuParts.Confirm();
		Assert.Equal(500, StoreManager.Instance.GetCoinsCount());
		Assert.Equal("500", MenuParts.Label("CoinLbl"));
		// Buying selects the gun and hides the buy button.
		Assert.Equal("Gun1", PlayerPrefs.GetString("SelectedGun"));
		Assert.False(arsenal.gun_buy_btn.activeSelf);
		// The first purchase sets ach_1 and opens a congratulation panel offering 300 coins.
		// Collecting it gives 500 + 300 = 800 coins and raises the gems to 6.
		Assert.Equal(1, PlayerPrefs.GetInt("ach_1"));
		Assert.Equal("300", GameObject.Find("CongratulationPanel(Clone)").GetComponent<CongratulationPanel>().coin_lbl.GetComponent<UILabel>().text);
		GameObject.Find("CongratulationPanel(Clone)").GetComponent<CongratulationPanel>().CollectRewards();
		Assert.Equal("800", MenuParts.Label("CoinLbl"));
		Assert.Equal("6", MenuParts.Label("JemLbl"));

		// Gun2 costs 900 coins, more than 800, so it is paid in gems: the panel shows the gem
		// icon, 6 - 5 = 1 gem is left and the coins stay 800.
		arsenal.NextBtnClicked();
		arsenal.JemBuyBtnClicked();
		Assert.Equal("jem_icon", GameObject.Find("ConfirmationImage").GetComponent<UISprite>().spriteName);
		MenuParts.Confirm();
		Assert.Equal(1, StoreManager.Instance.GetJemsCount());
		Assert.Equal(800, StoreManager.Instance.GetCoinsCount());
		Assert.Equal("Gun2", PlayerPrefs.GetString("SelectedGun"));

		// Gun3 is beyond both balances: the shop panels open, nothing is charged.
		arsenal.NextBtnClicked();
		// Both balances are short for Gun3, so each buy opens its not-enough panel instead of a
		// confirmation.
		arsenal.CoinBuyBtnClicked();
		arsenal.JemBuyBtnClicked();
		UnityHost.Step();
		Assert.NotNull(GameObject.Find("NotEnoughCoinsPanel(Clone)"));
		Assert.NotNull(GameObject.Find("NotEnoughJemsPanel(Clone)"));
		Assert.Null(GameObject.Find("ConfirmationPanel(Clone)"));

		// Back drops Gun3's preview and shows the owned, selected Gun2.
		screen.BackBtnArsenalClicked();
		UnityHost.Step();
		Assert.Null(GameObject.Find("Gun3(Clone)"));
		Assert.NotNull(GameObject.Find("Gun2(Clone)"));
		Assert.False(arsenal.gun_buy_btn.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Gun3_BuyingStatus"));
		// From the Gun2 shown after Back, Previous moves to Gun1.
		arsenal.PreviousBtnClicked();
		Assert.Equal("Gun1", arsenal.GetCurrentGunOnScreen());
	}

	[Fact]
	public void UpgradeChargesCoinsRaisesTheStatAndStopsAtTheLastLevel() {
		// The first-run balance of 100 coins pays exactly for the first 100-coin range level.
		OpenGunSelection();
		screen.UpgradeBtnClicked();
		// Choosing a stat previews its next level: the increment bar width 60 and its cost 100.
		upgrade.RangeBtnClicked();
		Assert.True(upgrade.GunUpgradeBtn.activeSelf);
		Assert.Equal(60, Width("RangeInc"));
		Assert.Equal("100", MenuParts.Label("GunUpgradeLbl"));

		// After confirming, 100 - 100 = 0 coins remain, the stat bar shows level one (60), and the
		// preview moves to level two (90, cost 200).
		upgrade.BuyBtnClicked();
		MenuParts.Confirm();
		Assert.Equal(0, StoreManager.Instance.GetCoinsCount());
		Assert.Equal(60, Width("StatsRange"));
		Assert.Equal(90, Width("RangeInc"));
		Assert.Equal("200", MenuParts.Label("GunUpgradeLbl"));

		// 200 coins short: the not-enough-coins panel, no confirmation.
		upgrade.BuyBtnClicked();
		UnityHost.Step();
		Assert.NotNull(GameObject.Find("NotEnoughCoinsPanel(Clone)"));
		Assert.Null(GameObject.Find("ConfirmationPanel(Clone)"));

		// With 0 + 250 coins, the 200 level leaves 50. Range is then at its last level, so the
		// upgrade button stays hidden, even after the stat is chosen again.
		StoreManager.Instance.AddCoins(250);
		upgrade.BuyBtnClicked();
		MenuParts.Confirm();
		Assert.Equal(50, StoreManager.Instance.GetCoinsCount());
		Assert.Equal(90, Width("StatsRange"));
		Assert.False(upgrade.GunUpgradeBtn.activeSelf);
		upgrade.RangeBtnClicked();
		Assert.False(upgrade.GunUpgradeBtn.activeSelf);

		// Cancel closes the panel and charges nothing.
		upgrade.ZoomBtnClicked();
		StoreManager.Instance.AddCoins(50);
		upgrade.BuyBtnClicked();
		UnityHost.Step();
		GameObject.Find("ConfirmationPanel(Clone)").GetComponent<ConfirmationController>().CancelBtnClicked();
		UnityHost.Step();
		Assert.Null(GameObject.Find("ConfirmationPanel(Clone)"));
		Assert.Equal(100, StoreManager.Instance.GetCoinsCount());
		// Nor does the next confirm, the level screen's energy refill: it takes only its 10 gems.
		EnergyTests.RegisterLevelSelectionWithEnergy();
		Load("MissionSubSelection");
		StoreManager.Instance.AddJems(10);
		EnergyTests.OpenRefillPanel();
		GameObject.Find("EnergyRefill_Panel(Clone)").GetComponent<EnergyRefill>().EnergyRefillBtnClicked();
		MenuParts.Confirm();
		Assert.Equal(5, StoreManager.Instance.GetJemsCount());
		Assert.Equal(100, StoreManager.Instance.GetCoinsCount());
	}
}
