/*
 * Holds static energy state shared by EnergyUI, EnergyTimer, EnergyRefill and
 * ConfirmationController: the timer-active flag, a 180-second refill period, the countdown text,
 * and the stored "Energy" value.
 */
using UnityEngine;

public static class EnergyHandler {
	public static bool isTimerActive = true;
	public static int TotalTimeInSecond = 3*60;
	public static string EnergyRefillPanelTimer = string.Empty;
	
	public static void SetEnergy(int val){
		int currEnergy = GetEnergy();
		
		if(currEnergy+val <= 8){
			currEnergy += val;
		}else if(currEnergy+val > 8){
			currEnergy = 8;
		}
 		currEnergy = 8;
		PlayerPrefs.SetInt("Energy",currEnergy);
	}
	
	public static int GetEnergy(){
		int currEnergy = 8;
		
	 	return currEnergy;
	}
}
