/*
 * Pays the reward for a gun purchase when the player collects it, then destroys the panel. The
 * amount depends on the "CollectRewardIndex" key.
 */
using UnityEngine;

public class CongratulationPanel : MonoBehaviour {
	
	public GameObject energy;
	public GameObject jem;
	public GameObject coin;
	
	public GameObject congratsPanel;
	public GameObject coin_lbl;
	public GameObject jem_lbl;

	private TopBar topBarInstance;
	
	void Start () {
		topBarInstance = GameObject.Find("UI Root").GetComponent<TopBar>();
	}
	
	public void CollectRewards(){
		
		CollectRewardIndex();
	
		Destroy(congratsPanel);
	}
	private void CheckReward()
    {
		
	}
	
	/// <summary>
	/// Index 0 (also what a missing key gives) grants 2 jems and 200 coins, and indexes 1 to 3
	/// grant 1 jem and 300 coins. Any other index grants nothing, but the top bar is still
	/// refreshed.
	/// </summary>
	private void CollectRewardIndex(){	
					
		if(PlayerPrefs.GetInt("CollectRewardIndex",0) == 0){
			Singleton<StoreManager>.Instance.AddJems(2);
			Singleton<StoreManager>.Instance.AddCoins(200);
		}
		
		if(PlayerPrefs.GetInt("CollectRewardIndex",0) == 1){
			Singleton<StoreManager>.Instance.AddJems(1);
			Singleton<StoreManager>.Instance.AddCoins(300);
		}
		if(PlayerPrefs.GetInt("CollectRewardIndex",0) == 2){
			Singleton<StoreManager>.Instance.AddJems(1);
			Singleton<StoreManager>.Instance.AddCoins(300);
		}
		if(PlayerPrefs.GetInt("CollectRewardIndex",0) == 3){
			Singleton<StoreManager>.Instance.AddJems(1);
			Singleton<StoreManager>.Instance.AddCoins(300);
		}
		
		
		topBarInstance.UpdateCoinsUI();
		topBarInstance.UpdateJemsUI();
	}
}
