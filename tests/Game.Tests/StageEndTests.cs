/*
 * Plays a stage through the GamePlayScene base and attaches the end-screen scripts to registered
 * prefabs. Each test drives a screen into view and presses its buttons, checking rewards, labels,
 * time scale and which level loads. Play must run before any screen appears: it sets the selected
 * level, registers stage-specific prefabs above level 1, starts play and registers the three
 * panels. Press sends the button message and steps until the panel is destroyed.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The stage-complete, game-over and pause screens and where their buttons lead.
/// </summary>
public class StageEndTests : GamePlayScene {

	/// <summary>
	/// Plays the stage with the screens' scripts on their prefabs (labels named as their fields),
	/// the gameplay buttons tagged "GamePlayBtns" and the levels the buttons load. Stages other than
	/// 1 get an empty enemy set.
	/// </summary>
	void Play(int level = 1) {
		Singleton<MissionController>.Instance.selectedLevel = level;
		if (level > 1) {
			Animation a = UnityHost.Prefab("Chapter1/Chapter_1_Cam_" + level).AddComponent<Animation>();
			a.clip = new AnimationClip { name = "Intro", length = 2f };
			UnityHost.Prefab("Hurdles/Chapter_1_WayPoint_" + level);
			UnityHost.Prefab("Enemies/Chapter_1_Enemy_" + level);
		}
		StartPlay();
		buttons.gameObject.tag = "GamePlayBtns";
		UnityHost.RegisterLevel("MainMenu", () => { });
		UnityHost.RegisterLevel("MissionSelection", () => { });
		UnityHost.Prefab("Fade_In_Complete");
		Panel<MissionCompletedUIController>("Stage_Completed", "_label_HeadShot", "_label_RewardCoins", "_label_TotalCoins");
		Panel<GameOverController>("GameOver", "_label_heading", "_label_description");
		Panel<PauseMenuController>("Menu_Pause", "_label_heading", "_label_description");
	}

	/// <summary>
	/// Registers the prefab at path with T on it. Each named label field and the loadingScreen
	/// field are set by reflection to children created under it. The labels are named after their
	/// fields, so Label can look them up.
	/// </summary>
	static void Panel<T>(string path, params string[] labels) where T : Component {
		GameObject p = UnityHost.Prefab(path);
		T c = p.AddComponent<T>();
		foreach (string l in labels) typeof(T).GetField(l).SetValue(c, Make(l, "Untagged", p).AddComponent<UILabel>());
		GameObject loading = Make("Loading", "Untagged", p);
		loading.SetActive(false);
		typeof(T).GetField("loadingScreen").SetValue(c, loading);
	}

	static string Label(GameObject panel, string name) {
		return panel.transform.Find(name).GetComponent<UILabel>().text;
	}

	/// <summary>
	/// Presses a panel's button (or the target's), checks the panel's loading screen, and runs frames
	/// until the panel is gone: gives the level then loaded, or "" when the stage goes on.
	/// </summary>
	string Press(GameObject panel, string button, GameObject target = null) {
		(target ?? panel).SendMessage("BtnPressed_" + button);
		// Resume keeps play going, and a target's button belongs to the gameplay bar, so only the
		// other presses must show the panel's loading child.
		Assert.True(button == "Resume" || target != null || panel.transform.Find("Loading").gameObject.activeSelf);
		// Runs at most 150 frames and stops once Unity's null check reports the panel destroyed.
		for (int i = 0; i < 150 && panel; i++) UnityHost.Step();
		Assert.True(panel == null);
		// A live gamePlay means no level replaced the stage, so "" is returned.
		return gamePlay ? "" : Application.loadedLevelName;
	}

	[Theory]
	[InlineData("Next", 1, "GamePlay", 2)]
	[InlineData("Retry", 1, "GamePlay", 1)]
	[InlineData("Quit", 1, "MainMenu", 2)]
	[InlineData("Next", 15, "MissionSelection", 16)]
	public void StageCompletePaysTheRewardAndRoutes(string button, int level, string loads, int selected) {
		// Presetting the unlocked count to the stage played lets completion raise it. At stage 15
		// it stays 15 and the unlocked mission count rises to 2.
		PlayerPrefs.SetInt("unlockedLevelsOfMission1", level);
		Play(level);
		foreach (GameObject e in GameObject.FindGameObjectsWithTag("Enemies"))
			e.GetComponent<EnemyManager>().EnemyGetHeadShot();
		while (gamePlay.enemyKilled < gamePlay.totalEnemies) gamePlay.EnemyKilled();
		// The screen appears between 3.4 s and 3.6 s after the last kill.
		UnityHost.Run(3.4f);
		Assert.Null(GameObject.Find("Stage_Completed(Clone)"));
		UnityHost.Run(0.2f);
		GameObject done = GameObject.Find("Stage_Completed(Clone)");
		Assert.Same(uiRoot.transform, done.transform.parent);
		MissionController mc = MissionController.Instance;
		Assert.Equal(level == 15 ? 2 : 1, mc.GetTotalUnlockedMissions());
		Assert.Equal(level == 15 ? 15 : 2, PlayerPrefs.GetInt("unlockedLevelsOfMission1"));
		int reward = PlayerPrefs.GetInt("CoinRewards");
		// Stages 1 and 2 pay exactly 4500; stage 15 pays from 1000 up to 1499.
		Assert.True(level == 15 ? reward >= 1000 && reward < 1500 : reward == 4500);
		Assert.Equal(level == 1 ? "4" : "0", Label(done, "_label_HeadShot"));
		Assert.Equal(reward.ToString(), Label(done, "_label_RewardCoins"));
		// The total is the starting 100 coins plus the reward, for example 4600 after a 4500
		// reward.
		Assert.Equal((100 + reward).ToString(), Label(done, "_label_TotalCoins"));
		Assert.Equal(100 + reward, StoreManager.Instance.GetCoinsCount());
		Assert.False(player.activeSelf || buttons.gameObject.activeSelf);

		Assert.Equal(loads, Press(done, button));
		// Even Quit leaves the next stage selected, and Next after stage 15 selects 16.
		Assert.Equal(selected, mc.selectedLevel);
	}

	[Theory]
	[InlineData("Quit", "MainMenu")]
	[InlineData("Retry", "GamePlay")]
	[InlineData("NextStage", "GamePlay")]
	[InlineData("Resume", "")]
	public void GameOverFreezesThePlayerThenShowsFailure(string button, string loads) {
		Play();
		gamePlay.GameOver();
		Assert.Same(uiRoot.transform, GameObject.Find("GameOver_MirrorSplatter(Clone)").transform.parent);
		Assert.True(player.GetComponent<FPSController>().gameOver);
		Assert.Null(GameObject.FindWithTag("GunViewCam"));
		UnityHost.Step();
		Assert.Empty(GameObject.FindGameObjectsWithTag("Enemies"));
		// The failure screen appears between 1.8 s and 2.0 s after game over.
		UnityHost.Run(1.8f);
		Assert.Null(GameObject.Find("GameOver(Clone)"));
		UnityHost.Run(0.2f);
		GameObject over = GameObject.Find("GameOver(Clone)");
		Assert.Same(uiRoot.transform, over.transform.parent);
		Assert.Equal("Mission Failed!", Label(over, "_label_heading"));
		Assert.Equal("Shoot the criminals", Label(over, "_label_description"));
		Assert.False(player.activeSelf || buttons.gameObject.activeSelf);

		// Time is frozen first so the press can be shown to restore the scale to 1.
		Time.timeScale = 0f;
		Assert.Equal(loads, Press(over, button));
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, MissionController.Instance.selectedLevel);
	}

	[Theory]
	[InlineData("Resume", "")]
	[InlineData("Retry", "GamePlay")]
	[InlineData("Quit", "MainMenu")]
	[InlineData("Restart", "GamePlay")]
	public void PauseFreezesTimeAndTheGun(string button, string loads) {
		Play();
		int shots = sound.audio.oneShotCount;
		buttons.BtnPressed_Pause();
		Gun gun = GameObject.FindGameObjectWithTag("Gun").GetComponent<Gun>();
		Assert.True(gun.isPaused);
		Assert.Equal(0f, Time.timeScale);
		Assert.Same(sound.btnClickClip, sound.audio.lastPlayedOneShot);
		GameObject menu = GameObject.Find("Menu_Pause(Clone)");
		Assert.Same(uiRoot.transform, menu.transform.parent);
		Assert.Equal("Cornered", Label(menu, "_label_heading"));
		Assert.Equal("Shoot the criminals", Label(menu, "_label_description"));
		buttons.BtnPressed_Fire();
		// The single extra one-shot is the pause button's click, so firing while paused plays no
		// sound.
		Assert.Equal(shots + 1, sound.audio.oneShotCount);

		// Restart is a gameplay-bar button, so its message goes to the bar, not the pause menu.
		Assert.Equal(loads, Press(menu, button, button == "Restart" ? buttons.gameObject : null));
		Assert.Equal(1f, Time.timeScale);
		if (loads == "") Assert.False(gun.isPaused);
	}
}
