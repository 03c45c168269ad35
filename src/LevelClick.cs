/*
 * When a level button is clicked, shows that level's description and marks its button as pressed.
 * Start finds this city's LevelsUIController and the shared description panel and labels by object
 * name, and hides the panel. LevelClicked reads the level number, saves it to MissionController
 * and PlayerPrefs, fills the labels and lights the matching pressed image.
 */
using UnityEngine;

public class LevelClick : MonoBehaviour {
	
	 public string levelHeading=string.Empty; 
	 public string levelDes=string.Empty; 
	 public string LevelNumber=string.Empty;
	 public string RewardCoins=string.Empty;
	
	private GameObject level_heading_lbl;
	private GameObject level_des_lbl;
	private GameObject reward_coins;
	public GameObject Level_Des_Panel;
	
	private LevelsUIController levelUIControllerInstance;

	// Use this for initialization
	void Start () {
		
	// The name has to match the one MissionSubUIController gives the city prefab it instantiates.
	levelUIControllerInstance=GameObject.Find("City_"+Singleton<MissionController>.Instance.selectedMission).GetComponent<LevelsUIController>();
		
	Level_Des_Panel = GameObject.Find("LevelsDescription_Panel").gameObject;		
	level_heading_lbl = GameObject.Find("Level_Heading_Lbl").gameObject;
	level_des_lbl = GameObject.Find("Level_Des_Lbl").gameObject;
	reward_coins= GameObject.Find("RewardCoins").gameObject;
		
	Level_Des_Panel.GetComponent<UIPanel>().alpha=0;
	}
	
	public void LevelClicked(){
		
	// LevelNumber needs an underscore followed by a number: "Level_3" gives selectedLevel 3, and
	// without an underscore levelNo[1] throws.
	string[] levelNo=LevelNumber.Split('_');
		
	PlayerPrefs.SetString("CurrentLevelClicked",LevelNumber);	
	Singleton<MissionController>.Instance.selectedLevel=System.Convert.ToInt32(levelNo[1]);	
	AssignLevelDescription();	
		
	levelUIControllerInstance.DisableAllPressedImg();		
	int index=Singleton<MissionController>.Instance.selectedLevel;
	// Levels count from 1 but the array counts from 0, so level 3 lights element 2.
	index--;
	levelUIControllerInstance.LevelBtnPressedArray[index].SetActive(true);	
	}
	
	void AssignLevelDescription(){	
		Level_Des_Panel.GetComponent<UIPanel>().alpha=1;
		level_heading_lbl.GetComponent<UILabel>().text=levelHeading;
		level_des_lbl.GetComponent<UILabel>().text=levelDes;
		reward_coins.GetComponent<UILabel>().text=RewardCoins;
	}
	
}
