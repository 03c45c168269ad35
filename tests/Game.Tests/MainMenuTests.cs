/*
 * Loads the main menu level in the test host and drives its controllers: first-run balances,
 * music, settings toggles, the quit dialog, links and level progress. OpenMainMenu must run before
 * the menu and music fields are used. The progress test needs no menu at all: it drives the
 * MissionController singleton directly and reads the unlock counts and rewards it stores.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Main menu, settings, quit dialog and links, progress rules.
/// </summary>
public class MainMenuTests : HostTest {

	MainMenuUIController menu;
	MusicControllerUI music;

	void OpenMainMenu() {
		MainMenuScene.Register();
		Load("MainMenu");
		menu = GameObject.FindGameObjectWithTag("MainMenuRoot").GetComponent<MainMenuUIController>();
		music = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
	}

	static string Label(string name) { return GameObject.Find(name).GetComponent<UILabel>().text; }

	[Fact]
	public void MainMenuOpensWithFirstRunBalancesMusicAndBottomBar() {
		OpenMainMenu();
		// The first run stores a time stamp and shows the starting 100 coins and 5 gems. The
		// analytics flag, cleared by the HostTest constructor, is set again by the menu.
		int stamp = PlayerPrefs.GetInt("InitialTimeInSeconds");
		Assert.True(stamp > 0);
		Assert.Equal("100", Label("CoinLbl"));
		Assert.Equal("5", Label("JemLbl"));
		Assert.True(music.audio_source.isPlaying);
		Assert.True(MainMenuUIController.is_analytics);
		// The bottom bar starts at -420 and slides to -280 within 0.6 s.
		Assert.Equal(-420f, menu.BottonBarTweener.transform.localPosition.y);
		UnityHost.Run(0.6f);
		Assert.Equal(-280f, menu.BottonBarTweener.transform.localPosition.y, 3);

		// A second visit keeps the first stamp and the balances; music off stops it.
		PlayerPrefs.SetInt("music", 1);
		PlayerPrefs.SetInt("coins", 40);
		Application.LoadLevel("MainMenu");
		UnityHost.Run(0.1f);
		Assert.Equal(stamp, PlayerPrefs.GetInt("InitialTimeInSeconds"));
		Assert.Equal("40", Label("CoinLbl"));
		Assert.False(GameObject.Find("SoundManager").GetComponent<MusicControllerUI>().audio_source.isPlaying);
	}

	[Fact]
	public void SettingsFlipEachFlagAndMirrorItInTheCheckboxes() {
		OpenMainMenu();
		UnityHost.Run(0.5f);
		menu.OptionMenuShow();
		UnityHost.Step();
		// The settings panel is created under the menu root. Opening it plays one click sound and
		// slides the bottom bar back down.
		SettingOptions settings = menu.GetComponentsInChildren<SettingOptions>()[0];
		Assert.Equal(menu.transform, settings.transform.parent);
		Assert.Equal(1, music.audio.oneShotCount);
		UnityHost.Run(0.5f);
		Assert.Equal(-420f, menu.BottonBarTweener.transform.localPosition.y, 3);
		Assert.True(settings.AudioCheckbox.enabled && settings.BloodCheckbox.enabled);

		settings.MusicClicked();
		Assert.Equal(1, PlayerPrefs.GetInt("music"));
		Assert.False(settings.MusicCheckbox.enabled);
		Assert.False(music.audio_source.isPlaying);
		settings.MusicClicked();
		Assert.True(music.audio_source.isPlaying);

		// Blood and inverted Y start on, so one click each turns them off, and the checkboxes
		// follow.
		settings.BloodClicked();
		settings.InvertYaxisClicked();
		Assert.False(Constants.isBloodOn());
		Assert.False(settings.BloodCheckbox.enabled);
		Assert.False(Constants.isInvertYaxisOn());
		Assert.False(settings.InvertYaxisCheckbox.enabled);

		// Audio off: the click itself is heard, later clicks are silent.
		int clicks = music.audio.oneShotCount;
		settings.AudioClicked();
		Assert.Equal(clicks + 1, music.audio.oneShotCount);
		Assert.False(settings.AudioCheckbox.enabled);
		settings.BloodClicked();
		Assert.Equal(clicks + 1, music.audio.oneShotCount);

		settings.BackButtonClicked();
		UnityHost.Run(0.5f);
		Assert.Equal(-280f, menu.BottonBarTweener.transform.localPosition.y, 3);
		// Back slides the bar up again and removes the settings panel.
		Assert.Empty(menu.GetComponentsInChildren<SettingOptions>());
	}

	[Fact]
	public void QuitDialogAsksForAnAdOnlyWhenTheAdObjectExistsAndLinksOpen() {
		OpenMainMenu();
		menu.QuitButtonClicked();
		QuitUIController quit = menu.quitPanel.GetComponent<QuitUIController>();
		Assert.True(menu.quitPanel.activeSelf);
		// No ad object exists yet, so the dialog opens and closes without an ad.
		quit.NoPressed();
		Assert.False(menu.quitPanel.activeSelf);

		// ShowInterstitial is private, so the menu reaches it by name. Awake resets the static
		// count, so only calls made after this point are counted.
		MainMenuScene.Make("GoogleMobileAdsObj").AddComponent<AdsProbe>();
		menu.QuitButtonClicked();
		Assert.Equal(1, AdsProbe.shown);
		quit.MoreGamesPressed();
		quit.RateUsPressed();
		menu.Hot_Game_1();
		menu.Hot_Game_2();
		menu.Hot_Game_3();
		// Five links were opened: more games, rate us and the three hot games, the last being hot
		// game 3.
		Assert.Equal(5, UnityHost.openedURLs.Count);
		Assert.Contains("hotgame3", UnityHost.openedURLs[4]);
		Assert.False(UnityHost.quitRequested);
		quit.YesPressed();
		Assert.True(UnityHost.quitRequested);
	}

	class AdsProbe : MonoBehaviour {
		/// <summary>
		/// Static, so it can be read without a reference to the probe object.
		/// </summary>
		public static int shown;
		void Awake() { shown = 0; }
		void ShowInterstitial() { shown++; }
	}

	[Fact]
	public void ProgressUnlocksLevelsThenTheNextCityWithTheirRewards() {
		UnityHost.RegisterLevel("MissionSelection", () => { });
		// The singleton is used directly; Testing finishes the selected level 1 of city 1.
		MissionController missions = MissionController.Instance;
		Test test = MainMenuScene.Make("Test").AddComponent<Test>();

		missions.selectedMission = 1;
		missions.selectedLevel = 1;
		test.Testing();
		// Finishing level 1 unlocks level 2 and stores a reward of 4000 + 500 × 1 = 4500.
		// MissionSelection loads on the next frame, and the same singleton is kept.
		Assert.Equal(2, missions.GetTotalLevelsUnlockedOfSelectedMission());
		Assert.Equal(4500, PlayerPrefs.GetInt("CoinRewards"));
		UnityHost.Step();
		Assert.Equal("MissionSelection", Application.loadedLevelName);
		Assert.Same(missions, MissionController.Instance);

		// Replaying an old level only draws the random reward.
		missions.UnLockedNextLevel();
		Assert.Equal(2, missions.GetTotalLevelsUnlockedOfSelectedMission());
		Assert.InRange(PlayerPrefs.GetInt("CoinRewards"), 1000, 1499);

		// The last level of city 1 opens city 2 at its first level.
		PlayerPrefs.SetInt("unlockedLevelsOfMission1", 15);
		missions.selectedLevel = 15;
		missions.UnLockedNextLevel();
		Assert.Equal(2, missions.GetTotalUnlockedMissions());
		Assert.Equal(15, missions.GetTotalLevelsUnlockedOfSelectedMission());

		// City 2's first level is rewarded as level 16 overall: 4000 + 16 × 500 = 12000.
		missions.selectedMission = 2;
		missions.selectedLevel = 1;
		missions.UnLockedNextLevel();
		Assert.Equal(2, missions.GetTotalLevelsUnlockedOfSelectedMission());
		Assert.Equal(4000 + 16 * 500, PlayerPrefs.GetInt("CoinRewards"));

		// The last level of the last city opens no further city.
		PlayerPrefs.SetInt("unlockedLevelsOfMission2", 15);
		missions.selectedLevel = 15;
		missions.UnLockedNextLevel();
		Assert.Equal(2, missions.GetTotalUnlockedMissions());
	}
}
