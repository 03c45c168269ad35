/*
 * Runs one city's level-selection screen. On Start it unlocks as many level buttons as
 * MissionController reports for the selected mission. It also clears and sets pressed images and
 * keeps a page counter from 1 to 3. After an arrow handler changes the counter, UpdatePanel shows
 * that page with a rotation tween and hides its neighbours.
 */
using UnityEngine;

public class LevelsUIController : MonoBehaviour {
	
	
	public GameObject mission_1_panel_1;
	public GameObject mission_1_panel_2;
	public GameObject mission_1_panel_3;
	
	private int panelCounter;
	
	public Texture UnlockLevelImg;
	
	/// <summary>
	/// LevelBtnArray, LevelBtnPressedArray and levelLabel share the same zero-based level index.
	/// </summary>
	public GameObject[] LevelBtnPressedArray;
	
	public GameObject[] LevelBtnArray;
	
	public GameObject[] levelLabel;
	
	
	// Use this for initialization
	void Start () {
	
	panelCounter=1;	
	
	UpdateLevelsToUnlocked();
	
	}
	
	
	public void DisableAllPressedImg(){
	
        	for(int index=0;index<LevelBtnPressedArray.Length;index++){	
			
			LevelBtnPressedArray[index].SetActive(false);
		}
	
	}
	
	public void ShowSelectedLevel(int imgSelectedIndex){
		
		DisableAllPressedImg();
		LevelBtnArray[imgSelectedIndex].GetComponent<UITexture>().mainTexture=UnlockLevelImg;
		LevelBtnPressedArray[imgSelectedIndex].SetActive(true);	
	}	
	
	
	
	void UpdateLevelsToUnlocked(){
	int totalLevels=	Singleton<MissionController>.Instance.GetTotalLevelsUnlockedOfSelectedMission();
		
		Debug.Log("TotalLevelsToUnlock "+totalLevels);
		// For each of the first totalLevels buttons it swaps in the unlocked texture, enables the
		// collider on the button's parent so it takes clicks, and shows the label, so all three
		// arrays need at least totalLevels entries.
		for(int index=0;index<totalLevels;index++){	
			
		LevelBtnArray[index].GetComponent<UITexture>().mainTexture=UnlockLevelImg;	
		LevelBtnArray[index].transform.parent.GetComponent<BoxCollider>().enabled=true;
		levelLabel[index].SetActive(true);
		}
	
	}
	
///Next Previos Panel Button
	
	public void RightArrowClickUpdatePanelCounterValue(){
		// The counter stays within 1 to 3: the right arrow on page 3 keeps it at 3.
		if(panelCounter!=3){
		panelCounter++;
		}		
	}
	
	public void LeftArrowClickUpdatePanelCounterValue(){
		if(panelCounter!=1){
		panelCounter--;
		}
	}
	
	
	
	public void UpdatePanel(){
		// Each branch hides only the pages next to the one it shows. That is enough when
		// UpdatePanel runs after every one-step change, as MissionSubUIController's arrow handlers
		// do.
		if(panelCounter==1){
			ShowPanel(mission_1_panel_1);
			HidePanel(mission_1_panel_2);
		}
		else if(panelCounter==2){
			ShowPanel(mission_1_panel_2);
			HidePanel(mission_1_panel_1);
			HidePanel(mission_1_panel_3);
		}
		else if(panelCounter==3){
			ShowPanel(mission_1_panel_3);
			HidePanel(mission_1_panel_2);
		}
	}
	
	void ShowPanel(GameObject missionPanelObj){
		missionPanelObj.SetActive(true);	
		missionPanelObj.GetComponent<TweenRotation>().Play(true);
	}
	
	void HidePanel(GameObject missionPanelObj){
		missionPanelObj.SetActive(false);	
		missionPanelObj.GetComponent<TweenRotation>().Play(false);
	}
	
	
}
