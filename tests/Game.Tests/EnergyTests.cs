/*
 * Drives the level selection screen's energy display and refill panel through a host that loads
 * registered levels and prefabs, then checks the pips, the countdown labels and the gem cost of a
 * refill. RegisterLevelSelectionWithEnergy registers the refill prefab and a level callback that
 * builds the energy panel, its timer and a menu handler on top of the city-one selection level.
 * OpenLevelSelectionWithEnergy loads that level. OpenRefillPanel messages the MissionSub object by
 * name, so it only works once the level is loaded.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Energy: pips, countdown, refill panel.
/// </summary>
public class EnergyTests : HostTest {

	/// <summary>
	/// The level selection screen with the top bar's energy panel (8 pips, the first run's three
	/// last ones off), the menu's timer and the refill panel that its energy button opens.
	/// </summary>
	static void OpenLevelSelectionWithEnergy() {
		MenuParts.RegisterPanels();
		RegisterLevelSelectionWithEnergy();
		Application.LoadLevel("MissionSubSelection");
		UnityHost.Step();
		UnityHost.Run(0.5f);
	}

	internal static void RegisterLevelSelectionWithEnergy() {
		MissionSelectionTests.RegisterCity1();
		GameObject refill = UnityHost.Prefab("UIPrefab/EnergyRefill_Panel");
		// The refill prefab is built once, outside the level callback, and the test later finds it
		// as a "(Clone)", so every copy carries an EnergyRefill with its timer label already
		// wired.
		refill.AddComponent<EnergyRefill>().energy_refill_timer = MainMenuScene.Widget<UILabel>("RefillTimerLbl", refill).gameObject;
		UnityHost.RegisterLevel("MissionSubSelection", () => {
			MissionSelectionTests.MissionSubSelectionLevel();
			GameObject energy = MainMenuScene.Make("Energy_Panel", GameObject.Find("TopBar"));
			EnergyUI ui = energy.AddComponent<EnergyUI>();
			ui.EnergyLevelList = new GameObject[8];
			for (int i = 0; i < 8; i++) ui.EnergyLevelList[i] = MainMenuScene.Make("Pip" + i, energy);
			// Pips 5 to 7 start inactive, yet the test expects all eight active and an Energy
			// value of 8, so those assertions only pass if the energy scripts switch the pips on
			// from the stored value.
			for (int i = 5; i < 8; i++) ui.EnergyLevelList[i].SetActive(false);
			EnergyTimer timer = energy.AddComponent<EnergyTimer>();
			timer.energy_Panel = energy;
			// One label object serves both EnergyUI and EnergyTimer, so whichever writes last
			// decides the text the test reads as "EnergyTimerLbl".
			ui.EnergyTimerLbl = timer.EnergyRefillTimerLbl = MainMenuScene.Widget<UILabel>("EnergyTimerLbl", energy).gameObject;
			MenuHandler menu = MainMenuScene.Make("MenuHandler").AddComponent<MenuHandler>();
			menu.Energy_Panel = energy;
			menu.TimerLbl = MainMenuScene.Widget<UILabel>("MenuTimerLbl").gameObject;
			// The menu timer label starts hidden, and at full energy the test expects it to stay
			// hidden even after StartTimer.
			menu.TimerLbl.SetActive(false);
			menu.StartMissionBtn = MainMenuScene.Make("StartMissionBtn");
		});
	}

	internal static void OpenRefillPanel() {
		GameObject.Find("MissionSub").SendMessage("InitializeEnergyPanel");
		UnityHost.Step();
	}

	[Fact]
	public void EnergyStaysFullWithoutCountdownAndARefillCostsTenGems() {
		OpenLevelSelectionWithEnergy();
		EnergyUI ui = GameObject.Find("Energy_Panel").GetComponent<EnergyUI>();
		Assert.All(ui.EnergyLevelList, pip => Assert.True(pip.activeSelf));
		Assert.Equal(8, PlayerPrefs.GetInt("Energy"));
		Assert.Equal("", MenuParts.Label("EnergyTimerLbl"));
		GameObject.Find("MenuHandler").GetComponent<MenuHandler>().StartTimer();
		Assert.False(GameObject.Find("MenuHandler").GetComponent<MenuHandler>().TimerLbl.activeSelf);
		Assert.NotNull(GameObject.Find("StartMissionBtn"));

		// 5 gems cannot pay 10: the gem shop opens.
		OpenRefillPanel();
		EnergyRefill refill = GameObject.Find("EnergyRefill_Panel(Clone)").GetComponent<EnergyRefill>();
		refill.EnergyRefillBtnClicked();
		UnityHost.Step();
		Assert.NotNull(GameObject.Find("NotEnoughJemsPanel(Clone)"));
		Assert.Null(GameObject.Find("ConfirmationPanel(Clone)"));

		// Worked numbers: 5 gems plus 20 makes 25, and confirming the 10-gem refill leaves 15,
		// which both the store and the JemLbl label must show.
		StoreManager.Instance.AddJems(20);
		refill.EnergyRefillBtnClicked();
		Assert.Equal("10", MenuParts.Label("ConfirmationLabel"));
		MenuParts.Confirm();
		Assert.Equal(15, StoreManager.Instance.GetJemsCount());
		Assert.Equal("15", MenuParts.Label("JemLbl"));
		Assert.False(ui.EnergyTimerLbl.activeSelf);
		Assert.Null(GameObject.Find("EnergyRefill_Panel(Clone)"));
		Assert.All(ui.EnergyLevelList, pip => Assert.True(pip.activeSelf));

		OpenRefillPanel();
		// Backing out of a freshly opened panel closes it without charging, so the count stays at
		// 15.
		GameObject.Find("EnergyRefill_Panel(Clone)").GetComponent<EnergyRefill>().BackBtnClicked();
		UnityHost.Step();
		Assert.Null(GameObject.Find("EnergyRefill_Panel(Clone)"));
		Assert.Equal(15, StoreManager.Instance.GetJemsCount());
	}
}
