/*
 * Store panel with a two-step flow. The first screen shows coin and diamond images; choosing one
 * plays their tweens back, swaps the first back button for the second, shows the coin and diamond
 * tab buttons and slides in the chosen pack panel. The second back button undoes all of that,
 * while the first asks TopBar to destroy the whole panel and show its plus button again. Pack
 * buttons forward to the in-app purchase component found by the InApp tag. On Start a store show
 * event goes to analytics if an Analytics-tagged object exists.
 */
using UnityEngine;

public class Store : MonoBehaviour {
	
	public GameObject coin_pack_panel;
	public GameObject diamond_pack_panel;
	
	public GameObject coinBtn;
	public GameObject diamondBtn;
	public GameObject diamondImg;
	public GameObject coinImg;
	
	public GameObject back1;
	public GameObject back2;

	private TopBar topBarInstance;
	
	public TweenPosition diamondImgTweenPos;
	public TweenPosition coinImgTweenPos;

	private QuitUIController quit;
	private OpenIABTest openIAB;
	
	public GoogleAnalyticsV3 ref_analytics;
	// Use this for initialization
	void Start () {
		topBarInstance = GameObject.Find("UI Root").GetComponent<TopBar>();

	
		// openIAB stays null when no object carries the InApp tag.
		GameObject inAppManager = GameObject.FindGameObjectWithTag("InApp");
		if(inAppManager != null)
		{
			openIAB = inAppManager.GetComponent<OpenIABTest>();
		}
		
		if(GameObject.FindGameObjectWithTag("Analytics") != null){
			ref_analytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
		}
		
		//logging the event
		if(ref_analytics){
			ref_analytics.LogEvent(new EventHitBuilder()
				.SetEventCategory("Store:")
				.SetEventAction("show"));
		}

	}
	
	public void DiamondImgClicked(){
		
		LeftRightImgBtnAnim(false);
		ShowOrHideBackBtn(false,true);
		ShowOrHideButtons(true);
		
		HidePackagesPanel(coin_pack_panel);
		ShowPackagesPanel(diamond_pack_panel);
		
	}
	
	public void CoinImgClicked(){
		
		LeftRightImgBtnAnim(false);
		ShowOrHideBackBtn(false,true);
		ShowOrHideButtons(true);
		
		ShowPackagesPanel(coin_pack_panel);
		HidePackagesPanel(diamond_pack_panel);
		
	}
	
	/// <summary>
	/// False plays both image tweens in reverse and true plays them forward. Back2BtnClick passes
	/// true to undo what the image clicks did with false.
	/// </summary>
	void LeftRightImgBtnAnim(bool val){
		diamondImgTweenPos.Play(val);
		coinImgTweenPos.Play(val);
	}
	
	public void Back1BtnClick(){
		topBarInstance.DestroyStorePanelObject();
		topBarInstance.ShowOrHideStorePlusBtn(true);
	}
	
	void ShowOrHideBackBtn(bool b1, bool b2){
		back1.SetActive(b1);
		back2.SetActive(b2);
	}
	
	public void Back2BtnClick(){
		
		ShowOrHideBackBtn(true,false);
		
		HidePackagesPanel(coin_pack_panel);
		HidePackagesPanel(diamond_pack_panel);
		
		LeftRightImgBtnAnim(true);
		ShowOrHideButtons(false);
	}
	
	void ShowOrHideButtons(bool val){
		coinBtn.SetActive(val);
		diamondBtn.SetActive(val);
	}

	public void CoinBtnClicked(){
		
		ShowPackagesPanel(coin_pack_panel);
		HidePackagesPanel(diamond_pack_panel);
	}
	
	public void DiamondBtnClicked(){
		
		HidePackagesPanel(coin_pack_panel);
		ShowPackagesPanel(diamond_pack_panel);
	}

	
	/// <summary>
	/// Enables the panel's TweenPosition before playing it forward. HidePackagesPanel plays the
	/// same tween in reverse, so showing one panel and hiding the other swaps them.
	/// </summary>
	void ShowPackagesPanel(GameObject packName){ 
		
		packName.GetComponent<TweenPosition>().enabled = true;
		packName.GetComponent<TweenPosition>().Play(true);
	}
	
	//back tween animation
	void HidePackagesPanel(GameObject packName){
		packName.GetComponent<TweenPosition>().Play(false);
	}
	
	public void CoinPack1BtnClicked(){
		
		openIAB.purchaseCoinsPack1();
		
		Debug.Log("coin_pack1 click");
	}
	
	public void CoinPack2BtnClicked(){
		openIAB.purchaseCoinsPack2();
		Debug.Log("coin_pack2 click");
	}
	
	public void CoinPack3BtnClicked(){
		openIAB.purchaseCoinsPack3();
		Debug.Log("coin_pack3 click");
	}
	
	public void DiamondPack1BtnClicked(){
		openIAB.purchaseJemsPack1();
		Debug.Log("Diamond_pack1 click");
	}
	
	public void DiamondPack2BtnClicked(){
		openIAB.purchaseJemsPack2();
		Debug.Log("Diamond_pack2 click");
	}
	
	public void DiamondPack3BtnClicked(){
		openIAB.purchaseJemsPack3();
		Debug.Log("Diamond_pack3 click");
	}
	
}
