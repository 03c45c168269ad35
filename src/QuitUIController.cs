/*
 * Quit confirmation panel. Each time it is enabled it asks the ad object for an interstitial; Yes
 * quits the app, No hides the panel and unloads unused assets, and two buttons open store pages.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable () {
		
	
		if(GameObject.Find("GoogleMobileAdsObj") != null){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
		}
	}
	
	public void YesPressed(){
	Application.Quit();
	}
	
	public void NoPressed(){
	gameObject.SetActive(false);
	Resources.UnloadUnusedAssets();
	}
	
	public void MoreGamesPressed(){
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio&hl=en");
	}
	
	public void RateUsPressed(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniperapp");
	}
	
}
