/*
 * Gun upgrade screen for the selected gun's four stats: zoom, range, stability and clip size. When
 * a stat's index has reached its progress bar count, the stat button hides the buy button.
 * Otherwise it asks the GunsModel to prepare that stat, reads back a width-and-cost string,
 * highlights that stat's bar at the width and puts the cost on the buy label. Buying re-reads the
 * cost from that label and opens either a confirmation panel or a not-enough-coins panel, both
 * found on the RunTimePanelsShow object.
 */
using UnityEngine;

public class UpgradeUIController : MonoBehaviour {
	
	public GameObject GunUpgradeBtn;
	public GameObject GunUpgradeLbl;
	
	public GameObject StatsUIZoomInc;
	public GameObject StatsUIRangeInc;
	public GameObject StatsUIStabilityInc;
	public GameObject StatsUIClipSizeInc;
	
	GameObject RunTimePanelsShow;

	MusicControllerUI musicControllerInstance;
	
	// Use this for initialization
	void Start () {
		musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();

		RunTimePanelsShow = GameObject.Find("RunTimePanelsShow").gameObject;
	}
	
	void ConfirmationPanelShow(string lblVal, string imgVal){
		
		RunTimePanelsShow.GetComponent<ConfirmationController>().InitializeConfirmationPanel();
		
		RunTimePanelsShow.GetComponent<ConfirmationController>().SetLabelText(lblVal);
		
		RunTimePanelsShow.GetComponent<ConfirmationController>().SetImage(imgVal);
		
	}
	
	void CoinsPanelShow(){
		
		RunTimePanelsShow.GetComponent<NotEnoughCoins>().InitializeCoinsPanel();
		
	}
	
	public void ZoomBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		// The stat is maxed out when the zoom index is at or past the number of zoom progress bar
		// pieces, and then the buy button and all four highlights are hidden. The other three stat
		// buttons repeat this with their own index and array, passing 1, 2 and 3 to
		// SplitGunStatsValue where zoom passes 0.
		if(WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().GetZoomIndex() >= (WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().ZoomProgBarUI.Length)){
			GunUpgradeBtn.SetActive(false);
			ForeGroundBGShowOrHide(false,false,false,false);
		}else{
			
			GunUpgradeBuyBtnShow();
			
			WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().SplitGunStatsValue(0);
			
			ZoomUI(SplitUIAndCostValues());
		}
	}
	
	public void RangeBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		if(WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().GetRangeIndex() >= (WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().RangeProgBarUI.Length)){
			GunUpgradeBtn.SetActive(false);
			ForeGroundBGShowOrHide(false,false,false,false);
		}else{
			GunUpgradeBuyBtnShow();
			
			WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().SplitGunStatsValue(1);
			
			RangeUI(SplitUIAndCostValues());
		}
	}
	
	public void StabilityBtnClicked(){
		
		musicControllerInstance.playBtnClickSound();
		if(WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().GetStabilityIndex() >= (WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().StabilityProgBarUI.Length)){
			GunUpgradeBtn.SetActive(false);
			ForeGroundBGShowOrHide(false,false,false,false);
		}else{
			GunUpgradeBuyBtnShow();
			
			WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().SplitGunStatsValue(2);
			
			StabilityUI(SplitUIAndCostValues());
		}
	}
	
	public void ClipSizeBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		
		if(WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().GetClipSizeIndex() >= (WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().ClipSizeProgBarUI.Length)){
			GunUpgradeBtn.SetActive(false);
			ForeGroundBGShowOrHide(false,false,false,false);
		}else{
			GunUpgradeBuyBtnShow();
			
			WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().SplitGunStatsValue(3);
			
			ClipSizeUI(SplitUIAndCostValues());
		}
	}
	
	void GunUpgradeBuyBtnShow(){
		GunUpgradeBtn.SetActive(true);
	}
	
	
	/// <summary>
	/// Expects a string of the form width-cost, for example 120-500: the cost part 500 goes to the
	/// buy label as text and 120 is returned as the bar width. Convert.ToInt16 throws if the first
	/// part is not a number in the short range.
	/// </summary>
	public int SplitUIAndCostValues(){
		
		
		string getValue = WeaponsController.Instance.GunModelArray[GetGunIndex()].GetComponent<GunsModel>().GetGunArrayReadValues();
		
		string[] parts = getValue.Split('-');
		
		print("SplitUIAndCostValues "+getValue);
		
		Cost(parts[1]);
		
		return System.Convert.ToInt16(parts[0]);
	}
	
	
	
	public void ZoomUI(int val){
		
		// Stores 1 for zoom, while RangeUI, StabilityUI and ClipSizeUI store 2, 3 and 4.
		PlayerPrefs.SetInt("UpgradeCurrentButtonClick", 1);
		
		ForeGroundBGShowOrHide(true,false,false,false);
		
		StatsUIZoomInc.GetComponent<UISprite>().width = val;
	}
	
	public void RangeUI(int val){
		
		PlayerPrefs.SetInt("UpgradeCurrentButtonClick", 2);
		
		ForeGroundBGShowOrHide(false,true,false,false);
		
		StatsUIRangeInc.GetComponent<UISprite>().width = val;
	}
	
	public void StabilityUI(int val){
			
		PlayerPrefs.SetInt("UpgradeCurrentButtonClick", 3);
		
		ForeGroundBGShowOrHide(false,false,true,false);
		
		StatsUIStabilityInc.GetComponent<UISprite>().width = val;
	}
	
	public void ClipSizeUI(int val){
		
		PlayerPrefs.SetInt("UpgradeCurrentButtonClick", 4);
		
		ForeGroundBGShowOrHide(false,false,false,true);
		
		StatsUIClipSizeInc.GetComponent<UISprite>().width = val;
	}
	
	public void Cost(string val){
		GunUpgradeLbl.GetComponent<UILabel>().text = val;
	}
	
	public void BuyBtnClicked(){
		
		PlayerPrefs.SetString("ComingFromWhichScreen", "Upgrade");
		
		// The cost is read back from the label text set by Cost, so int.Parse throws if the label
		// holds anything but an integer.
		string cost = GunUpgradeLbl.GetComponent<UILabel>().text;
		
		if(StoreManager.Instance.canBuyCoinsItem(int.Parse(cost))){
			ConfirmationPanelShow(cost,"coin_icon");
			PlayerPrefs.SetString("ButtonName", "coin_button");
			// Only the branch with enough coins writes the button name and cost.
			PlayerPrefs.SetInt("updateValue", int.Parse(cost));
		}else{
			CoinsPanelShow();
		}
	}
	
	public void ForeGroundBGShowOrHide(bool zoom, bool range, bool stability, bool clipSize){
		StatsUIZoomInc.SetActive(zoom);
		StatsUIRangeInc.SetActive(range);
		StatsUIStabilityInc.SetActive(stability);
		StatsUIClipSizeInc.SetActive(clipSize);
	}
	
	//helper methods for get gun stats class
	public int GetGunIndex(){
		// Reads only the last character of the selected gun name: Gun0 gives 0, Gun3 gives 3 and
		// Gun12 would give 2, while a non-digit gives -1.
		string saveCurrentGunOnScreen = WeaponsController.Instance.GetSelectedGun();
		char c = saveCurrentGunOnScreen[saveCurrentGunOnScreen.Length-1];
		return (int)char.GetNumericValue(c);
	}
}
