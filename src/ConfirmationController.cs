/*
 * Runs the shared buy-confirmation dialog. Other screens first store a pending purchase in
 * PlayerPrefs ("ButtonName", "updateValue") along with the screen they came from
 * ("ComingFromWhichScreen"), then open the panel. On confirm, the stored price comes off the jem
 * or coin balance and the top bar is refreshed. The screen key then picks what is granted: a gun
 * unlock with a congratulation panel, one step of a gun upgrade, or a full energy refill. Confirm
 * and cancel both clear the pending price keys and destroy this GameObject.
 */
using UnityEngine;

public class ConfirmationController : MonoBehaviour {

	/// <summary>
	/// Both are found by name in AssigningReferences, and SetLabelText and SetImage dereference
	/// them, so that call must come first.
	/// </summary>
	private GameObject label;
	private GameObject image;
    private MusicControllerUI musicControllerInstance;
	private TopBar topBarInstance;
	
	private ArsenalTypeController arsenalTypeControllerInstance;
	private UpgradeUIController upgradeUIControllerInstance;
	
	/// <summary>
	/// Hold the pending price and currency button as last read from PlayerPrefs in
	/// UpdateCoinsOrJems.
	/// </summary>
	[HideInInspector]
	public int update_val;
	[HideInInspector]
	public string button_name;
	/// <summary>
	/// The arsenal and upgrade controllers are looked up only when "BottomBarArsenal" exists in the
	/// scene, and otherwise stay null. So the GunSelection and Upgrade branches of
	/// UpdateUIsAndPlayerPrefValue need a scene holding both bottom bars.
	/// </summary>
	void Start () {
        musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
		topBarInstance = GameObject.Find("UI Root").GetComponent<TopBar>();
		
		if(GameObject.Find("BottomBarArsenal") != null){
			arsenalTypeControllerInstance  = GameObject.Find ("BottomBarArsenal").GetComponent<ArsenalTypeController>();
			upgradeUIControllerInstance = GameObject.Find ("BottomBarUpgrade").GetComponent<UpgradeUIController>();
		}
		
	}
	public void AssigningReferences(){
		label = GameObject.Find ("ConfirmationLabel").gameObject;
		image = GameObject.Find ("ConfirmationImage").gameObject;
	}
	public void InitializeConfirmationPanel(){
		// The prefab is loaded and instantiated on every call, so each call adds a new panel under
		// UI Root.
		GameObject confirmationPanel = (GameObject)Instantiate (Resources.Load("UIPrefab/ConfirmationPanel"));
		
		confirmationPanel.transform.parent =  GameObject.Find("UI Root").transform;
		// Assigning a parent keeps the world scale, which can change the local scale under UI
		// Root, so it is reset to one.
		confirmationPanel.transform.localScale = Vector3.one;

		// Must run after instantiation so GameObject.Find can locate the new panel's label and
		// image.
		AssigningReferences();
	}
	
	public void SetLabelText(string val){
		label.GetComponent<UILabel>().text = val;
	}
	public void SetImage(string val){
		image.GetComponent<UISprite>().spriteName = val;
	}
	public void CancelBtnClicked(){
        musicControllerInstance.playBtnClickSound();
		// Cleared as after a confirm, so a later confirm charges nothing for the cancelled purchase.
		PlayerPrefs.SetString("ButtonName",string.Empty);
		PlayerPrefs.SetInt("updateValue",0);

		Destroy(this.gameObject);
	}
	
	public void ConfirmationBtnClicked(){
        musicControllerInstance.playBtnClickSound();
		
		// Charging runs first. The energy-refill step runs whenever the screen key is
		// "EnergyRefill", whether or not a currency button was stored.
		UpdateCoinsOrJems();
		UpdateUIAndPlayerPrefsOfEnergyRefill();
		
		Destroy(this.gameObject);
	}
	/// <summary>
	/// For "EnergyRefill" it takes a fixed 10 jems, matching the price EnergyRefill puts on the
	/// panel. It then sets energy through EnergyHandler, redraws the energy icons, hides the
	/// countdown label and destroys the refill panel clone.
	/// </summary>
	public void UpdateUIAndPlayerPrefsOfEnergyRefill(){
		string checkString = PlayerPrefs.GetString("ComingFromWhichScreen");

		if(checkString == "EnergyRefill"){
		
			Singleton<StoreManager>.Instance.DecrementJems(10);
			topBarInstance.UpdateJemsUI();
			EnergyHandler.SetEnergy(8);
			GameObject.Find("TopBar").transform.FindChild("Energy_Panel").GetComponent<EnergyUI>().PlusOrMinusEnergyLevel();
			GameObject.Find("TopBar").transform.FindChild("Energy_Panel").GetComponent<EnergyTimer>().EnergyRefillTimerLbl.SetActive(false);
			Destroy(GameObject.Find("EnergyRefill_Panel(Clone)"));
		}
	}
	
	/// <summary>
	/// Reached only from UpdateCoinsOrJems after a charge. Screen values other than "GunSelection"
	/// and "Upgrade" do nothing here.
	/// </summary>
	public void UpdateUIsAndPlayerPrefValue(){ 
		
		string checkString = PlayerPrefs.GetString("ComingFromWhichScreen");
		
		if(checkString == "GunSelection"){
			// The gun on screen is marked bought and selected. The selected gun's index then
			// drives the one-time achievement, the congratulation panel, and the
			// "CollectRewardIndex" key that CongratulationPanel reads to pay out.
			arsenalTypeControllerInstance.gun_buy_btn.SetActive(false);
			Singleton<WeaponsController>.Instance.SetIsGunBuy(arsenalTypeControllerInstance.GetCurrentGunOnScreen(),1);
			Singleton<WeaponsController>.Instance.SetSelectedGun(arsenalTypeControllerInstance.GetCurrentGunOnScreen());	
			int gunIndex = Singleton<WeaponsController>.Instance.GetGunIndex();
			
			AchievementUnlocked(gunIndex);
			InitializeCongratsPanel(gunIndex);
			
			PlayerPrefs.SetInt("CollectRewardIndex",gunIndex);
			
		}else if(checkString == "Upgrade"){
			UpgradeUpdate();
		}
	}
	
	private void AchievementUnlocked(int gunindex){
	
		// Both keys are written only the first time a given gun index is bought. "ach_unlocked_"
		// is set alongside but not read in this class.
		if(PlayerPrefs.GetInt("ach_"+gunindex,0) == 0){
			PlayerPrefs.SetInt("ach_"+gunindex,1);
			PlayerPrefs.SetInt("ach_unlocked_"+gunindex,1);		
		}
	}
	
	/// <summary>
	/// The gun index is not used here: the labels always read 1 jem and 300 coins. The amount
	/// actually granted is chosen by CongratulationPanel from "CollectRewardIndex".
	/// </summary>
	private void InitializeCongratsPanel(int gunindex){
		GameObject congratsPanel = (GameObject)Instantiate (Resources.Load("UIPrefab/CongratulationPanel"));
		
		congratsPanel.transform.parent =  GameObject.Find("UI Root").transform;
		congratsPanel.transform.localScale = Vector3.one;
		
		congratsPanel.GetComponent<CongratulationPanel>().jem.SetActive(true);
		congratsPanel.GetComponent<CongratulationPanel>().coin.SetActive(true);
		congratsPanel.GetComponent<CongratulationPanel>().jem_lbl.GetComponent<UILabel>().text = "1";
		congratsPanel.GetComponent<CongratulationPanel>().coin_lbl.GetComponent<UILabel>().text = "300";
		
		congratsPanel.GetComponent<CongratulationPanel>().jem.transform.localPosition = new Vector3(115,-36f,0);
		congratsPanel.GetComponent<CongratulationPanel>().coin.transform.localPosition = new Vector3(-50,-36f,0);
	}
	
	/// <summary>
	/// "UpgradeCurrentButtonClick" picks the stat: 1 zoom, 2 range, 3 stability, 4 clip size. Each
	/// branch follows the same pattern over that stat's progress-bar and cost arrays, and each cost
	/// array must be at least as long as its bar array.
	/// </summary>
	private void UpgradeUpdate(){
		GunsModel gunUpgrade = Singleton<WeaponsController>.Instance.GunModelArray[upgradeUIControllerInstance.GetGunIndex()].GetComponent<GunsModel>();
		
		if(PlayerPrefs.GetInt("UpgradeCurrentButtonClick") == 1)
		{
			// Example with ZoomProgBarUI of length 5 and a stored index of 3: the index becomes 4
			// (< 5), so 4 is stored, the bar shows element 4, the cost label shows ZoomCost[4],
			// and the gun's zoom takes element 3. On the next confirm it becomes 5 (== length):
			// zoom takes element 4, 5 is stored, and the upgrade button and foreground are hidden.
			// An index already at the length passes neither test and changes nothing.
			int zoomIndex = gunUpgrade.GetZoomIndex();
			zoomIndex++;
			if(zoomIndex < gunUpgrade.ZoomProgBarUI.Length )
			{
				gunUpgrade.SetZoomIndex(zoomIndex);
				upgradeUIControllerInstance.ZoomUI(gunUpgrade.ZoomProgBarUI[zoomIndex]);
				upgradeUIControllerInstance.Cost(gunUpgrade.ZoomCost[zoomIndex].ToString());
				gunUpgrade.SetGunZoom(gunUpgrade.ZoomProgBarUI[zoomIndex-1]);
				
				Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
			}else if(zoomIndex == gunUpgrade.ZoomProgBarUI.Length)
			{
				gunUpgrade.SetGunZoom(gunUpgrade.ZoomProgBarUI[zoomIndex-1]);
				Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
				gunUpgrade.SetZoomIndex(zoomIndex);
				upgradeUIControllerInstance.GunUpgradeBtn.SetActive(false);
				upgradeUIControllerInstance.ForeGroundBGShowOrHide(false,false,false,false);
			}
			
			
		}else if(PlayerPrefs.GetInt("UpgradeCurrentButtonClick") == 2){
			
			int rangeIndex = gunUpgrade.GetRangeIndex();
			rangeIndex++;
			if(rangeIndex < gunUpgrade.RangeProgBarUI.Length )
			{
				gunUpgrade.SetRangeIndex(rangeIndex);
				upgradeUIControllerInstance.RangeUI(gunUpgrade.RangeProgBarUI[rangeIndex]);
				upgradeUIControllerInstance.Cost(gunUpgrade.RangeCost[rangeIndex].ToString());
				gunUpgrade.SetGunRange(gunUpgrade.RangeProgBarUI[rangeIndex-1]);
				Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
			}else if(rangeIndex == gunUpgrade.RangeProgBarUI.Length){
				gunUpgrade.SetGunRange(gunUpgrade.RangeProgBarUI[rangeIndex-1]);
				Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
				gunUpgrade.SetRangeIndex(rangeIndex);
				upgradeUIControllerInstance.GunUpgradeBtn.SetActive(false);
				upgradeUIControllerInstance.ForeGroundBGShowOrHide(false,false,false,false);
			}
			
		}else if(PlayerPrefs.GetInt("UpgradeCurrentButtonClick") == 3){
			
			int stabilityIndex = gunUpgrade.GetStabilityIndex();
			stabilityIndex++;
			if(stabilityIndex < gunUpgrade.StabilityProgBarUI.Length )
			{
				gunUpgrade.SetStabilityIndex(stabilityIndex);
				upgradeUIControllerInstance.StabilityUI(gunUpgrade.StabilityProgBarUI[stabilityIndex]);
				gunUpgrade.SetGunStability(gunUpgrade.StabilityProgBarUI[stabilityIndex-1]);
				Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
				upgradeUIControllerInstance.Cost(gunUpgrade.StabilityCost[stabilityIndex].ToString());
			
			}else if(stabilityIndex == gunUpgrade.StabilityProgBarUI.Length){
				gunUpgrade.SetGunStability(gunUpgrade.StabilityProgBarUI[stabilityIndex-1]);
				Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
				gunUpgrade.SetStabilityIndex(stabilityIndex);
				upgradeUIControllerInstance.GunUpgradeBtn.SetActive(false);
				upgradeUIControllerInstance.ForeGroundBGShowOrHide(false,false,false,false);
			}
			
		}else if(PlayerPrefs.GetInt("UpgradeCurrentButtonClick") == 4){
			
			int clipSizeIndex = gunUpgrade.GetClipSizeIndex();
			clipSizeIndex++;
			if(clipSizeIndex < gunUpgrade.ClipSizeProgBarUI.Length )
			{
				gunUpgrade.SetClipSizeIndex(clipSizeIndex);
				upgradeUIControllerInstance.ClipSizeUI(gunUpgrade.ClipSizeProgBarUI[clipSizeIndex]);
				gunUpgrade.SetGunClipSize(gunUpgrade.ClipSizeProgBarUI[clipSizeIndex-1]);
				Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
				
				upgradeUIControllerInstance.Cost(gunUpgrade.ClipSizeCost[clipSizeIndex].ToString());
			}else if(clipSizeIndex == gunUpgrade.ClipSizeProgBarUI.Length){
				gunUpgrade.SetGunClipSize(gunUpgrade.ClipSizeProgBarUI[clipSizeIndex-1]);
				Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
				gunUpgrade.SetClipSizeIndex(clipSizeIndex);
				upgradeUIControllerInstance.GunUpgradeBtn.SetActive(false);
				upgradeUIControllerInstance.ForeGroundBGShowOrHide(false,false,false,false);
			}
			
		}
	}
	
	/// <summary>
	/// Reads both balances fresh from StoreManager, so the labels reflect the charge just made.
	/// </summary>
	private void UpdateUI(){
		topBarInstance.coin_Lbl.GetComponent<UILabel>().text = Singleton<StoreManager>.Instance.GetCoinsCount().ToString(); 
		topBarInstance.jem_Lbl.GetComponent<UILabel>().text = Singleton<StoreManager>.Instance.GetJemsCount().ToString();
	}
	private void UpdateCoinsOrJems(){	
		button_name = PlayerPrefs.GetString("ButtonName");
		update_val = PlayerPrefs.GetInt("updateValue");

		// Only "jem_button" and "coin_button" charge anything. Any other value, including the
		// cleared one, skips both the charge and the gun and upgrade branches.
		if(button_name == "jem_button"){
			Singleton<StoreManager>.Instance.DecrementJems(update_val);
			UpdateUI();
			UpdateUIsAndPlayerPrefValue();	
		}else if(button_name == "coin_button"){
			Singleton<StoreManager>.Instance.DecrementCoins(update_val);
			UpdateUI();
			UpdateUIsAndPlayerPrefValue();
		}
		// Clearing both keys means a second confirm without a new purchase charges nothing.
		PlayerPrefs.SetString("ButtonName",string.Empty);
		PlayerPrefs.SetInt("updateValue",0);
	}
}
