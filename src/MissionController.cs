/*
 * A singleton that holds the selected mission and level and keeps unlock progress in PlayerPrefs:
 * the number of missions unlocked, and for each 1-based mission the number of levels unlocked,
 * both 1 by default. UnLockedNextLevel sets a coin reward after a level. It moves progress on only
 * when the player has just finished the highest unlocked level of an unlocked mission: it unlocks
 * the next level, or, after the final level, the next mission.
 */
using UnityEngine;

public class MissionController :Singleton<MissionController> {

	/// <summary>
	/// Holds the level count of each mission at index mission minus 1; its length of 2 limits how
	/// many missions can unlock. The second array is only logged.
	/// </summary>
	private int[] TotalLevelsPerMission = new int[]{15,15};
	private int[] TotalLevelsPerMission1 = new int[]{5,4};
	
	public int selectedMission = 1;
	public int selectedLevel=1;
	
	public MissionController(){}
	
	public void Initialize(){
	
	}
	
	void incrementUnlockedMissions(){		
	int m_count=GetTotalUnlockedMissions();		
		
		// A new mission unlocks only when the player has just finished the highest one unlocked so
		// far and a further mission exists, and that mission starts with level 1 open.
		if(selectedMission == m_count && m_count < TotalLevelsPerMission.Length){
			m_count++;
			PlayerPrefs.SetInt("TotalMissionsUnlocked",m_count);			
			PlayerPrefs.SetInt("unlockedLevelsOfMission"+m_count,1);	
			
		}
		
	}
	
	public int GetTotalUnlockedMissions(){
		
		return PlayerPrefs.GetInt("TotalMissionsUnlocked",1);
	}
	
	public int GetTotalLevelsUnlockedOfSelectedMission(){		
		Debug.Log("Total "+ PlayerPrefs.GetInt("unlockedLevelsOfMission"+selectedMission,1));
		return PlayerPrefs.GetInt("unlockedLevelsOfMission"+selectedMission,1);
	}
	
	public int GetTotalLevelsInSelectedMission(){		
		
		// selectedMission counts from 1, so a value outside 1 to 2 throws.
		return TotalLevelsPerMission[selectedMission-1];
	}
	
	void IncrementLevelsUnlockedOfSelectedMission(int val){
		
		int l_count=GetTotalLevelsUnlockedOfSelectedMission();
		
		l_count=l_count+val;
		PlayerPrefs.SetInt("unlockedLevelsOfMission"+selectedMission,l_count);	
		Debug.Log("after set value "+GetTotalLevelsUnlockedOfSelectedMission());
	}
	
	public void UnLockedNextLevel(){
		// The default reward is a random 1000 to 1499, because the int Range leaves out its upper
		// bound. It is overwritten when a new level unlocks.
		PlayerPrefs.SetInt("CoinRewards",Random.Range(1000,1500));
		
		Debug.Log(" a "+TotalLevelsPerMission1[selectedMission-1]);
		Debug.Log("b "+GetTotalUnlockedMissions());
		Debug.Log("c "+GetTotalLevelsUnlockedOfSelectedMission());
		Debug.Log("selectedMission "+selectedMission);
		Debug.Log("selectedLevel "+selectedLevel);
		
		
		// Replaying an earlier level, where selectedLevel is below the unlocked count, keeps the
		// random reward and leaves progress alone.
		if(selectedMission <= GetTotalUnlockedMissions() && selectedLevel == GetTotalLevelsUnlockedOfSelectedMission()){
		if(selectedLevel < TotalLevelsPerMission[selectedMission-1]){
					IncrementLevelsUnlockedOfSelectedMission(1);			
				if(selectedMission == 1){					
					int sl=selectedLevel;
					PlayerPrefs.SetInt("CoinRewards",4000+(sl*500));
				}else if(selectedMission == 2){
					// Mission 2 levels are shifted by 15 so rewards carry on from mission 1: level
					// 3 gives 4000+3*500=5500 in mission 1 and 4000+18*500=13000 in mission 2.
					int sl=(selectedLevel+15);
					PlayerPrefs.SetInt("CoinRewards",4000+(sl*500));
				}
					Debug.Log("aaa"+GetTotalLevelsUnlockedOfSelectedMission());
			}else{				
					// Reached at the mission's last level; the next mission unlocks only if this
					// is the highest unlocked one and another exists.
					incrementUnlockedMissions();
			}
		}
		
	}
	
}
