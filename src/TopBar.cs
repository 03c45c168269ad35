/*
 * Top bar that shows coin and jem balances read from StoreManager and opens the store panel. While
 * the bar is enabled, purchase results arrive through OpenIABEventManager.uiCallBack: id 1
 * refreshes coins, id 2 refreshes jems, and id 0 only logs. The plus button hides itself and
 * instantiates the store prefab under this object. The store's first back button later calls
 * DestroyStorePanelObject and shows the plus button again.
 */
using UnityEngine;

public class TopBar : MonoBehaviour {

	GameObject storePnlObj;

	public GameObject storePlusBtn;
	
	QuitUIController quit;
	
	public GameObject coin_Lbl;
	public GameObject jem_Lbl;
	
	MusicControllerUI musicControllerInstance;

	void OnEnable()
	{
		OpenIABEventManager.uiCallBack += inAppSuccessCB;

	}
	
	/// <summary>
	/// Unsubscribing here pairs with OnEnable, so re-enabling never adds the handler twice.
	/// </summary>
	void OnDisable()
	{
		OpenIABEventManager.uiCallBack -= inAppSuccessCB;
	}

	//invoke by unity event
	public void inAppSuccessCB(int id)
	{
		switch (id) {

		case 0:
			Debug.Log(" CB Succces removeAdds");
			break;
		case 1:
			Debug.Log(" CB Succces coinspack1");
			UpdateCoinsUI();
			break;
		case 2:
			Debug.Log(" CB Succces jemspack2");
			UpdateJemsUI();
			break;
		default:
			break;
		}

	}

	// Use this for initialization
	void Start () {
		
		musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
		
		UpdateCoinsUI();
		UpdateJemsUI();
	}
	
	public void UpdateCoinsUI(){
		coin_Lbl.GetComponent<UILabel>().text=StoreManager.Instance.GetCoinsCount().ToString();
	}
	
	public void UpdateJemsUI(){
		jem_Lbl.GetComponent<UILabel>().text=StoreManager.Instance.GetJemsCount().ToString();
	}
	
	public void StorePlusBtnClicked(){

		musicControllerInstance.playBtnClickSound();

		ShowOrHideStorePlusBtn(false);
		InitializeStorePanel();
	}
	
	void InitializeStorePanel(){
		storePnlObj = Instantiate(Resources.Load("UIPrefab/Store_Panel")) as GameObject;
		storePnlObj.transform.parent = gameObject.transform;
		storePnlObj.transform.localScale = Vector3.one;
	}
	
	public void DestroyStorePanelObject(){
		Destroy(storePnlObj);
	}
	
	
	public void ShowOrHideStorePlusBtn(bool val){
		storePlusBtn.SetActive(val);
	}
}
