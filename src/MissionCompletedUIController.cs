/*
 * Shows the stage-completion results and routes the player onward. Start banks the reward coins,
 * reads the totals, hides the player and gameplay buttons, logs the completion to analytics and
 * asks the ads object to show ads. Update copies the three numbers to their labels. Each button
 * plays a click, fades in and, through LoadGame, loads the main menu, replays the stage or moves
 * to the next one.
 */
using UnityEngine;
using System.Collections;

public class MissionCompletedUIController : MonoBehaviour {
	
	public UILabel _label_HeadShot, _label_RewardCoins, _label_TotalCoins;
	
	int headShots, rewardCoins, totalCoins;
	
	public GoogleAnalyticsV3 ref_analytics;
	
	private GameObject _fadeIn;
	
	public GameObject loadingScreen;
	
	private void Awake () {

	}

	// Use this for initialization
	void Start () {
		// HeadShots was reset to 0 when the stage started; both keys default to 0 if absent.
		headShots = PlayerPrefs.GetInt("HeadShots", 0);
		rewardCoins = PlayerPrefs.GetInt("CoinRewards", 0);
		
		// Reward coins are added each time this screen starts, before the total is read, so the
		// total includes them.
		Singleton<StoreManager>.Instance.AddCoins(rewardCoins);
		
		totalCoins = Singleton<StoreManager>.Instance.GetCoinsCount();
		
		GameObject.FindGameObjectWithTag("Player").SetActive(false);
		
		GameObject[] pauseButtons = GameObject.FindGameObjectsWithTag("GamePlayBtns");
		
		foreach(GameObject pauseButton in pauseButtons){
			pauseButton.SetActive(false);
		}

		if(GameObject.FindGameObjectWithTag("Analytics")!= null){
			ref_analytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
		}
		
		if (ref_analytics){
			ref_analytics.LogScreen("Stage Completed");
			ref_analytics.LogEvent(new EventHitBuilder()
				.SetEventCategory("LevelStatus")
				.SetEventAction(" Successed On: Mission "+Singleton<MissionController>.Instance.selectedMission+" Level "+Singleton<MissionController>.Instance.selectedLevel)
				.SetEventValue(Singleton<MissionController>.Instance.selectedLevel));
		}
		
		if(GameObject.Find("GoogleMobileAdsObj")!=null)
		{
			GameObject.Find("GoogleMobileAdsObj").SendMessage("show_start_app_ads");
		}
		
	}
	// Update is called once per frame
	private void Update () {
		
		// Labels are rewritten each frame from values fixed in Start.
		_label_HeadShot.text = headShots.ToString();
		_label_RewardCoins.text = rewardCoins.ToString();
		_label_TotalCoins.text = totalCoins.ToString();
	}
	
	//-----------------Buttons--------------
	
	//  Click to quit
	public void BtnPressed_Quit(){
		GameObject.Find("SoundManagerGamePlay").SendMessage("playBtnClickSound",SendMessageOptions.DontRequireReceiver);
		GenerateFadeIn();
		// LoadGame codes: 1 main menu, 2 retry, 3 next stage.
		StartCoroutine(LoadGame(1));
	}
	
	//  Click to retry
	public void BtnPressed_Retry(){
		GameObject.Find("SoundManagerGamePlay").SendMessage("playBtnClickSound",SendMessageOptions.DontRequireReceiver);
		GenerateFadeIn();
		StartCoroutine(LoadGame(2));
	}
	
	//  Click to next stage
	public void BtnPressed_Next(){
		GameObject.Find("SoundManagerGamePlay").SendMessage("playBtnClickSound",SendMessageOptions.DontRequireReceiver);
		GenerateFadeIn();
		StartCoroutine(LoadGame(3));
	}
	
	//  Fade in level
	private void GenerateFadeIn(){
		Time.timeScale = 1;
		GameObject[] pauseButtons = GameObject.FindGameObjectsWithTag("GamePlayBtns");
		
		foreach(GameObject pauseButton in pauseButtons){
			pauseButton.SetActive(false);
		}
		
		_fadeIn = Instantiate(Resources.Load("Fade_In_Complete") ,Vector3.zero,Quaternion.identity) as GameObject;
		_fadeIn.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
		_fadeIn.transform.localPosition = Vector3.zero;
		_fadeIn.transform.localScale = Vector3.one;
	}
	
	IEnumerator LoadGame(int typ){
		loadingScreen.SetActive(true);
		
		// WaitForSeconds runs on scaled time; GenerateFadeIn has already set timeScale to 1, so a
		// paused game still reaches the load.
		yield return new WaitForSeconds(3);
		
		if(typ == 1){
			Application.LoadLevel("MainMenu");
		}
		
		if(typ == 2){
			// StageCompleted already advanced selectedLevel, so retry steps it back: finishing
			// level 4 leaves 5, and this restores 4 before reloading.
			Singleton<MissionController>.Instance.selectedLevel--;
			Application.LoadLevel(Application.loadedLevel);
		}
		
		if(typ == 3){
			// With 15 levels, finishing level 15 leaves selectedLevel at 16, so mission selection
			// loads instead of the same scene.
			if(Singleton<MissionController>.Instance.selectedLevel > Singleton<MissionController>.Instance.GetTotalLevelsInSelectedMission()){
				Application.LoadLevel("MissionSelection");
			}else{
				Application.LoadLevel(Application.loadedLevel);
			}
		}
	}
}
