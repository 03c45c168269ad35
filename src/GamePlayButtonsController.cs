/*
 * Handles the in-game HUD and its buttons: fire, pause, restart, a zoom slider, touch start and
 * end, the kill counter and the row of bullet icons. StartCallsFromGamePlayController has to run
 * before the slider or touch handlers. It caches the player's gun handler, the input controller
 * and the camera's field of view, and sets gameStarts, which Update waits for before copying the
 * kill count into the labels.
 */
using UnityEngine;
using System.Collections;

public class GamePlayButtonsController : MonoBehaviour {
	private GunHanddle _gunHanddle;
	private float slider ;
	private float currentFOV;
	
	public UISlider slider1;
	
	public GameObject scopee;
	private FPSInputController fpscInput;

	private float BarValue;
	
	public bool gameStarts ;
	public bool gamePaused;
	public bool gameOver;
	
	//Game Enemy Killed controllers...
	private int totalEnemies;
	public UILabel label_EnemiesKilled;
	public UILabel label_EnemiesInTotal;
	
	private GamePlayController _gamePlayController;
	
	//Bullet Guis...
	public GameObject[] bullet_gui;
	public GameObject[] bullet_bg;
	private int current_bullet_number;
	private GameObject _pauseMenu;
	
	void Start()
	{
		player_reloaded();
	}
	/// <summary>
	/// enemyCount is the total shown on the HUD. The Update loop refreshes the labels only after
	/// this call sets gameStarts.
	/// </summary>
	public void StartCallsFromGamePlayController (int enemyCount)
	{
		totalEnemies = enemyCount;
		
		_gunHanddle = GameObject.FindGameObjectWithTag ("Player").GetComponent<GunHanddle>();
		
		slider1.gameObject.SetActive(true);
		
		fpscInput = GameObject.FindGameObjectWithTag ("Player").GetComponent<FPSInputController>();
		currentFOV = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<Camera>().fieldOfView;
		slider =0f;
		
		
		
		gameStarts = true;
		
		_gamePlayController = GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>();
	}
	
	void Update(){
		
		// While paused or over, the labels stop refreshing and keep their last numbers.
		if(gameStarts && gamePaused == false && gameOver == false && _gamePlayController != null){
			label_EnemiesKilled.text = _gamePlayController.enemyKilled.ToString();
			label_EnemiesInTotal.text = totalEnemies.ToString();
		}
	}
	
	public void BtnPressed_Fire(){
		if(_gunHanddle == null)
		{
			_gunHanddle = GameObject.FindGameObjectWithTag ("Player").GetComponent<GunHanddle>();
		}
		
		if(_gunHanddle != null)
		{
			_gunHanddle.Shoot();
		}
		
	}
	
	public void BtnPressed_Restart(){
		// Time.timeScale is global and survives a scene load, so it is reset to 1 here before
		// reloading, undoing the 0 set by the pause button.
		Time.timeScale = 1f;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void OnSliderChange ()
		{
			 slider = slider1.value;
				
					if(fpscInput == null)
					{
						fpscInput = GameObject.FindGameObjectWithTag ("Player").GetComponent<FPSInputController>();
					}
					
					if(fpscInput != null)
					{
					
				fpscInput.IncreseSliderValue(slider);
					}
				
				// The scope is toggled and Zoom called only when the slider crosses zero. Moving
				// from 0 to 0.3 turns the scope on once, moving on to 0.6 only passes the value to
				// the input controller, and returning to 0 turns it off.
				if(slider > 0.0f && scopee.activeInHierarchy == false)
				{
					scopee.SetActive(true);
					_gunHanddle.Zoom();
				}
				else if(slider == 0.0f && scopee.activeInHierarchy == true)
				{
					scopee.SetActive(false);
					_gunHanddle.Zoom();
				}
	}
	
	public void BtnPressed_Pause()
	{
		if(GameObject.FindGameObjectWithTag("Gun") != null)
		{
			GameObject.FindGameObjectWithTag("Gun").GetComponent<Gun>().isPaused = true;
		}
		
		GameObject.Find("SoundManagerGamePlay").SendMessage("playBtnClickSound", SendMessageOptions.DontRequireReceiver);
		
			_pauseMenu = Instantiate (Resources.Load("Menu_Pause"), Vector3.zero, Quaternion.identity) as GameObject;
			
			_pauseMenu.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
			_pauseMenu.transform.localPosition = Vector3.zero;
			_pauseMenu.transform.localScale = Vector3.one;
		
		Time.timeScale = 0f;
	}
	
	public void touchStart (){
		
		_gunHanddle.SendMessage("makeTouch" , true, SendMessageOptions.DontRequireReceiver);
	}
	
	public void touchEnd(){
		
		_gunHanddle.SendMessage ("makeTouch" , false, SendMessageOptions.DontRequireReceiver);
	}
	
	IEnumerator TimeScaleController(int temp){
		
		if(temp == 1){
			yield return new WaitForSeconds(0.2f);
		}
		
	}
	
	public void player_shooted(){
		if(current_bullet_number > 0)
		{
			bullet_gui[current_bullet_number].SetActive(false);
		}
		current_bullet_number = current_bullet_number - 1;
	}
	
	public void player_reloaded(){
		
		GunsModel _gunsModel = Singleton<WeaponsController>.Instance.GetGunModel();
		
		if(_gunsModel != null)
		{
			current_bullet_number = Singleton<WeaponsController>.Instance.GetGunModel().GetGunClipSize();
		}
		else
		{
			current_bullet_number = 38;
		}
		
		// Integer division by 38 gives the number of icons to show, starting at index 1. A clip of
		// 38 gives 1 icon and 76 gives 2, while any clip under 38 gives 0, so the loop shows
		// nothing.
		current_bullet_number = current_bullet_number/38;
		
		for(int a = 1; a <= current_bullet_number; a++)
		{
			bullet_gui[a].SetActive(true);
			bullet_bg[a].SetActive(true);
		}
	}
	
}
