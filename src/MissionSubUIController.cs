/*
 * Hosts the level-selection scene. Start instantiates the city prefab of the selected mission and
 * keeps its LevelsUIController, which the arrow buttons call. Next hides the level description and
 * top bar, asks the ad object to hide the banner and show an interstitial, shows the loading
 * screen and loads the gameplay scene.
 */
using UnityEngine;

public class MissionSubUIController : MonoBehaviour {
	
	
	private LevelsUIController levelsUIControllerInstance;
	
	
	public GameObject TimerLbl;
	public GameObject LevelStartBtn;
	
	public GameObject energy_Panel;
	
	public GameObject Level_Des_Panel;
	
	public GameObject topBar;
	
	public GameObject loadingScreen;
	
	// Use this for initialization
	void Start () {
	
	
	InitializeCityMissions();
		
	}
	
	void InitializeCityMissions(){	
		int levelNumber= Singleton<MissionController>.Instance.selectedMission;
		Debug.Log("levelNumber "+levelNumber);
		// A prefab has to exist for each mission number; mission 2 loads UIPrefab/City_2.
		GameObject cityMissionPrefab=Instantiate(Resources.Load("UIPrefab/City_"+levelNumber)) as GameObject;
		cityMissionPrefab.transform.parent= this.gameObject.transform;
		cityMissionPrefab.transform.localScale = Vector3.one;
		// The rename replaces Instantiate's default clone name, because LevelClick looks up this
		// object by the exact name "City_" plus the mission.
		cityMissionPrefab.name = "City_"+levelNumber;
		
		levelsUIControllerInstance=cityMissionPrefab.GetComponent<LevelsUIController>();
		
	}
	
	
	public void LeftArrowClicked(){		
		// The counter changes first so that UpdatePanel shows the new page.
		levelsUIControllerInstance.LeftArrowClickUpdatePanelCounterValue();
		levelsUIControllerInstance.UpdatePanel();
	}
	
	public void RightArrowClicked(){
		levelsUIControllerInstance.RightArrowClickUpdatePanelCounterValue();
		levelsUIControllerInstance.UpdatePanel();
	}
	
	public void BackBtnClicked(){
		Application.LoadLevel("MissionSelection");
	}
	
	public void NextBtnClicked(){
		
		Level_Des_Panel= GameObject.Find("LevelsDescription_Panel").gameObject;
		if(Level_Des_Panel != null){
			Level_Des_Panel.GetComponent<UIPanel>().alpha=0;
		}
		
		topBar= GameObject.Find("TopBar").gameObject;
		if(topBar != null){
			topBar.GetComponent<UIPanel>().alpha=0;
		}	
		
		// The ad object is looked up by name on each call, and the messages reach its components
		// by method name.
		if(GameObject.Find("GoogleMobileAdsObj")){			
		GameObject.Find("GoogleMobileAdsObj").SendMessage("HideBanner");
		GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
		}	
		
		loadingScreen.SetActive(true);
		EnergyCount();

	}
	
	void EnergyCount(){		
		// Only loads the gameplay scene; no energy check happens here.
		Application.LoadLevel("GamePlay");
	}
	
	void InitializeEnergyPanel(){		
		GameObject obj= Instantiate(Resources.Load("UIPrefab/EnergyRefill_Panel")) as GameObject ;
		obj.transform.parent=gameObject.transform;
		obj.transform.localScale=Vector3.one;	
		
	}
	
}
