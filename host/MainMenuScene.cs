// The host example's part of Unity content: the MainMenu level and the prefabs it opens, built
// with the names, tags and components the menu's scripts look up (scenes are not written).
using UnityEngine;

public static class MainMenuScene {

	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged") {
		GameObject go = new GameObject(name);
		go.tag = tag;
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	public static T Widget<T>(string name, GameObject parent = null) where T : Component {
		return Make(name, parent).AddComponent<T>();
	}

	/// <summary>
	/// Registers MainMenu (first in build order) and the UIPrefab panels the menu opens.
	/// </summary>
	public static void Register() {
		UnityHost.RegisterLevel("MainMenu", Build);

		GameObject settings = UnityHost.Prefab("UIPrefab/SettingsOptions");
		SettingOptions options = settings.AddComponent<SettingOptions>();
		settings.AddComponent<UIPanel>();
		options.PanelAlpha = settings.AddComponent<TweenAlpha>();
		options.PanelAlpha.from = 0f;
		options.AudioCheckbox = Widget<UISprite>("AudioCheckbox", settings);
		options.MusicCheckbox = Widget<UISprite>("MusicCheckbox", settings);
		options.BloodCheckbox = Widget<UISprite>("BloodCheckbox", settings);
		options.InvertYaxisCheckbox = Widget<UISprite>("InvertYaxisCheckbox", settings);

		GameObject congrats = UnityHost.Prefab("UIPrefab/CongratulationPanel");
		CongratulationPanel panel = congrats.AddComponent<CongratulationPanel>();
		panel.congratsPanel = congrats;
		panel.energy = Make("Energy", congrats);
		panel.jem = Make("Jem", congrats);
		panel.coin = Make("Coin", congrats);
		panel.jem_lbl = Widget<UILabel>("JemLbl", panel.jem).gameObject;
		panel.coin_lbl = Widget<UILabel>("CoinLbl", panel.coin).gameObject;
		panel.jem.SetActive(false);
		panel.coin.SetActive(false);

		GameObject storePanel = UnityHost.Prefab("UIPrefab/Store_Panel");
		Store store = storePanel.AddComponent<Store>();
		store.coin_pack_panel = PackPanel("CoinPackPanel", storePanel);
		store.diamond_pack_panel = PackPanel("DiamondPackPanel", storePanel);
		store.coinBtn = Make("CoinBtn", storePanel);
		store.diamondBtn = Make("DiamondBtn", storePanel);
		store.coinImg = Make("CoinImg", storePanel);
		store.diamondImg = Make("DiamondImg", storePanel);
		store.coinImgTweenPos = store.coinImg.AddComponent<TweenPosition>();
		store.coinImgTweenPos.from = new Vector3(-900, 0, 0);
		store.coinImgTweenPos.to = store.coinImg.transform.localPosition = new Vector3(-200, 0, 0);
		store.diamondImgTweenPos = store.diamondImg.AddComponent<TweenPosition>();
		store.diamondImgTweenPos.from = new Vector3(900, 0, 0);
		store.diamondImgTweenPos.to = store.diamondImg.transform.localPosition = new Vector3(200, 0, 0);
		foreach (TweenPosition tween in storePanel.GetComponentsInChildren<TweenPosition>()) tween.enabled = false;
		store.back1 = Make("Back1", storePanel);
		store.back2 = Make("Back2", storePanel);
		store.coinBtn.SetActive(false);
		store.diamondBtn.SetActive(false);
		store.back2.SetActive(false);
	}

	/// <summary>
	/// A store pack panel that waits below the store and slides up to its centre.
	/// </summary>
	static GameObject PackPanel(string name, GameObject store) {
		TweenPosition tween = Widget<TweenPosition>(name, store);
		tween.from = tween.transform.localPosition = new Vector3(0, -600, 0);
		return tween.gameObject;
	}

	/// <summary>
	/// The MainMenu level: UI Root with the top bar and the menu, the sound manager, the in-app
	/// and analytics objects.
	/// </summary>
	public static void Build() {
		GameObject uiRoot = SoundAndTopBar().transform.parent.gameObject;
		GameObject menu = Make("MainMenu", uiRoot, "MainMenuRoot");
		MainMenuUIController controller = menu.AddComponent<MainMenuUIController>();
		controller.BottonBarTweener = Widget<TweenPosition>("BottomBar", menu);
		controller.BottonBarTweener.from = controller.BottonBarTweener.transform.localPosition = new Vector3(0, -420, 0);
		controller.BottonBarTweener.to = new Vector3(0, -280, 0);
		controller.BottonBarTweener.duration = 0.3f;
		controller.BottonBarTweener.enabled = false;
		controller.quitPanel = Make("QuitPanel", menu);
		controller.quitPanel.AddComponent<QuitUIController>();
		controller.quitPanel.SetActive(false);
		GameObject removeAdsBtn = Make("RemoveAdsBtn", controller.BottonBarTweener.gameObject);
		removeAdsBtn.AddComponent<BoxCollider>();
		controller.RemoveAds = Widget<UISprite>("RemoveAdsSprite", removeAdsBtn).gameObject;

		Make("InApp", null, "InApp").AddComponent<OpenIABTest>();
		Make("Analytics", null, "Analytics").AddComponent<GoogleAnalyticsV3>();
	}

	/// <summary>
	/// The parts every menu level has: the sound manager and UI Root with the top bar; returns the
	/// top bar panel (named "TopBar").
	/// </summary>
	public static GameObject SoundAndTopBar() {
		GameObject sound = Make("SoundManager");
		MusicControllerUI music = sound.AddComponent<MusicControllerUI>();
		music.audio_source = sound.AddComponent<AudioSource>();
		music.btnClickClip = new AudioClip { name = "click", length = 0.2f };

		GameObject uiRoot = Make("UI Root");
		TopBar topBar = uiRoot.AddComponent<TopBar>();
		GameObject bar = Make("TopBar", uiRoot);
		bar.AddComponent<UIPanel>();
		topBar.storePlusBtn = Make("StorePlusBtn", bar);
		topBar.coin_Lbl = Widget<UILabel>("CoinLbl", bar).gameObject;
		topBar.jem_Lbl = Widget<UILabel>("JemLbl", bar).gameObject;
		return bar;
	}
}
