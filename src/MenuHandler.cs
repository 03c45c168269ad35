/*
 * While energy is zero, counts down a 30-second refill timer shown as mm:ss and hides the
 * start-mission button. When it runs out, it shows the button again, sets energy to 1, updates the
 * energy panel and starts a repeating invoke. Each call takes one frame's Time.deltaTime off the
 * timer, so StartTimer has to be called every frame to keep real time.
 */
using UnityEngine;

public class MenuHandler : MonoBehaviour {
	
	
	
	public GameObject Energy_Panel=null;
	
	private float TimerValue=30;
	private float minutes;
	private float seconds;
	
	public GameObject TimerLbl;
	
	public GameObject StartMissionBtn;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public void StartTimer(){		
			
		if(EnergyHandler.GetEnergy() == 0){		
			
		TimerLbl.SetActive(true);
		StartMissionBtn.SetActive(false);
			
		if(TimerValue>=0){
			TimerValue -= Time.deltaTime;
			// For example, 29.6 seconds left gives minutes 0.49 and seconds 29.6, shown as "00:29"
			// after the int casts.
			minutes = TimerValue/60; 
			seconds = TimerValue % 60;
			
			TimerLbl.GetComponent<UILabel>().text=string.Format("{0:00}:{1:00}", (int)minutes, (int)seconds);
			
		CancelInvoke("TimeCheckToIncreaseEnergy");	
			
		}else if(TimerValue<=0){
				
			TimerLbl.SetActive(false);
			StartMissionBtn.SetActive(true);
				
			// Resetting to 30 makes the next zero-energy period start a full countdown.
			TimerValue=30;
				
			EnergyHandler.SetEnergy(1);		
				
			Energy_Panel.GetComponent<EnergyUI>().PlusOrMinusEnergyLevel();
				
			InvokeRepeating ("TimeCheckToIncreaseEnergy", 0.0f, 10.0f);
		}
	}
}
	
	public void StartMission(){
	}
}
