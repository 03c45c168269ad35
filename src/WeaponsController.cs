/*
 * Singleton that owns the gun prefabs and the four stat bars on the weapons screen. Awake marks
 * Gun0 as bought, makes sure every gun's stats are written, then sizes the stat bars for the
 * selected gun. Ownership and selection live in PlayerPrefs: each gun name plus _BuyingStatus
 * holds 1 once bought, and SelectedGun holds the chosen name, Gun0 by default. A gun's array index
 * comes from the last character of its name.
 */
using UnityEngine;

public class WeaponsController : Singleton<WeaponsController> {

	//for multiple gun
	public GameObject[] GunModelArray;
	GunsModel gunModel;
	
	public GameObject StatsUIZoom;
	public GameObject StatsUIRange;
	public GameObject StatsUIStability;
	public GameObject StatsUIClipSize;
	
	//test variable
	public int totalNumberOfGuns;

	/// <summary>
	/// Gun0 is marked bought on every Awake, so the default selection is always owned.
	/// </summary>
	void Awake () {
		SetIsGunBuy("Gun0",1);
		
		InitializeGunStats();
		
		UpdateGunStatsUI();
		
	}
	
	void InitializeGunStats(){
		// The Gun0Zoom key separates first run from later runs. On first run the first
		// totalNumberOfGuns guns start at their minimum stats; on later runs each stat is written
		// back with its current value.
		if(!PlayerPrefs.HasKey("Gun0Zoom")){
			//if daata doesn't exist then called the func for multiple guns
			for (int i = 0; i < totalNumberOfGuns; i++) {
				
				gunModel = GunModelArray[i].GetComponent<GunsModel>();
				
				gunModel.SetGunZoom(gunModel.gunZoomMin);
				gunModel.SetGunRange(gunModel.gunRangeMin);
				gunModel.SetGunStability(gunModel.gunStabilityMin);
				gunModel.SetGunClipSize(gunModel.gunClipSizeMin);
			}
			
		}else{
			for (int i = 0; i < totalNumberOfGuns; i++) {
				
				gunModel = GunModelArray[GetGunIndex()].GetComponent<GunsModel>();
				
				//reset the data after rebuy
				gunModel.SetGunZoom(gunModel.GetGunZoom());
				gunModel.SetGunRange(gunModel.GetGunRange());
				gunModel.SetGunStability(gunModel.GetGunStability());
				gunModel.SetGunClipSize(gunModel.GetGunClipSize());
				
			}
		}
	}
	
	public void UpdateGunStatsUI(){
		if(GunModelArray == null){
			return;
		}
		
		gunModel = GunModelArray[GetGunIndex()].GetComponent<GunsModel>();
		
		StatsUIZoom.GetComponent<UISprite>().width = gunModel.GetGunZoom();
		StatsUIRange.GetComponent<UISprite>().width = gunModel.GetGunRange();
		StatsUIStability.GetComponent<UISprite>().width = gunModel.GetGunStability();
		StatsUIClipSize.GetComponent<UISprite>().width = gunModel.GetGunClipSize();
	}
	
	public void GetGunStatsUI(){
	
		if(GunModelArray == null){
			return;
		}
		
				// Uses the SaveCurrentGunOnScreen preference instead of SelectedGun. It must hold
				// a non-empty name ending in the gun's index digit.
				string saveCurrentGunOnScreen = PlayerPrefs.GetString("SaveCurrentGunOnScreen");
		char c = saveCurrentGunOnScreen[saveCurrentGunOnScreen.Length-1];
		int _gunArrayIndex = (int)char.GetNumericValue(c);
		
		gunModel = GunModelArray[_gunArrayIndex].GetComponent<GunsModel>();
		
		StatsUIZoom.GetComponent<UISprite>().width = gunModel.GetGunZoom();
		StatsUIRange.GetComponent<UISprite>().width = gunModel.GetGunRange();
		StatsUIStability.GetComponent<UISprite>().width = gunModel.GetGunStability();
		StatsUIClipSize.GetComponent<UISprite>().width = gunModel.GetGunClipSize();
	}
	
	public GunsModel GetGunModel(){
		if(GunModelArray == null){
			return null;
		}
		
		return GunModelArray[GetGunIndex()].GetComponent<GunsModel>();
	}
	
	public int GetGunIndex(){
		string saveCurrentGunOnScreen = WeaponsController.Instance.GetSelectedGun();
		char c = saveCurrentGunOnScreen[saveCurrentGunOnScreen.Length-1];
		return (int)char.GetNumericValue(c);
	}
	
	
	//chosen gun    
	public void SaveSelectedGun(string gunName){
		// Only owned guns can become the selection, and others are ignored.
		if(IsGunBuyAlready(gunName)){
			SetSelectedGun(gunName);
		}
	}
	
	public void SetSelectedGun(string gunName){
		PlayerPrefs.SetString("SelectedGun", gunName);
	}
	
	//get selected gun
	public string  GetSelectedGun(){
		//by default the first gun that we bought by default
		return PlayerPrefs.GetString("SelectedGun", "Gun0");
	}
	
	
	//buy gun - second thing
	public bool IsGunBuyAlready(string gunName){
		if(GetIsGunBuy(gunName) == 1){//1 means buy already
			return true;
		}else{
			return false;
		}
	}
	
	//gun buy status setter - first thing
	public void SetIsGunBuy(string gunName, int val){
		PlayerPrefs.SetInt(gunName+"_BuyingStatus", val);
	}
	
	//getter gun buy status
	int GetIsGunBuy(string gunName){
		// A missing key reads as 0, so an unknown gun counts as not bought.
		return PlayerPrefs.GetInt(gunName+"_BuyingStatus");
	}
}
