using UnityEngine;

/// <summary>
/// Arsenal bottom bar: shows one gun at a time (its model, its stat bars and, when it is not owned,
/// the buy button), walks the guns with next and previous, and hands a gun purchase to the
/// confirmation panel as UpgradeUIController does for upgrades.
/// </summary>
public class ArsenalTypeController : MonoBehaviour {

	public GameObject gun_buy_btn;

	GameObject RunTimePanelsShow;
	GameObject gunPreview;

	MusicControllerUI musicControllerInstance;

	void Start () {
		musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();

		// Needs a "RunTimePanelsShow" object carrying ConfirmationController, NotEnoughCoins and
		// NotEnoughJems.
		RunTimePanelsShow = GameObject.Find("RunTimePanelsShow").gameObject;
	}

	/// <summary>
	/// Replaces the preview with gunName's model, saves it as the gun on screen for its stat bars,
	/// and selects it when owned.
	/// </summary>
	public void InitializeGun(string gunName){
		WeaponsController weapons = Singleton<WeaponsController>.Instance;
		Destroy(gunPreview);
		gunPreview = (GameObject)Instantiate(weapons.GunModelArray[GunIndex(gunName)]);
		PlayerPrefs.SetString("SaveCurrentGunOnScreen", gunName);
		weapons.GetGunStatsUI();
		BuyBtnshowOrHide(!weapons.IsGunBuyAlready(gunName));
		weapons.SaveSelectedGun(gunName);
	}

	public string GetCurrentGunOnScreen(){
		return PlayerPrefs.GetString("SaveCurrentGunOnScreen");
	}

	public void BuyBtnshowOrHide(bool show){
		gun_buy_btn.SetActive(show);
	}

	public void CheckToDestroyPreGunIfNotBuy(){
		if(!Singleton<WeaponsController>.Instance.IsGunBuyAlready(GetCurrentGunOnScreen())){
			Destroy(gunPreview);
		}
	}

	public void NextBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		ShowGunAfter(1);
	}

	public void PreviousBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		ShowGunAfter(-1);
	}

	/// <summary>
	/// Guns run Gun0..Gun(n-1) and wrap around at either end.
	/// </summary>
	void ShowGunAfter(int step){
		int count = Singleton<WeaponsController>.Instance.GunModelArray.Length;
		InitializeGun("Gun" + (GunIndex(GetCurrentGunOnScreen()) + step + count) % count);
	}

	public void CoinBuyBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		int price = Singleton<WeaponsController>.Instance.GunModelArray[GunIndex(GetCurrentGunOnScreen())].GetComponent<GunsModel>().CoinRateOfGunBuy;
		if(Singleton<StoreManager>.Instance.canBuyCoinsItem(price)){
			ConfirmationPanelShow("coin_button", price, "coin_icon");
		}else{
			RunTimePanelsShow.GetComponent<NotEnoughCoins>().InitializeCoinsPanel();
		}
	}

	public void JemBuyBtnClicked(){
		musicControllerInstance.playBtnClickSound();
		int price = Singleton<WeaponsController>.Instance.GunModelArray[GunIndex(GetCurrentGunOnScreen())].GetComponent<GunsModel>().DiamondRateOfGunBuy;
		if(Singleton<StoreManager>.Instance.canBuyJemsItem(price)){
			ConfirmationPanelShow("jem_button", price, "jem_icon");
		}else{
			RunTimePanelsShow.GetComponent<NotEnoughJems>().InitializeJemsPanel();
		}
	}

	/// <summary>
	/// Saves what ConfirmationController's gun-purchase branch charges, then opens the panel.
	/// </summary>
	void ConfirmationPanelShow(string buttonName, int price, string imgVal){
		PlayerPrefs.SetString("ComingFromWhichScreen", "GunSelection");
		PlayerPrefs.SetString("ButtonName", buttonName);
		PlayerPrefs.SetInt("updateValue", price);
		ConfirmationController confirmation = RunTimePanelsShow.GetComponent<ConfirmationController>();
		confirmation.InitializeConfirmationPanel();
		confirmation.SetLabelText(price.ToString());
		confirmation.SetImage(imgVal);
	}

	/// <summary>
	/// The gun's index is the digit its name ends with, as in WeaponsController.
	/// </summary>
	int GunIndex(string gunName){
		return (int)char.GetNumericValue(gunName[gunName.Length-1]);
	}
}
