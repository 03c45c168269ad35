/*
 * Keeps the player's coin and jem balances in PlayerPrefs under the keys coins and jems, seeding
 * 100 and 5 on first run. Every getter, adder and check re-reads the preference, so the private
 * count fields only hold the last value read and never act as a cache. Purchase results add a
 * fixed pack amount, either through buySuccess or through the per-pack callbacks.
 */
using UnityEngine;

public class StoreManager : Singleton<StoreManager> {

	private int local_coins_count;
	private int local_jems_count;

	private int jemsPack1 = 12;
	private int jemsPack2 = 25;
	private int jemsPack3 = 50;

	private int coinsPack1 = 7000;
	private int coinsPack2 = 17000;
	private int coinsPack3 = 32000;

	public int coin_initialize_value = 100;
	public int jems_initialize_value = 5;


	/// <summary>
	/// Only seeds keys that are missing, so existing balances survive later launches.
	/// </summary>
	void Awake () {
		if(!PlayerPrefs.HasKey("coins")){
			
			PlayerPrefs.SetInt("coins", coin_initialize_value);
			
		}
		
		if(!PlayerPrefs.HasKey("jems")){
			
			PlayerPrefs.SetInt("jems", jems_initialize_value);
			
		}	
	}

	//jems setter and getter
	public int GetJemsCount(){
		local_jems_count = PlayerPrefs.GetInt("jems", 0);
		return local_jems_count;
	}
	
	public void AddJems(int val){
		local_jems_count = PlayerPrefs.GetInt("jems", 0);
		
		local_jems_count +=  val;
		
		PlayerPrefs.SetInt("jems", local_jems_count);
	}
	
	/// <summary>
	/// No lower bound is applied here, so a balance of 5 decremented by 8 is stored as -3.
	/// </summary>
	public void DecrementJems(int val){
		local_jems_count = PlayerPrefs.GetInt("jems", 0);
		
		local_jems_count -=  val;
		
		PlayerPrefs.SetInt("jems", local_jems_count);
	}


	// jems method to check really that I buy the item with cost or not
	public bool canBuyJemsItem(int cost){

		local_jems_count = PlayerPrefs.GetInt("jems", 0);

		// A balance equal to the cost passes: 100 coins against a cost of 100 gives 0 and returns
		// true, while a cost of 101 gives -1 and returns false.
		if((local_jems_count-cost)>=0){
			return true;
		}else{
			return false;
		}
	}

	//jems pack purchase
	public void buyJems(int packIndex){
		// Indices 1 to 3 add 12, 25 or 50 jems, and any other index adds nothing.
		switch(packIndex){
		case 1:
			AddJems(jemsPack1);
			break;
		case 2:
			AddJems(jemsPack2);
			break;
		case 3:
			AddJems(jemsPack3);
			break;
		default:
			break;
		}
	}

	

	//coins setter and gettter
	public int GetCoinsCount(){
		local_coins_count = PlayerPrefs.GetInt("coins");
		return local_coins_count;
	}
	
	public void AddCoins(int val){
		local_coins_count = PlayerPrefs.GetInt("coins");
		
		local_coins_count +=  val;
		
		PlayerPrefs.SetInt("coins", local_coins_count);
	}
	
	public void DecrementCoins(int val){
		local_coins_count = PlayerPrefs.GetInt("coins", 0);
		
		local_coins_count -=  val;
		
		PlayerPrefs.SetInt("coins", local_coins_count);
	}

	// coins method to check really that I buy the item with cost or not
	public bool canBuyCoinsItem(int cost){

		local_coins_count = PlayerPrefs.GetInt("coins", 0);

		if((local_coins_count-cost)>=0){
			return true;
		}else{
			return false;
		}
	}

	//coins pack purchase
	public void buyCoins(int packIndex){
		switch(packIndex){
		case 1:
			AddCoins(coinsPack1);
			break;
		case 2:
			AddCoins(coinsPack2);
			break;
		case 3:
			AddCoins(coinsPack3);
			break;
		default:
			break;
		}
	}
	
	

	public void buySuccess(string packName, int packId){
		
		// Any name other than exactly Coin, including null, is treated as a jem pack.
		if(packName == "Coin"){
			buyCoins(packId);
		}else{
			buyJems(packId);
		}
	}


	//SP Test CallBacks
	public void coinsPack1CB(){
		AddCoins(coinsPack1);
	}
	public void coinsPack2CB(){
		AddCoins(coinsPack2);
	}
	public void coinsPack3CB(){
		AddCoins(coinsPack3);
	}

	public void jemsPack1CB(){
		AddJems(jemsPack1);
	}
	public void jemsPack2CB(){
		AddJems(jemsPack2);
	}
	public void jemsPack3CB(){
		AddJems(jemsPack3);
	}
}
