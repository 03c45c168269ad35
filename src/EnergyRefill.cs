/*
 * Runs a paid energy-refill panel: it shows EnergyHandler's countdown text every frame and passes
 * the purchase to ConfirmationController.
 */
using UnityEngine;

public class EnergyRefill : MonoBehaviour {
	
	public GameObject energy_refill_timer;
	private GameObject RuntimePanelShow;
	private ConfirmationController confirmationPanelInstance;
	private TopBar topBarInstance;

	/// <summary>
	/// References are set only when "RunTimePanelsShow" exists. Without it they stay null and the
	/// buy button cannot open a panel.
	/// </summary>
	void Start () {
		if(GameObject.Find("RunTimePanelsShow") != null){
			RuntimePanelShow = GameObject.Find("RunTimePanelsShow").gameObject;
			confirmationPanelInstance = RuntimePanelShow.GetComponent<ConfirmationController>();
			topBarInstance = GameObject.Find("TopBar").GetComponent<TopBar>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		EnergyRefillTimer();
	}
	
	private void EnergyRefillTimer(){
		energy_refill_timer.GetComponent<UILabel>().text = EnergyHandler.EnergyRefillPanelTimer;
	}
	
	public void EnergyRefillBtnClicked(){

		// The screen key is written before the affordability check so ConfirmationController's
		// confirm applies the refill. The 10-jem check matches the fixed 10 charged there.
		PlayerPrefs.SetString("ComingFromWhichScreen","EnergyRefill");

		if(Singleton<StoreManager>.Instance.canBuyJemsItem(10)){
			confirmationPanelInstance.InitializeConfirmationPanel();
			confirmationPanelInstance.SetLabelText("10");
			confirmationPanelInstance.SetImage("jem_icon");
			Debug.Log ("buy with diamond");
		}else{
			GameObject.Find("RunTimePanelsShow").GetComponent<NotEnoughJems>().InitializeJemsPanel();
			Debug.Log ("buy coins or diamonds");
		}
	}
	
	public void BackBtnClicked(){
		Destroy(gameObject);
	}
}
