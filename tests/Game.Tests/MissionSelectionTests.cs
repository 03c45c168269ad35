/*
 * Builds the city selection and level selection levels in the test host and drives their buttons.
 * The tests check which cities and levels open, what is selected, and where each button leads.
 * Unlocked and Selected are sentinel textures compared by reference, showing which image a
 * controller assigned. RegisterCity1 must run before the sub-selection level loads, because that
 * level places the City_1 prefab in its scene. Both level builders are internal so energy tests
 * can reuse them.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// City selection, level selection.
/// </summary>
public class MissionSelectionTests : HostTest {

	/// <summary>
	/// Only identity matters here: a city or level with no texture is locked.
	/// </summary>
	static readonly Texture Unlocked = new Texture(), Selected = new Texture();

	static void MissionSelectionLevel() {
		MissionSelectionUIController ui = MainMenuScene.Make("MissionSelection").AddComponent<MissionSelectionUIController>();
		ui.textures = new[] { Unlocked, Selected };
		ui.AllCities = new GameObject[2];
		ui.city_Sprite = new GameObject[2];
		for (int i = 0; i < 2; i++) {
			ui.AllCities[i] = MainMenuScene.Widget<UITexture>("City" + i).gameObject;
			// Each city's collider starts disabled; the controller enables it only for unlocked
			// cities.
			ui.AllCities[i].AddComponent<BoxCollider>().enabled = false;
			ui.city_Sprite[i] = MainMenuScene.Make("CityMarker" + i);
		}
		ui.city_Description_Panel = MainMenuScene.Make("CityDescription");
		// The description panel starts hidden and appears when a city is clicked.
		ui.city_Description_Panel.SetActive(false);
		ui.city_Heading_Lbl = MainMenuScene.Widget<UILabel>("CityHeading").gameObject;
		ui.city_Des_Lbl = MainMenuScene.Widget<UILabel>("CityDes").gameObject;
		ui.cityName_Lbl = MainMenuScene.Widget<UILabel>("CityName").gameObject;
	}

	[Fact]
	public void CitySelectionUnlocksCitiesSelectsMissionsAndMovesOn() {
		UnityHost.RegisterLevel("MissionSelection", MissionSelectionLevel);
		UnityHost.RegisterLevel("MissionSubSelection", () => { });
		UnityHost.RegisterLevel("GunSelection", () => { });
		Load("MissionSelection");
		MissionSelectionUIController ui = GameObject.Find("MissionSelection").GetComponent<MissionSelectionUIController>();
		// Fresh progress unlocks only city 1. It gets the unlocked texture and a live collider,
		// while city 2 has no texture, a disabled collider, and no markers are shown.
		Assert.Same(Unlocked, ui.AllCities[0].GetComponent<UITexture>().mainTexture);
		Assert.True(ui.AllCities[0].GetComponent<BoxCollider>().enabled);
		Assert.Null(ui.AllCities[1].GetComponent<UITexture>().mainTexture);
		Assert.False(ui.AllCities[1].GetComponent<BoxCollider>().enabled);
		Assert.False(ui.city_Sprite[0].activeSelf || ui.city_Sprite[1].activeSelf);

		// City index 0 selects mission 1. It gets the selected texture, its description is shown
		// and its marker turns on.
		ui.City_0_Clicked();
		Assert.Equal(1, MissionController.Instance.selectedMission);
		Assert.Same(Selected, ui.AllCities[0].GetComponent<UITexture>().mainTexture);
		Assert.True(ui.city_Description_Panel.activeSelf);
		Assert.Equal("Port Marlyebone", MenuParts.Label("CityHeading"));
		Assert.StartsWith("Once a peaceful city", MenuParts.Label("CityDes"));
		Assert.Equal("Port Marlyebone", MenuParts.Label("CityName"));
		Assert.True(ui.city_Sprite[0].activeSelf);

		// With city 2 unlocked, choosing it deselects city 1.
		PlayerPrefs.SetInt("TotalMissionsUnlocked", 2);
		ui.City_1_Clicked();
		Assert.Equal(2, MissionController.Instance.selectedMission);
		Assert.Same(Unlocked, ui.AllCities[0].GetComponent<UITexture>().mainTexture);
		Assert.Same(Selected, ui.AllCities[1].GetComponent<UITexture>().mainTexture);
		Assert.Equal("Freeport", MenuParts.Label("CityHeading"));
		Assert.True(ui.city_Sprite[1].activeSelf && !ui.city_Sprite[0].activeSelf);

		// The selected mission survives the move to the level screen. Back from the city screen
		// goes to GunSelection.
		ui.NextBtnClicked();
		UnityHost.Step();
		Assert.Equal("MissionSubSelection", Application.loadedLevelName);
		Assert.Equal(2, MissionController.Instance.selectedMission);
		Application.LoadLevel("MissionSelection");
		UnityHost.Step();
		GameObject.Find("MissionSelection").GetComponent<MissionSelectionUIController>().BackBtnClicked();
		UnityHost.Step();
		Assert.Equal("GunSelection", Application.loadedLevelName);
	}

	/// <summary>
	/// City 1's level grid: three paged panels, the first holding levels 1..3, each a button
	/// (collider, level click) with its texture, pressed image and label.
	/// </summary>
	internal static void RegisterCity1() {
		GameObject city = UnityHost.Prefab("UIPrefab/City_1");
		LevelsUIController levels = city.AddComponent<LevelsUIController>();
		levels.UnlockLevelImg = Unlocked;
		levels.LevelBtnArray = new GameObject[3];
		levels.LevelBtnPressedArray = new GameObject[3];
		levels.levelLabel = new GameObject[3];
		GameObject[] panels = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			// Every page tweens its rotation to y 90, but all three level buttons are placed under
			// the first page.
			panels[i] = MainMenuScene.Make("Panel" + (i + 1), city);
			panels[i].AddComponent<TweenRotation>().to = new Vector3(0, 90, 0);
			GameObject button = MainMenuScene.Make("Level" + (i + 1), panels[0]);
			// The button collider is disabled and the label hidden until the controller finds the
			// level unlocked.
			button.AddComponent<BoxCollider>().enabled = false;
			LevelClick click = button.AddComponent<LevelClick>();
			click.LevelNumber = "1_" + (i + 1);
			click.levelHeading = "Heading " + (i + 1);
			click.levelDes = "Des " + (i + 1);
			// Rewards run 4500, 5000 and 5500 for levels 1–3.
			click.RewardCoins = (4000 + 500 * (i + 1)).ToString();
			levels.LevelBtnArray[i] = MainMenuScene.Widget<UITexture>("LevelImg", button).gameObject;
			levels.LevelBtnPressedArray[i] = MainMenuScene.Make("Pressed", button);
			levels.levelLabel[i] = MainMenuScene.Make("LevelLbl", button);
			levels.levelLabel[i].SetActive(false);
		}
		// Pages 2 and 3 start inactive, so only page 1 shows.
		panels[1].SetActive(false);
		panels[2].SetActive(false);
		levels.mission_1_panel_1 = panels[0];
		levels.mission_1_panel_2 = panels[1];
		levels.mission_1_panel_3 = panels[2];
	}

	internal static void MissionSubSelectionLevel() {
		// Keeps the top bar so the controller can hide it when a level starts.
		GameObject topBar = MenuParts.Build();
		MissionSubUIController ui = MainMenuScene.Make("MissionSub").AddComponent<MissionSubUIController>();
		ui.loadingScreen = MainMenuScene.Make("Loading");
		ui.loadingScreen.SetActive(false);
		ui.topBar = topBar;
		GameObject description = MainMenuScene.Make("LevelsDescription_Panel");
		description.AddComponent<UIPanel>();
		// The three labels are looked up by name when a level is clicked.
		MainMenuScene.Widget<UILabel>("Level_Heading_Lbl", description);
		MainMenuScene.Widget<UILabel>("Level_Des_Lbl", description);
		MainMenuScene.Widget<UILabel>("RewardCoins", description);
	}

	[Fact]
	public void LevelSelectionUnlocksPagesSelectsAndStartsTheLevel() {
		RegisterCity1();
		UnityHost.RegisterLevel("MissionSubSelection", MissionSubSelectionLevel);
		UnityHost.RegisterLevel("MissionSelection", () => { });
		UnityHost.RegisterLevel("GamePlay", () => { });
		// With two levels unlocked, level 2 (index 1) gets the unlocked texture, a live collider
		// and its label, while level 3 stays blank. The description starts hidden at alpha 0.
		PlayerPrefs.SetInt("unlockedLevelsOfMission1", 2);
		Application.LoadLevel("MissionSubSelection");
		UnityHost.Step();
		UnityHost.Run(0.1f);
		LevelsUIController levels = GameObject.Find("City_1").GetComponent<LevelsUIController>();
		Assert.Equal("MissionSub", levels.transform.parent.name);
		Assert.Same(Unlocked, levels.LevelBtnArray[1].GetComponent<UITexture>().mainTexture);
		Assert.True(levels.LevelBtnArray[1].transform.parent.GetComponent<BoxCollider>().enabled);
		Assert.True(levels.levelLabel[1].activeSelf);
		Assert.Null(levels.LevelBtnArray[2].GetComponent<UITexture>().mainTexture);
		Assert.False(levels.levelLabel[2].activeSelf);
		Assert.Equal(0f, GameObject.Find("LevelsDescription_Panel").GetComponent<UIPanel>().alpha);

		MissionSubUIController ui = GameObject.Find("MissionSub").GetComponent<MissionSubUIController>();
		// Three presses from page 1 end on page 3, so the third does not move past the last page.
		ui.RightArrowClicked();
		ui.RightArrowClicked();
		ui.RightArrowClicked();
		Assert.True(levels.mission_1_panel_3.activeSelf);
		Assert.False(levels.mission_1_panel_2.activeSelf);
		ui.LeftArrowClicked();
		// After 1.1 s, page 2 is active again and has reached its tween target, y = 90.
		UnityHost.Run(1.1f);
		Assert.True(levels.mission_1_panel_2.activeSelf && !levels.mission_1_panel_3.activeSelf);
		Assert.Equal(90f, levels.mission_1_panel_2.transform.localRotation.eulerAngles.y, 1);
		ui.LeftArrowClicked();
		ui.LeftArrowClicked();
		Assert.True(levels.mission_1_panel_1.activeSelf && !levels.mission_1_panel_2.activeSelf);

		// The click reads "1_2" as level 2, stores it, and shows the description with reward 4000
		// + 500 × 2 = 5000. Only level 2's pressed image shows.
		levels.LevelBtnArray[1].transform.parent.GetComponent<LevelClick>().LevelClicked();
		Assert.Equal(2, MissionController.Instance.selectedLevel);
		Assert.Equal("1_2", PlayerPrefs.GetString("CurrentLevelClicked"));
		Assert.Equal(1f, GameObject.Find("LevelsDescription_Panel").GetComponent<UIPanel>().alpha);
		Assert.Equal("Heading 2", MenuParts.Label("Level_Heading_Lbl"));
		Assert.Equal("Des 2", MenuParts.Label("Level_Des_Lbl"));
		Assert.Equal("5000", MenuParts.Label("RewardCoins"));
		Assert.True(levels.LevelBtnPressedArray[1].activeSelf && !levels.LevelBtnPressedArray[0].activeSelf);

		// Next hides the description and top bar and shows the loading screen. GamePlay loads on
		// the following frame, and the selected level is kept.
		ui.NextBtnClicked();
		Assert.Equal(0f, GameObject.Find("LevelsDescription_Panel").GetComponent<UIPanel>().alpha);
		Assert.Equal(0f, GameObject.Find("TopBar").GetComponent<UIPanel>().alpha);
		Assert.True(ui.loadingScreen.activeSelf);
		UnityHost.Step();
		Assert.Equal("GamePlay", Application.loadedLevelName);
		Assert.Equal(2, MissionController.Instance.selectedLevel);

		// Back from the level screen goes to MissionSelection.
		Load("MissionSubSelection");
		GameObject.Find("MissionSub").GetComponent<MissionSubUIController>().BackBtnClicked();
		UnityHost.Step();
		Assert.Equal("MissionSelection", Application.loadedLevelName);
	}
}
