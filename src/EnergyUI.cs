/*
 * Shows energy as a row of icons and restores it over time. Every few seconds it measures the time
 * since a stored start stamp, turns whole minutes into energy, and resets the stamp whenever it
 * grants some. The shared EnergyHandler.isTimerActive flag turns this passive refill off while the
 * zero-energy countdown runs elsewhere.
 */
using UnityEngine;
using System;

public class EnergyUI : MonoBehaviour {
	
	[HideInInspector]
	public int EnergyCounter;
	public GameObject[] EnergyLevelList;
	public GameObject EnergyTimerLbl;
	public int TimeOfEachEnergy = 1;
	public int TotalEnergyLife = 8;
	public float CheckTimerToIncreaseEnergy = 10f;
	
	void Start () {
		// Runs first so a fresh install is filled before the first check and draw.
		InitializeEnergyLevel();
		CheckIsTimerLblActive();
		InvokeRepeating ("TimeCheckToIncreaseEnergy", 0f, CheckTimerToIncreaseEnergy);
		PlusOrMinusEnergyLevel();
	}
	
	public void InitializeEnergyLevel(){
		// "InitializeEnergy" is 0 or missing only before the first run; after that the fill is
		// skipped.
		if(PlayerPrefs.GetInt("InitializeEnergy") == 0){
			EnergyHandler.SetEnergy(TotalEnergyLife);
			PlayerPrefs.SetInt("InitializeEnergy",1);
		}
	}
	
	private void CheckIsTimerLblActive(){
		if(EnergyHandler.GetEnergy() == 0){
			EnergyHandler.isTimerActive = false;
		
		}
	}
		
	/// <summary>
	/// Example with TimeOfEachEnergy 1: a stamp 250 s old gives 4 whole minutes, so SetEnergy gets
	/// 4 and the stamp moves to now. Under 60 s nothing is written and the stamp stays, so time
	/// keeps adding up. TimeOfEachEnergy must be non-zero.
	/// </summary>
	private void TimeCheckToIncreaseEnergy(){
		Debug.Log ("isTimerActive ===== "+EnergyHandler.isTimerActive);
		if(EnergyHandler.isTimerActive){
			int initTime = PlayerPrefs.GetInt("InitialTimeInSeconds",0);
			int curTime = System.Convert.ToInt32(TimeInSeconds());
			int totalTime = curTime - initTime;

			int timeInMinutes = totalTime/60;
			
			if(timeInMinutes/TimeOfEachEnergy >= 8){
				EnergyHandler.SetEnergy(8);
				PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
				
			}else if(timeInMinutes/TimeOfEachEnergy == 7){
				EnergyHandler.SetEnergy(7);
				PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
				
			}else if(timeInMinutes/TimeOfEachEnergy == 6){
				EnergyHandler.SetEnergy(6);
				PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
				
			}else if(timeInMinutes/TimeOfEachEnergy == 5){
				EnergyHandler.SetEnergy(5);
				PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
				
			}else if(timeInMinutes/TimeOfEachEnergy == 4){
				EnergyHandler.SetEnergy(4);
				PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
				
			}else if(timeInMinutes/TimeOfEachEnergy == 3){
				EnergyHandler.SetEnergy(3);
				PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
				
			}else if(timeInMinutes/TimeOfEachEnergy == 2){
				EnergyHandler.SetEnergy(2);
				PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
				
			}else if(timeInMinutes/TimeOfEachEnergy == 1){
				EnergyHandler.SetEnergy(1);
				PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));
				PlusOrMinusEnergyLevel();
				
			}
		}
	}
	
	/// <summary>
	/// Returns seconds since a fixed UTC epoch. Only differences between readings are used, each
	/// rounded to int by Convert.ToInt32.
	/// </summary>
	public double TimeInSeconds()
	{
		System.DateTime epochDate = new System.DateTime(1970,1,1,8,0,0,System.DateTimeKind.Utc);
		double currentSeconds = (System.DateTime.UtcNow - epochDate).TotalSeconds;
		return currentSeconds;
	}
	
	public void UpdateEnergyLevel(){
		
		EnergyCounter = EnergyHandler.GetEnergy();
		
		if(EnergyCounter != 0){
			EnergyCounter --;
			EnergyHandler.SetEnergy(-1);
			PlusOrMinusEnergyLevel();
		}
	}
	
	/// <summary>
	/// EnergyLevelList needs at least TotalEnergyLife entries. With energy 5, icons 0–4 are shown
	/// and 5–7 hidden.
	/// </summary>
	public void PlusOrMinusEnergyLevel(){
		EnergyCounter = EnergyHandler.GetEnergy();
		
		for(int index = 1; index <= EnergyCounter; index ++){
			EnergyLevelList[index-1].SetActive(true);
		}
		for(int index = EnergyCounter; index < TotalEnergyLife; index ++){
			EnergyLevelList[index].SetActive(false);
		}
	}
}
