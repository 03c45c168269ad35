/*
 * City selection screen. Start enables the city buttons of every unlocked mission. A city click
 * sets MissionController.selectedMission, counted from 1, highlights that city and shows its
 * heading, description and sprite. textures[0] is the unlocked look and textures[1] the selected
 * look; DeSelectMissionImage puts every unlocked city back to textures[0] before the clicked one
 * is highlighted. Next and Back load the scenes on either side.
 */
using UnityEngine;

public class MissionSelectionUIController : MonoBehaviour {
	
	public GameObject city_Description_Panel;
	
	public GameObject city_Heading_Lbl;
	public GameObject city_Des_Lbl;
	
	/// <summary>
	/// Heading and description arrays use the same city index: 0 for mission 1 and 1 for mission 2.
	/// </summary>
	private string [] cityHeadingArray = new string[2]{"Port Marlyebone","Freeport"};
	
	private string city0_des= "Once a peaceful city, Port Marlyebone is now operated by foreign mafia, drug traders and grabbers. They control the streets, while citizens live in fear. The government has hired you to retake and rebuild the glory of this city. God Speed!";
	private string city1_des="The Government has assigned you to Freeport, an ill-famed terminus for the international drug trade. Assist law enforcement agencies in tackling crime, drug trade and extortion.";
	
	private string[] cityDesArray;

	public GameObject[] AllCities;
	public Texture[] textures;
	
	public GameObject cityName_Lbl;
	
	private GameObject last_mission_click;
	
	public GameObject[] city_Sprite;
	
	/// <summary>
	/// Both city sprites are hidden each time the screen is enabled, so no city looks picked until
	/// a click.
	/// </summary>
	void OnEnable() {
		city_Sprite[0].SetActive(false);
		city_Sprite[1].SetActive(false);
	}		


	// Use this for initialization
	void Start () {
	
	// Built here because a C# instance field initializer cannot use other instance fields.
	cityDesArray = new string[]{city0_des,city1_des};
	
	CitiesUIsToUnlock();
	}
	
	
	public void NextBtnClicked(){
	
		Application.LoadLevel("MissionSubSelection");
	
	}
	
	
	public void BackBtnClicked(){
	
		Application.LoadLevel("GunSelection");
	
	}
	
	
	public void City_0_Clicked(){
		
		DeSelectMissionImage();
		
		Singleton<MissionController>.Instance.selectedMission=1;
		
		AllCities[0].GetComponent<UITexture>().mainTexture = textures[1];
		
		CityDescriptionShow(0);
		AssignCityName("Port Marlyebone");
		city_Sprite [0].SetActive (true);
		city_Sprite [1].SetActive (false);
	}
	
	public void City_1_Clicked(){
	
	DeSelectMissionImage();
		
	Singleton<MissionController>.Instance.selectedMission=2;
		
		AllCities[1].GetComponent<UITexture>().mainTexture = textures[1];
		
		CityDescriptionShow(1);
		AssignCityName("Freeport");
		city_Sprite [0].SetActive (false);
		city_Sprite [1].SetActive (true);
	}

	
	void CityDescriptionShow(int cityIndex){		
		city_Description_Panel.SetActive(true);
		
		// Both cases do the same lookup; any other index still shows the panel but leaves the
		// labels unchanged.
		switch(cityIndex){			
			case 0:
				city_Heading_Lbl.GetComponent<UILabel>().text=cityHeadingArray[cityIndex];
				city_Des_Lbl.GetComponent<UILabel>().text=cityDesArray[cityIndex];			
				break;

			case 1:
				city_Heading_Lbl.GetComponent<UILabel>().text=cityHeadingArray[cityIndex];
				city_Des_Lbl.GetComponent<UILabel>().text=cityDesArray[cityIndex];
				break;
		}
	}
	
	void CitiesUIsToUnlock(){	
	int total=	Singleton<MissionController>.Instance.GetTotalUnlockedMissions();
		
		// AllCities needs an entry for every unlocked mission; locked cities keep the prefab's
		// texture and collider setting.
		for(int index=0;index<total;index++){	
		AllCities[index].GetComponent<UITexture>().mainTexture = textures[0];			
		AllCities[index].GetComponent<BoxCollider>().enabled=true;
		}
	}
	
	void AssignCityName(string cityName){
	cityName_Lbl.GetComponent<UILabel>().text = cityName;
	}

	void DeSelectMissionImage(){
		for(int index=0;index<AllCities.Length;index++){
			// Comparing the unlocked count to the index resets only unlocked cities: with one
			// mission unlocked, only index 0 is reset.
			if(Singleton<MissionController>.Instance.GetTotalUnlockedMissions()>index){
				AllCities[index].GetComponent<UITexture>().mainTexture = textures[0];
			}
		}
	}
	
}
