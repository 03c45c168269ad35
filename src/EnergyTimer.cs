using UnityEngine;

public class EnergyTimer : MonoBehaviour {
	
	public GameObject EnergyRefillTimerLbl;
	public GameObject energy_Panel;
	
	private bool IsEnergyRefillTimerStop;
	void Start () {
		IsEnergyRefillTimerStop = false;
	}
	
	void Update () {
		StartTimer();
	}
	
	/// <summary>
	/// Runs only at zero energy. While the remaining time is 0 or more, or it ran out before the stop
	/// flag was set, the countdown step runs; it sets the flag at 0 or below. Once the stop flag is
	/// set and the time has run out, the start stamp is reset, one energy is added, and the passive
	/// timer in EnergyUI is re-enabled.
	/// </summary>
	public void StartTimer(){
		if(EnergyHandler.GetEnergy() == 0){
			EnergyRefillTimerLbl.SetActive(true);
			
			if(GetTotalIntervelForEnergyRefill() > -1 || !IsEnergyRefillTimerStop){
				Debug.Log ("Start Timer ON................ "+GetTotalIntervelForEnergyRefill());
				EnergyHandler.isTimerActive = false;
				TimeShowIntoMinutesAndSecond();	
			
			}else if(IsEnergyRefillTimerStop && GetTotalIntervelForEnergyRefill() < 0){
				Debug.Log ("Start Timer OFF................ "+GetTotalIntervelForEnergyRefill());
				PlayerPrefs.SetInt("InitialTimeInSeconds",System.Convert.ToInt32(TimeInSeconds()));
				IsEnergyRefillTimerStop = false;
				EnergyHandler.SetEnergy(1);
				EnergyHandler.isTimerActive = true;
				EnergyRefillTimerLbl.SetActive(false);
				gameObject.GetComponent<EnergyUI>().PlusOrMinusEnergyLevel();
				InvokeRepeating("TimeCheckToIncreaseEnergy",0f,10f);
			}
		}
	}
	
	/// <summary>
	/// Remaining = 180 - (now - InitialTimeInSeconds). Example: a stamp from 100 s ago gives 80,
	/// and one from 200 s ago gives -20.
	/// </summary>
	private int GetTotalIntervelForEnergyRefill(){
		int initTime = PlayerPrefs.GetInt("InitialTimeInSeconds",0);
		int curTime = System.Convert.ToInt32(TimeInSeconds());
		int totalTime = curTime - initTime;
		
		int netTotalTime = EnergyHandler.TotalTimeInSecond - totalTime;
		return netTotalTime;
	}
	
	private void TimeShowIntoMinutesAndSecond(){
		
		int netTotalTime = GetTotalIntervelForEnergyRefill();
		
		Debug.Log("------netTotalTime--------- "+netTotalTime);
		
		if(netTotalTime >= 0){
			// Example: 80 s gives m=1 and s=20, shown as "01:20". Values below 10 get a leading
			// zero.
			int m = netTotalTime/60;
	      	int s = netTotalTime%60;
			string min = string.Empty;
			string sec = string.Empty;
				
			if(m < 10){
				min = "0"+m;
			}else{
				min = m.ToString();
			}
			if(s< 10){
				sec = "0" + s;
			}else{
				sec = s.ToString();
			}	
			EnergyRefillTimerLbl.GetComponent<UILabel>().text = min +":"+ sec +string.Empty;
			EnergyHandler.EnergyRefillPanelTimer = min +":"+ sec +string.Empty;
			if(netTotalTime == 0){
				IsEnergyRefillTimerStop = true;
			}
		}else{
			Debug.Log ("+++++++++++++++ "+IsEnergyRefillTimerStop);
			IsEnergyRefillTimerStop = true;
		}
	}
	
	public double TimeInSeconds()
	{
		// The 8-hour offset cancels out because only differences are used. EnergyUI.TimeInSeconds
		// must stay identical, since both classes share the InitialTimeInSeconds stamp.
		System.DateTime epochDate = new System.DateTime(1970,1,1,8,0,0,System.DateTimeKind.Utc);
		double currentSeconds = (System.DateTime.UtcNow - epochDate).TotalSeconds;
		return currentSeconds;
	}
}
