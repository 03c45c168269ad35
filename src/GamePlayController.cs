/*
 * Drives one stage from intro to result, taking chapter and level from MissionController. Start
 * sets the skybox, removes the unused city and calls InstantiateStage, which plays the stage's
 * intro camera animation, builds hurdles and sets the enemy target; FadeInOut then waits out that
 * animation and shows the mission statement. LoadRescoursesAfterFadeOut swaps the statement for
 * enemies, the player and gameplay buttons. EnemyKilled counts kills toward totalEnemies and
 * schedules StageCompleted, while GameOver and RestartGame handle failure and reload. The ads
 * object, when present, is told to hide its banner at several points.
 */
using UnityEngine;
using System.Collections;

public class GamePlayController : MonoBehaviour {
	/// <summary>
	/// _camNumber first holds the loaded intro camera prefab, then the scene instance that
	/// FadeInOut destroys.
	/// </summary>
	private GameObject _camNumber, _uiRoot;
	private Animation _animation;
	
	/// <summary>
	/// Both are 1-based: _chapterNumber comes from selectedMission and _wayPoint from
	/// selectedLevel, and each indexes enemyArray after subtracting one.
	/// </summary>
	private int _chapterNumber,_wayPoint;
	
	private HurldeGenerator _hurldeGenerator;
	private SliderValueReceiver _sliderValueReceiver;
	
	[HideInInspector]
	public int totalEnemies;
	
	[HideInInspector]
	public int enemyKilled;
	
	private SkyboxSetter _skyBoxSetter;
	private GameObject _fadeInOut,_missionStatementDisplayer,_player;
	private DisplayCurrentLevelTasks _displayCurrentLevelTasks;
	private SetPlayerPositionAndRange _setPlayerPositionAndRange;

	private GameObject enemies,btns_GamePlay;
	
	private GameObject _stageCompleted;
	private TerroistAnimController _terroistAnimController;
	
	private GameObject bloodMirrorSplatter;
	/// <summary>
	/// Set by the first StageCompleted run so later scheduled runs return early.
	/// </summary>
	private bool gameCompleted;
	
	//  CREATE THIS ARRAY EQUAL TO NUMBER OF STAGES AND CHAPTERS
	private int[,] enemyArray = new int[3,15] {{4,4,5,6,6,8,8,9,9,8,9,10,10,10,10},{6,6,6,8,11,11,11,11,11,11,11,11,11,11,11},{4,4,4,4,4,4,4,4,4,4,4,4,4,4,4}};

	/// <summary>
	/// Time scale goes back to 1 and both counters to 0, since RestartGame reloads this scene and
	/// time scale carries across loads.
	/// </summary>
	private void Awake(){
		if(GameObject.Find("GoogleMobileAdsObj")!=null)
		{
			GameObject.Find("GoogleMobileAdsObj").SendMessage("HideBanner");
		}
		
		Time.timeScale = 1;
		totalEnemies = 0;
		enemyKilled = 0;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		_uiRoot = GameObject.FindGameObjectWithTag("UIRoot");
		_hurldeGenerator = GameObject.FindGameObjectWithTag("HurldeGenerator").GetComponent<HurldeGenerator>();
	}
	
	// Use this for initialization
	private void Start () {
		InstantiateChapters();
		PlayerPrefs.SetInt("HeadShots",0);
		
		if(GameObject.Find("GoogleMobileAdsObj")!=null)
		{
			GameObject.Find("GoogleMobileAdsObj").SendMessage("HideBanner");
		}
	}
	
	private void InstantiateChapters(){
		
		if(GameObject.Find("GoogleMobileAdsObj")!=null)
		{
			GameObject.Find("GoogleMobileAdsObj").SendMessage("HideBanner");
		}
		
		_chapterNumber = Singleton<MissionController>.Instance.selectedMission;

		_skyBoxSetter = GameObject.FindGameObjectWithTag("SkyboxSetter").GetComponent<SkyboxSetter>();
		
		if(_skyBoxSetter!=null){
			_skyBoxSetter.SetSkyBoxWithMissions(_chapterNumber);
		}
		
		
		
		// Chapter 1 removes City3; chapters 2 and 3 remove City1; any other value keeps both.
		if(_chapterNumber == 1){
			Destroy(GameObject.FindGameObjectWithTag("City3"));
		}else if(_chapterNumber == 2){
			Destroy(GameObject.FindGameObjectWithTag("City1"));
		}else if(_chapterNumber == 3){
			Destroy(GameObject.FindGameObjectWithTag("City1"));
		}
		
		// Runs after _chapterNumber is set above, which it needs for its resource paths and enemy
		// lookup.
		InstantiateStage();
		
		if(GameObject.Find("GoogleMobileAdsObj")!=null)
		{
			GameObject.Find("GoogleMobileAdsObj").SendMessage("HideBanner");
		}
	}
	
	private void InstantiateStage(){
		
		if(GameObject.Find("GoogleMobileAdsObj")!=null)
		{
			GameObject.Find("GoogleMobileAdsObj").SendMessage("HideBanner");
		}
		
		_wayPoint = Singleton<MissionController>.Instance.selectedLevel;
		if(_chapterNumber == 1){
			// Chapter 1, level 3 loads Chapter1/Chapter_1_Cam_3.
			_camNumber = Resources.Load("Chapter1/Chapter_1_Cam_"+_wayPoint) as GameObject;
		}else if(_chapterNumber == 2){
			_camNumber = Resources.Load("Chapter2/Chapter_2_Cam_"+_wayPoint) as GameObject;
		}else if(_chapterNumber == 3){
			_camNumber = Resources.Load("Chapter3/Chapter_3_Cam_"+_wayPoint) as GameObject;			
		}
		// Replacing the prefab reference with the instance means the later Destroy removes the
		// scene copy, not the asset.
		_camNumber = Instantiate(_camNumber, _camNumber.transform.position, _camNumber.transform.rotation) as GameObject;
		_animation = _camNumber.GetComponent<Animation>();
		_animation.enabled = true;
		
		// The statement appears 0.2 s after the intro clip ends; a 6 s clip gives a 6.2 s wait.
		StartCoroutine(FadeInOut(_animation.clip.length+0.2f));

		_hurldeGenerator.GenerateHurdelsAccordingToChapterAndMissions(_chapterNumber, _wayPoint);
		
		// Chapter 2, level 5 reads enemyArray[1,4], which is 11.
		totalEnemies = enemyArray[_chapterNumber-1,_wayPoint-1];
		
		if(GameObject.Find("GoogleMobileAdsObj")!=null)
		{
			GameObject.Find("GoogleMobileAdsObj").SendMessage("HideBanner");
		}
	}
	
	IEnumerator FadeInOut(float animLength){
		
		if(GameObject.Find("GoogleMobileAdsObj")!=null)
		{
			GameObject.Find("GoogleMobileAdsObj").SendMessage("HideBanner");
		}
		
		yield return new WaitForSeconds(animLength);
		
		_fadeInOut = Resources.Load("Fade_In") as GameObject;
		Instantiate(_fadeInOut, _fadeInOut.transform.position, _fadeInOut.transform.rotation);
		
		_missionStatementDisplayer = Instantiate(Resources.Load("DisplayCurrentLevelTasks"),transform.position, transform.rotation) as GameObject;
		// Parented under UIRoot, then reset to the UI origin at unit scale so the prefab's own
		// pose does not offset it.
		_missionStatementDisplayer.transform.parent = _uiRoot.transform;
		_missionStatementDisplayer.transform.localPosition = Vector3.zero;
		_missionStatementDisplayer.transform.localRotation = Quaternion.identity;
		_missionStatementDisplayer.transform.localScale = Vector3.one;
		
		_displayCurrentLevelTasks = _missionStatementDisplayer.GetComponent<DisplayCurrentLevelTasks>();
		_displayCurrentLevelTasks.ShowMissionStatement(_chapterNumber,_wayPoint);
		
		Destroy(_camNumber);
	}
	
	/// <summary>
	/// Replaces the mission statement with the playable stage: fade-out, the stage's enemy set, the
	/// player placed for this chapter and level, and the gameplay buttons under UIRoot.
	/// </summary>
	public void LoadRescoursesAfterFadeOut(){
		
		_fadeInOut = Resources.Load("Fade_Out") as GameObject;
		Instantiate(_fadeInOut, _fadeInOut.transform.position, _fadeInOut.transform.rotation);
		
		Destroy(_missionStatementDisplayer);
		
		 // Chapter 1, level 2 loads Enemies/Chapter_1_Enemy_2 at the world origin.
		 enemies = Instantiate(Resources.Load("Enemies/Chapter_"+_chapterNumber+"_Enemy_"+_wayPoint) ,Vector3.zero,Quaternion.identity) as GameObject;
		_player = Instantiate(Resources.Load("PlayerController") ,Vector3.zero,Quaternion.identity) as GameObject;
		_setPlayerPositionAndRange = _player.GetComponent<SetPlayerPositionAndRange>();
		_setPlayerPositionAndRange.SetPositionAndRange(_chapterNumber,_wayPoint);
		
		btns_GamePlay = Instantiate(Resources.Load("Btns_GamePlay") ,Vector3.zero,Quaternion.identity) as GameObject;
		
		if(btns_GamePlay != null){
			btns_GamePlay.transform.parent = _uiRoot.transform;
			btns_GamePlay.transform.localPosition = Vector3.zero;
			btns_GamePlay.transform.localScale = Vector3.one;
		}
		
		// The buttons get the same enemy count as totalEnemies, read from enemyArray.
		btns_GamePlay.GetComponent<GamePlayButtonsController>().StartCallsFromGamePlayController(enemyArray[_chapterNumber-1,_wayPoint-1]);
		_sliderValueReceiver = btns_GamePlay.GetComponent<SliderValueReceiver>();
		_sliderValueReceiver.SetGunHundler();
		
		Resources.UnloadUnusedAssets();

	}
	
	public void EnemyKilled(){
		
		// Every kill at or past the total schedules StageCompleted 3.5 s later; gameCompleted
		// keeps the repeats from showing the panel twice.
		enemyKilled++;
		
		Debug.Log("enemyKilled : "+enemyKilled);
		Debug.Log("total enemy "+totalEnemies);
		
		if(enemyKilled >= totalEnemies){
				Invoke("StageCompleted",3.5f);
		}
	}
	
	private void StageCompleted(){
		if(gameCompleted){
			return;
		}
		Debug.Log("StageCompleted");
		gameCompleted = true;
		_stageCompleted = Instantiate(Resources.Load("Stage_Completed") ,Vector3.zero,Quaternion.identity) as GameObject;
		_stageCompleted.transform.parent = _uiRoot.transform;
		_stageCompleted.transform.localPosition = Vector3.zero;
		_stageCompleted.transform.localScale = Vector3.one;	
		
		// Advancing selectedLevel here makes the next reload play the following level; the
		// completion screen's retry steps it back.
		Singleton<MissionController>.Instance.UnLockedNextLevel();
		Singleton<MissionController>.Instance.selectedLevel++;

	}
	
	/// <summary>
	/// Shows the blood splatter, stops the player, tells each active enemy with a
	/// TerroistAnimController that the game is over, hides the gun view camera, and shows the
	/// game-over panel 2 s later.
	/// </summary>
	public void GameOver(){
		
		bloodMirrorSplatter = Instantiate(Resources.Load("GameOver_MirrorSplatter"), Vector3.zero, Quaternion.identity) as GameObject;
		bloodMirrorSplatter.transform.parent = _uiRoot.transform;
		bloodMirrorSplatter.transform.localPosition = new Vector3(1f, 1f, 1f);
		bloodMirrorSplatter.transform.localScale = Vector3.one;
		
		_player.GetComponent<FPSController>().gameOver = true;
		
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemies");
		
		foreach(GameObject enemy in enemies){
			if(enemy.activeInHierarchy){
				_terroistAnimController = enemy.GetComponent<TerroistAnimController>();
				if(_terroistAnimController!=null){
					_terroistAnimController.GameOver();
				}
			}
		}
		
		GameObject.FindWithTag("GunViewCam").SetActive(false);
		
		Invoke("CallToGameOver",2f);
	}
	
	private void CallToGameOver(){
		// Clears any other pending CallToGameOver, so GameOver calls made within the same 2 s
		// produce one panel.
		CancelInvoke("CallToGameOver");
		GameObject obj = Instantiate(Resources.Load("GameOver") ,Vector3.zero,Quaternion.identity) as GameObject;
		obj.transform.parent = _uiRoot.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Reloading the current scene reruns Awake, which resets time scale and both counters.
	/// </summary>
	public void RestartGame(){
		_fadeInOut = Resources.Load("Fade_In_Complete") as GameObject;
		Instantiate(_fadeInOut, _fadeInOut.transform.position, _fadeInOut.transform.rotation);
		Application.LoadLevel(Application.loadedLevel);
	}
}
