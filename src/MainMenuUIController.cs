/*
 * Drives the main menu. Start saves a first-run timestamp, greys out remove-ads if it was already
 * bought, slides in the bottom bar after a short delay, and finds the sound, in-app purchase and
 * analytics objects by name or tag. While enabled it listens for purchase callbacks; id 0 records
 * the remove-ads purchase, updates the button, sets an achievement flag once and shows a reward
 * panel. The other buttons play a click sound and then open settings or load the gun selection
 * scene, or they open the quit panel or store pages.
 */
using UnityEngine;



public class MainMenuUIController : MonoBehaviour {
	
	
	public TweenPosition BottonBarTweener;
	private MusicControllerUI musicControllerInstance;
	private OpenIABTest openIAB;
	
	public GameObject quitPanel;
	public GameObject RemoveAds;
	
	public GoogleAnalyticsV3 ref_analytics;
	
	/// <summary>
	/// Static, so it lasts across scene loads: the analytics session starts only on the first
	/// Start, while the screen and event logs run on every Start.
	/// </summary>
	public static bool is_analytics=false;
	
	/// <summary>
	/// Subscribes while enabled and unsubscribes when disabled, as TopBar does.
	/// </summary>
	void OnEnable(){
		OpenIABEventManager.uiCallBack += inAppSuccessCB;
	}
	
	void OnDisable(){
		OpenIABEventManager.uiCallBack -= inAppSuccessCB;
	}
	
	/// <summary>
	/// Only id 0 is handled; any other id is ignored.
	/// </summary>
	public void inAppSuccessCB(int id){		
		switch(id){
			case 0:
				Debug.Log(" CB Succces removeAdds");
			
				PlayerPrefs.SetInt("RemoveAdsStatus",1);
				UIRemoveAds();	
				AchievementUnlocked();
				InitializeCongratsPanel();
				PlayerPrefs.SetInt("CollectRewardIndex",0);
			
				break;
			
		}
	}

	void AchievementUnlocked(){
		
		// GetInt gives 0 for a missing key, so the flags are set on the first purchase only and
		// later purchases leave them alone.
		if(PlayerPrefs.GetInt("ach_0") == 0){		
			PlayerPrefs.SetInt("ach_0",1);
			PlayerPrefs.SetInt("ach_unlocked_0",1);
		}
	}
	
	void InitializeCongratsPanel(){		
	// The panel is parented under this object with unit scale. Its labels only show the amounts
	// "2" and "200"; nothing here adds currency.
	GameObject obj= Instantiate(Resources.Load("UIPrefab/CongratulationPanel")) as GameObject ;
	obj.transform.parent=gameObject.transform;
	obj.transform.localScale=Vector3.one;
		obj.GetComponent<CongratulationPanel>().jem.SetActive(true);
		obj.GetComponent<CongratulationPanel>().coin.SetActive(true);
		obj.GetComponent<CongratulationPanel>().jem_lbl.GetComponent<UILabel>().text="2";
		obj.GetComponent<CongratulationPanel>().coin_lbl.GetComponent<UILabel>().text="200";		
		obj.GetComponent<CongratulationPanel>().jem.transform.localPosition=new Vector3(115,-36,0);
		obj.GetComponent<CongratulationPanel>().coin.transform.localPosition=new Vector3(-50,-36,0);
	}
	
	void UIRemoveAds(){
		if(PlayerPrefs.GetInt("RemoveAdsStatus") == 1){
			// Turning off the collider on the button's parent stops any more remove-ads clicks.
			RemoveAds.transform.parent.GetComponent<BoxCollider>().enabled=false;
			RemoveAds.GetComponent<UISprite>().color=new Color(25,25,25,255);
		}
	}
	
	void Awake(){			
	}
	
	void  Start(){	
		// The HasKey check writes the timestamp on the first run only and keeps it after that.
		if(!PlayerPrefs.HasKey("InitialTimeInSeconds")){
			Debug.Log("HasKey init");
			// Convert.ToInt32 rounds the double seconds to the nearest whole number.
			PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));		
		}
		
		UIRemoveAds();
		
		// Invoke finds the method by its name string, so ShowBottonBar must keep that exact name.
		Invoke("ShowBottonBar",.2f);	
		
		// The SoundManager object must exist, since OptionMenuShow and PlayBtnClicked use this
		// instance.
		musicControllerInstance=GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
		
		GameObject inAppObj = GameObject.FindGameObjectWithTag("InApp");		
		// openIAB is set only when an object tagged InApp exists, and removeAds relies on it.
		if(inAppObj!= null) {
			openIAB = inAppObj.GetComponent<OpenIABTest>();
		}
		
		if(GameObject.FindGameObjectWithTag("Analytics")!= null) {
			ref_analytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
		}
		
		if(!is_analytics){
			is_analytics=true;
		if(ref_analytics){	
			ref_analytics.StartSession();
		}
		}
		
		if(ref_analytics){	
			ref_analytics.LogScreen("MainMenu");
			ref_analytics.LogEvent(new EventHitBuilder()
			                       .SetEventCategory("Mainmenu:")
			                       .SetEventAction("show"));
		}
		
		
	}
	
	public double TimeInSeconds(){        
        // Returns the seconds, fractions included, from the fixed UTC instant built here to now.
        System.DateTime epochDate = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        double totalSeconds = (System.DateTime.UtcNow - epochDate).TotalSeconds;
        return totalSeconds;
    }
	
	public void OptionMenuShow(){
		musicControllerInstance.playBtnClickSound();
		OptionMenuInitialize();
		HideBottonBar();
	}
	
	public void PlayBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		Application.LoadLevel("GunSelection");
	}
	
	public void HideBottonBar(){
		BottonBarTweener.Play(false);
	}
	
	public void ShowBottonBar(){
		BottonBarTweener.Play(true);
	}
	
	
	void OptionMenuInitialize(){
		// The settings prefab is placed under this object with unit scale; OptionMenuShow hides
		// the bottom bar after this.
		GameObject optionMenuPrefab=Instantiate(Resources.Load("UIPrefab/SettingsOptions"), this.transform.position, this.transform.rotation) as GameObject;
		optionMenuPrefab.transform.parent = this.gameObject.transform;	
		optionMenuPrefab.transform.localScale = Vector3.one;
	}
	
	public void removeAds(){		
		openIAB.purchaseRemoveAdds();
	}
	
	public void QuitButtonClicked(){
		quitPanel.SetActive(true);
	}

	public void Hot_Game_1 () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hotgame1");
	}

	public void Hot_Game_2 () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hotgame2");
	}

	public void Hot_Game_3 () {
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.hotgame3");
	}
}
