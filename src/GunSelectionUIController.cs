/*
 * Drives the gun selection screen, sliding between three bottom bars (gun selection, arsenal,
 * upgrade) with position tweens and showing one matching back button at a time. On start it shows
 * the saved gun, or "Gun0" when none is saved, and slides in the gun selection bar. The back
 * buttons return to that bar, and the arsenal one first restores the selected gun in place of any
 * previewed one.
 */
using UnityEngine;

public class GunSelectionUIController : MonoBehaviour {
    public TweenPosition BottonBarGunSelectionTweener;
    public TweenPosition BottonBarArsenalTweener;
    public TweenPosition BottonBarUpgradeTweener;

    public GameObject backBtnGunSelection;
    public GameObject backBtnArsesal;
    public GameObject backBtnUpgrade;

    public GameObject GunUpgradeBtn;
	
	private MusicControllerUI musicControllerInstance;
    private ArsenalTypeController arsenalTypeControllerInstance;
    private UpgradeUIController upgradeUIControllerInstance;
	
	/// <summary>
	/// Both bottom bars must exist in the scene; if either is missing, GameObject.Find returns null
	/// and GetComponent throws.
	/// </summary>
	void Start(){
        musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
		arsenalTypeControllerInstance = GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>();
		upgradeUIControllerInstance = GameObject.Find("BottomBarUpgrade").GetComponent<UpgradeUIController>();
        InitilialGunShowAndSave();
        ShowBottonBar(BottonBarGunSelectionTweener);
	}
	private void InitilialGunShowAndSave(){
		if(PlayerPrefs.HasKey("SelectedGun")){		
			GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>().InitializeGun(PlayerPrefs.GetString("SelectedGun"));
		}else{
			GameObject.Find("BottomBarArsenal").GetComponent<ArsenalTypeController>().InitializeGun("Gun0");
		}
	}
    /// <summary>
    /// The previewed gun is checked first, then the selected gun from WeaponsController is shown
    /// again and the stats panel refreshed to match.
    /// </summary>
    private void InitializeAndDestroyPreGunIfNotBuy(){
        arsenalTypeControllerInstance.CheckToDestroyPreGunIfNotBuy();
        arsenalTypeControllerInstance.InitializeGun(Singleton<WeaponsController>.Instance.GetSelectedGun());
        Singleton<WeaponsController>.Instance.UpdateGunStatsUI();
    }

	public void MissionBtnClicked(){
		
		Application.LoadLevel("MissionSelection");
	}
	
    public void ArsenalBtnClicked(){
		
        musicControllerInstance.playBtnClickSound();
        WhichBackBtnShowOrHide(false, true, false);
        HideBottonBar(BottonBarGunSelectionTweener);
        ShowBottonBar(BottonBarArsenalTweener);
		
	}

    public void UpgradeBtnClicked(){
		
        musicControllerInstance.playBtnClickSound();
        WhichBackBtnShowOrHide(false, false, true);
        HideBottonBar(BottonBarGunSelectionTweener);
        ShowBottonBar(BottonBarUpgradeTweener);
	}

    public void BackBtnGunSelectionClicked(){
		Debug.Log ("total  Back unlock "+Singleton<MissionController>.Instance.GetTotalLevelsUnlockedOfSelectedMission());
        musicControllerInstance.playBtnClickSound();
        Application.LoadLevel("MainMenu");		
	}

    /// <summary>
    /// Hides the buy button and both the arsenal and upgrade bars, so the return works whichever
    /// bar was showing.
    /// </summary>
    public void BackBtnArsenalClicked(){
        musicControllerInstance.playBtnClickSound();
        arsenalTypeControllerInstance.BuyBtnshowOrHide(false);
        InitializeAndDestroyPreGunIfNotBuy();

        WhichBackBtnShowOrHide(true,false,false);

        HideBottonBar(BottonBarArsenalTweener);
        HideBottonBar(BottonBarUpgradeTweener);
        ShowBottonBar(BottonBarGunSelectionTweener);
	}

    public void BackBtnUpgradeClicked(){
        musicControllerInstance.playBtnClickSound();
        // Closes the upgrade foreground and its upgrade button before the slide, so neither is
        // still showing when the bar next opens.
        upgradeUIControllerInstance.ForeGroundBGShowOrHide(false, false, false, false);
        GunUpgradeBtn.SetActive(false);
        WhichBackBtnShowOrHide(true, false, false);

        HideBottonBar(BottonBarArsenalTweener);
        HideBottonBar(BottonBarUpgradeTweener);
        ShowBottonBar(BottonBarGunSelectionTweener);
	}

    /// <summary>
    /// Every call here passes exactly one true flag, so exactly one back button is visible.
    /// </summary>
    private void WhichBackBtnShowOrHide(bool gunUI,bool arsenalUI,bool upgradeUI){
        backBtnGunSelection.SetActive(gunUI);
        backBtnArsesal.SetActive(arsenalUI);
        backBtnUpgrade.SetActive(upgradeUI);
    }
	
	/// <summary>
	/// NGUI's TweenPosition.Play(false) runs the tween backward toward its start, and ShowBottonBar
	/// plays it forward. Which end is on screen depends on how each tween is set up.
	/// </summary>
	public void HideBottonBar(TweenPosition tweenVal){
		tweenVal.Play(false);
	}
	public void ShowBottonBar(TweenPosition tweenVal){
		tweenVal.Play(true);
	}
}
