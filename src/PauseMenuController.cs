/*
 * Drives the pause menu. On Awake it reads the selected chapter and mission from the
 * MissionController singleton, fills the heading and description labels from per-mission strings
 * held in fields, and asks an ads object to show an ad if one is in the scene. Quit and Retry
 * share one path: GenerateFadeIn restores normal time, hides the gameplay buttons and adds a fade
 * overlay, then the HomeRetryLoad coroutine shows the loading screen, waits two seconds and loads
 * either the main menu or the current scene again. Resume restores time, unpauses the gun and
 * destroys the menu.
 */
using UnityEngine;
using System.Collections;

public class PauseMenuController : MonoBehaviour {
	/// <summary>
	/// The fade overlay instantiated by GenerateFadeIn and parented under the UI root.
	/// </summary>
	private GameObject _fadeIn;
	
	private GamePlayController _gamePlayController;

	/// <summary>
	/// Assigned in the Inspector; ShowMissionStatement writes the mission heading into the first
	/// label and the mission tip into the second.
	/// </summary>
	public UILabel _label_heading;
	public UILabel _label_description;

	/// <summary>
	/// Set once in Awake. The chapter number comes from selectedMission and the mission number from
	/// selectedLevel, and the pair chooses the strings shown; text appears only for chapters 1 to 3
	/// and missions 1 to 15.
	/// </summary>
	private int _chapterNumber;	
	private int _missionNumber;
	/// <summary>
	/// Activated by HomeRetryLoad before its two second wait; it must be assigned, because the
	/// coroutine calls SetActive on it without a check.
	/// </summary>
	public GameObject loadingScreen;
	//CHAPTER 1
	private string heading_chapter_1_mission_1 = "Cornered";
	private string heading_chapter_1_mission_2 = "Bridge Engagement";
	private string heading_chapter_1_mission_3 = "Port to Port";
	private string heading_chapter_1_mission_4 = "Clear Check";
	private string heading_chapter_1_mission_5 = "Bounced Check";
	private string heading_chapter_1_mission_6 = "Road Riot";
	private string heading_chapter_1_mission_7 = "Tricky Trade";
	private string heading_chapter_1_mission_8 = "At Crossroads";
	private string heading_chapter_1_mission_9 = "Deviant Paths";
	private string heading_chapter_1_mission_10 = "Robbery at Main St.";
	private string heading_chapter_1_mission_11 = "Killing Business";
	private string heading_chapter_1_mission_12 = "Trading Post";
	private string heading_chapter_1_mission_13 = "Reluctant Eviction";
	private string heading_chapter_1_mission_14 = "Double Interest";
	private string heading_chapter_1_mission_15 = "Sealed Exit";	
	// CHAPTER 2
	private string heading_chapter_2_mission_1 = "Drug Wars";
	private string heading_chapter_2_mission_2 = "Window Shopping";
	private string heading_chapter_2_mission_3 = "Moving Out";
	private string heading_chapter_2_mission_4 = "Surveillance";
	/// <summary>
	/// This heading and the ten after it hold the same text, so chapter 2 missions 5 to 15 all show
	/// one title.
	/// </summary>
	private string heading_chapter_2_mission_5 = "The Big Haul";
	private string heading_chapter_2_mission_6 = "The Big Haul";
	private string heading_chapter_2_mission_7 = "The Big Haul";
	private string heading_chapter_2_mission_8 = "The Big Haul";
	private string heading_chapter_2_mission_9 = "The Big Haul";
	private string heading_chapter_2_mission_10 = "The Big Haul";
	private string heading_chapter_2_mission_11 = "The Big Haul";
	private string heading_chapter_2_mission_12 = "The Big Haul";
	private string heading_chapter_2_mission_13 = "The Big Haul";
	private string heading_chapter_2_mission_14 = "The Big Haul";
	private string heading_chapter_2_mission_15 = "The Big Haul";
	// CHAPTER 3
	private string heading_chapter_3_mission_1 = "";
	private string heading_chapter_3_mission_2 = "";
	private string heading_chapter_3_mission_3 = "";
	private string heading_chapter_3_mission_4 = "";
	private string heading_chapter_3_mission_5 = "";
	private string heading_chapter_3_mission_6 = "";
	private string heading_chapter_3_mission_7 = "";
	private string heading_chapter_3_mission_8 = "";
	private string heading_chapter_3_mission_9 = "";
	private string heading_chapter_3_mission_10 = "";
	private string heading_chapter_3_mission_11 = "";
	private string heading_chapter_3_mission_12 = "";
	private string heading_chapter_3_mission_13 = "";
	private string heading_chapter_3_mission_14 = "";
	private string heading_chapter_3_mission_15 = "";

	// Mission Tips
	// CHAPTER 1
	private string tip_chapter_1_mission_1 	= "Shoot the criminals";
	private string tip_chapter_1_mission_2 	= "Eliminate the De Vito Gang";
	private string tip_chapter_1_mission_3 	= "Kill all criminals to control the flow of weapons";
	private string tip_chapter_1_mission_4 	= "Protect the civilians and shoot the robbers";
	private string tip_chapter_1_mission_5 	= "Exterminate the extortion ring and protect civilians";
	private string tip_chapter_1_mission_6 	= "Support the patrolmen in eliminating resistance.";
	private string tip_chapter_1_mission_7 	= "Eliminate the gunmen";
	private string tip_chapter_1_mission_8 	= "Kill the convicted felons";
	private string tip_chapter_1_mission_9 	= "Eliminate the extortion ring.";
	private string tip_chapter_1_mission_10 = "Shoot the robbers.";
	private string tip_chapter_1_mission_11 = "Kill any gunmen encountered.";
	private string tip_chapter_1_mission_12 = "Kill any gunmen encountered.";
	private string tip_chapter_1_mission_13 = "Neutralise any resistance.";
	private string tip_chapter_1_mission_14 = "Shoot any gunmen encountered.";
	private string tip_chapter_1_mission_15 = "Kill any resistance encountered";
	// CHAPTER 2
	private string tip_chapter_2_mission_1 	= "Put a dent in the drug trade by taking over the factory";
	private string tip_chapter_2_mission_2 	= "Protect the businesses";
	private string tip_chapter_2_mission_3 	= "Assist the police in taking out the criminals";
	private string tip_chapter_2_mission_4 	= "Support the police team and take out the extortion mafia";
	/// <summary>
	/// Chapter 2 missions 5 to 15 share this one tip text.
	/// </summary>
	private string tip_chapter_2_mission_5 	= "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_6 	= "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_7 	= "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_8 	= "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_9 	= "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_10 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_11 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_12 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_13 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_14 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_15 = "Put a dent in the drug trade and eliminate the gangs";
	// CHAPTER 3
	private string tip_chapter_3_mission_1 	= "Neutralise 11 gang members";
	/// <summary>
	/// Chapter 3 missions 1 to 15 all share this same tip text.
	/// </summary>
	private string tip_chapter_3_mission_2 	= "Neutralise 11 gang members";
	private string tip_chapter_3_mission_3 	= "Neutralise 11 gang members";
	private string tip_chapter_3_mission_4 	= "Neutralise 11 gang members";
	private string tip_chapter_3_mission_5 	= "Neutralise 11 gang members";
	private string tip_chapter_3_mission_6 	= "Neutralise 11 gang members";
	private string tip_chapter_3_mission_7 	= "Neutralise 11 gang members";
	private string tip_chapter_3_mission_8 	= "Neutralise 11 gang members";
	private string tip_chapter_3_mission_9 	= "Neutralise 11 gang members";
	private string tip_chapter_3_mission_10 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_11 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_12 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_13 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_14 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_15 = "Neutralise 11 gang members";

	// Mission Descriptions
	// CHAPTER 1
	private string description_chapter_1_mission_1 	= "A grueling chase has resulted in criminals cornered by police. Eliminate them!";
	private string description_chapter_1_mission_2 	= "The De Vito Gang was transporting a container full of drugs when it overturned on a bridge. The criminals are now engaged in a firefight with the police. Shoot them on sight.";
	private string description_chapter_1_mission_3 	= "Intel indicates the local mafia are trying to move a large cache of weapons into the city. Intercept and take control of the shipment.";
	private string description_chapter_1_mission_4 	= "Criminals have been reported robbing a bank. Innocent civilians are being hostage. Save them!";
	private string description_chapter_1_mission_5 	= "A local thug has attacked a hospital after they refused to pay extortion money. Civilians are trapped in the firefight. Protect the innocents.";
	private string description_chapter_1_mission_6 	= "A routine patrol led officers to rioting teenagers looting some shops. Local mafia took over the opportunity to shoot down two of our men. Bring the situation under control.";
	private string description_chapter_1_mission_7 	= "An agent following an unmarked Hazmat truck came under fire in the suburbs. He has requested assistance. Make sure the perpetrators are brought to justice.";
	private string description_chapter_1_mission_8 	= "Convicted felons on the run have been stopped at an intersection near the overpass; and have fired upon the patrolling officers. Put an end to their wrongful ways.";
	private string description_chapter_1_mission_9 	= "A call traced by police during an extortion incident has led them to a rundown locality. Respond with force if you encounter resistance.";
	private string description_chapter_1_mission_10 = "Robbers are on the run following an attempted burglary. Engage the suspects and let them know that crime does not pay!";
	private string description_chapter_1_mission_11 = "A firefight broke out in an office and there have been reports of a murder. Get to the location and take out any armed gunmen.";
	private string description_chapter_1_mission_12 = "Undercover agents have identified a large shipment of drugs exiting a factory. Get on location and assist the SWAT team in getting control of the factory.";
	private string description_chapter_1_mission_13 = "Local mafia are holding out in a city block after being discovered making bong pipes. Police are raiding the locality. Assist them in every way possible.";
	private string description_chapter_1_mission_14 = "A bank sounded an alarm after burglars entered their premises. Police are on the scene, so help them out.";
	private string description_chapter_1_mission_15 = "Gunmen are blocking the entrance to the city. Police have taken some casualties. Wipe the floor with the bad guys!";
	// CHAPTER 2
	private string description_chapter_2_mission_1 	= "Our agents have followed a gang member to their drug making facility and have encountered resistance. Assist them.";
	private string description_chapter_2_mission_2 	= "There has been a shooting incident at a shopping complex in downtown. Looters are on the lose and eliminate all resistance";
	private string description_chapter_2_mission_3 	= "A police squad has been engaged by criminals in the underpass to the suburbs. A firefight has also been reported. Assist the squad in dealing with the criminals.";
	private string description_chapter_2_mission_4 	= "A land extortion mafia gang has fired on a police reconnaissance team. They are holding out in a rundown district in the city. Assist them in overcoming the situation.";
	/// <summary>
	/// Chapter 2 missions 5 to 15 share this one description text.
	/// </summary>
	private string description_chapter_2_mission_5 	= "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_6 	= "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_7 	= "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_8 	= "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_9 	= "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_10 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_11 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_12 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_13 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_14 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_15 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	// CHAPTER 3
	private string description_chapter_3_mission_1 	= "";
	private string description_chapter_3_mission_2 	= "";
	private string description_chapter_3_mission_3 	= "";
	private string description_chapter_3_mission_4 	= "";
	private string description_chapter_3_mission_5 	= "";
	private string description_chapter_3_mission_6 	= "";
	private string description_chapter_3_mission_7 	= "";
	private string description_chapter_3_mission_8 	= "";
	private string description_chapter_3_mission_9 	= "";
	private string description_chapter_3_mission_10 = "";
	private string description_chapter_3_mission_11 = "";
	private string description_chapter_3_mission_12 = "";
	private string description_chapter_3_mission_13 = "";
	private string description_chapter_3_mission_14 = "";
	private string description_chapter_3_mission_15 = "";
	
	
	/// <summary>
	/// Runs when the menu object is created, before its first frame, so the labels are filled
	/// before the menu is drawn. The scene needs an object tagged GamePlayController, since
	/// GetComponent is called on the lookup result directly.
	/// </summary>
	void Awake ()
	{
		_gamePlayController = GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>();

		_chapterNumber = Singleton<MissionController>.Instance.selectedMission;
		_missionNumber = Singleton<MissionController>.Instance.selectedLevel;
		
		// Fills the labels at once from the two numbers just read, so they always match the
		// mission selected when the menu opened.
		ShowMissionStatement(_chapterNumber, _missionNumber);

        // The ad request is sent by SendMessage to a scene object found by name; when no such
        // object exists the request is skipped and the menu still opens normally.
        if(GameObject.Find("GoogleMobileAdsObj") != null)
        {
            GameObject.Find("GoogleMobileAdsObj").SendMessage("show_start_app_ads");
        }
	}

	
	/// <summary>
	/// Picks the heading and tip strings for one chapter and stage through a nested switch.
	/// Chapters 1 to 3 and stages 1 to 15 each have a case; any other value matches nothing, so the
	/// labels keep whatever text they already had. Example: chapter 1, stage 3 sets the heading to
	/// "Port to Port" and the description label to the tip about controlling the flow of weapons.
	/// The description label always receives the short tip string for the mission.
	/// </summary>
	public void ShowMissionStatement(int chapter, int stage)
	{
		// The outer switch selects the chapter; each chapter case holds its own inner switch on
		// the stage and ends with a break, so control never falls into the next chapter.
		switch (chapter) 
		{
			case 1 : // CHAPTER 1
				
				// Each stage case sets the heading and the tip as a pair and then breaks, so both
				// labels always come from the same mission.
				switch (stage) {
				case 1 : 
						_label_heading.text = heading_chapter_1_mission_1.ToString();
				_label_description.text = tip_chapter_1_mission_1.ToString();
					break;
				case 2 : 
						_label_heading.text = heading_chapter_1_mission_2.ToString();
				_label_description.text = tip_chapter_1_mission_2.ToString();
					break;
				case 3 : 
						_label_heading.text = heading_chapter_1_mission_3.ToString();
				_label_description.text = tip_chapter_1_mission_3.ToString();
					break;
				case 4 : 
						_label_heading.text = heading_chapter_1_mission_4.ToString();
				_label_description.text = tip_chapter_1_mission_4.ToString();
					break;
				case 5 : 
						_label_heading.text = heading_chapter_1_mission_5.ToString();
				_label_description.text = tip_chapter_1_mission_5.ToString();
					break;
				case 6 : 
						_label_heading.text = heading_chapter_1_mission_6.ToString();
				_label_description.text = tip_chapter_1_mission_6.ToString();
					break;
				case 7 : 
						_label_heading.text = heading_chapter_1_mission_7.ToString();
				_label_description.text = tip_chapter_1_mission_7.ToString();
					break;
				case 8 : 
						_label_heading.text = heading_chapter_1_mission_8.ToString();
				_label_description.text = tip_chapter_1_mission_8.ToString();
					break;
				case 9 : 
						_label_heading.text = heading_chapter_1_mission_9.ToString();
				_label_description.text = tip_chapter_1_mission_9.ToString();
					break;
				case 10 : 
						_label_heading.text = heading_chapter_1_mission_10.ToString();
				_label_description.text = tip_chapter_1_mission_10.ToString();
					break;
				case 11 : 
						_label_heading.text = heading_chapter_1_mission_11.ToString();
				_label_description.text = tip_chapter_1_mission_11.ToString();
					break;
				case 12 : 
						_label_heading.text = heading_chapter_1_mission_12.ToString();
				_label_description.text = tip_chapter_1_mission_12.ToString();
					break;
				case 13 : 
						_label_heading.text = heading_chapter_1_mission_13.ToString();
				_label_description.text = tip_chapter_1_mission_13.ToString();
					break;
				case 14 : 
						_label_heading.text = heading_chapter_1_mission_14.ToString();
				_label_description.text = tip_chapter_1_mission_14.ToString();
					break;
				case 15 : 
						_label_heading.text = heading_chapter_1_mission_15.ToString();
				_label_description.text = tip_chapter_1_mission_15.ToString();
					break;							
				}
				
				break;
			// Chapter 2 uses the same pattern; stages 5 to 15 produce identical text because their
			// strings are identical.
			case 2 : // CHAPTER 2
				
				switch (stage) {
				case 1 : 
						_label_heading.text = heading_chapter_2_mission_1.ToString();
				_label_description.text = tip_chapter_2_mission_1.ToString();
					break;
				case 2 : 
						_label_heading.text = heading_chapter_2_mission_2.ToString();
				_label_description.text = tip_chapter_2_mission_2.ToString();
					break;
				case 3 : 
						_label_heading.text = heading_chapter_2_mission_3.ToString();
				_label_description.text = tip_chapter_2_mission_3.ToString();
					break;
				case 4 : 
						_label_heading.text = heading_chapter_2_mission_4.ToString();
				_label_description.text = tip_chapter_2_mission_4.ToString();
					break;
				case 5 : 
						_label_heading.text = heading_chapter_2_mission_5.ToString();
				_label_description.text = tip_chapter_2_mission_5.ToString();
					break;
				case 6 : 
						_label_heading.text = heading_chapter_2_mission_6.ToString();
				_label_description.text = tip_chapter_2_mission_6.ToString();
					break;
				case 7 : 
						_label_heading.text = heading_chapter_2_mission_7.ToString();
				_label_description.text = tip_chapter_2_mission_7.ToString();
					break;
				case 8 : 
						_label_heading.text = heading_chapter_2_mission_8.ToString();
				_label_description.text = tip_chapter_2_mission_8.ToString();
					break;
				case 9 : 
						_label_heading.text = heading_chapter_2_mission_9.ToString();
				_label_description.text = tip_chapter_2_mission_9.ToString();
					break;
				case 10 : 
						_label_heading.text = heading_chapter_2_mission_10.ToString();
				_label_description.text = tip_chapter_2_mission_10.ToString();
					break;
				case 11 : 
						_label_heading.text = heading_chapter_2_mission_11.ToString();
				_label_description.text = tip_chapter_2_mission_11.ToString();
					break;
				case 12 : 
						_label_heading.text = heading_chapter_2_mission_12.ToString();
				_label_description.text = tip_chapter_2_mission_12.ToString();
					break;
				case 13 : 
						_label_heading.text = heading_chapter_2_mission_13.ToString();
				_label_description.text = tip_chapter_2_mission_13.ToString();
					break;
				case 14 : 
						_label_heading.text = heading_chapter_2_mission_14.ToString();
				_label_description.text = tip_chapter_2_mission_14.ToString();
					break;
				case 15 : 
						_label_heading.text = heading_chapter_2_mission_15.ToString();
				_label_description.text = tip_chapter_2_mission_15.ToString();
					break;
				}
				
				break;
			case 3 : // CHAPTER 3
				
				switch (stage) {
				case 1 : 
						_label_heading.text = heading_chapter_3_mission_1.ToString();
				_label_description.text = tip_chapter_3_mission_1.ToString();
					break;
				case 2 : 
						_label_heading.text = heading_chapter_3_mission_2.ToString();
				_label_description.text = tip_chapter_3_mission_2.ToString();
					break;
				case 3 : 
						_label_heading.text = heading_chapter_3_mission_3.ToString();
				_label_description.text = tip_chapter_3_mission_3.ToString();
					break;
				case 4 : 
						_label_heading.text = heading_chapter_3_mission_4.ToString();
				_label_description.text = tip_chapter_3_mission_4.ToString();
					break;
				case 5 : 
						_label_heading.text = heading_chapter_3_mission_5.ToString();
				_label_description.text = tip_chapter_3_mission_5.ToString();
					break;
				case 6 : 
						_label_heading.text = heading_chapter_3_mission_6.ToString();
				_label_description.text = tip_chapter_3_mission_6.ToString();
					break;
				case 7 : 
						_label_heading.text = heading_chapter_3_mission_7.ToString();
				_label_description.text = tip_chapter_3_mission_7.ToString();
					break;
				case 8 : 
						_label_heading.text = heading_chapter_3_mission_8.ToString();
				_label_description.text = tip_chapter_3_mission_8.ToString();
					break;
				case 9 : 
						_label_heading.text = heading_chapter_3_mission_9.ToString();
				_label_description.text = tip_chapter_3_mission_9.ToString();
					break;
				case 10 : 
						_label_heading.text = heading_chapter_3_mission_10.ToString();
				_label_description.text = tip_chapter_3_mission_10.ToString();
					break;
				case 11 : 
						_label_heading.text = heading_chapter_3_mission_11.ToString();
				_label_description.text = tip_chapter_3_mission_11.ToString();
					break;
				case 12 : 
						_label_heading.text = heading_chapter_3_mission_12.ToString();
				_label_description.text = tip_chapter_3_mission_12.ToString();
					break;
				case 13 : 
						_label_heading.text = heading_chapter_3_mission_13.ToString();
				_label_description.text = tip_chapter_3_mission_13.ToString();
					break;
				case 14 : 
						_label_heading.text = heading_chapter_3_mission_14.ToString();
				_label_description.text = tip_chapter_3_mission_14.ToString();
					break;
				case 15 : 
						_label_heading.text = heading_chapter_3_mission_15.ToString();
				_label_description.text = tip_chapter_3_mission_15.ToString();
					break;
				}
				
				break;
		}
			
	}

	/// <summary>
	/// Returns to the main menu: the time reset, button hiding and fade happen at once, and the
	/// scene change follows about two seconds later through HomeRetryLoad with type 1.
	/// </summary>
	public void BtnPressed_Quit()
	{
		GenerateFadeIn();

		// The coroutine runs on this menu's object, so if the menu were destroyed during the wait,
		// Unity would stop the coroutine and no scene would load.
		StartCoroutine(HomeRetryLoad (1));
	}

	/// <summary>
	/// Reloads the current scene by the same path as Quit, passing type 2 to HomeRetryLoad.
	/// </summary>
	public void BtnPressed_Retry()
	{
		GenerateFadeIn();

		StartCoroutine(HomeRetryLoad (2));
	}

	/// <summary>
	/// Closes the menu and returns to play: the time scale goes back to 1, the Gun's isPaused flag
	/// is cleared when a Gun-tagged object exists, and this menu object is destroyed 0.1 seconds
	/// later.
	/// </summary>
	public void BtnPressed_Resume()
	{
		Time.timeScale = 1f;
		// The Gun is optional; without a Gun-tagged object only the time scale is restored. When
		// one is found it must carry a Gun component, as the result of GetComponent is used
		// directly.
		if(GameObject.FindGameObjectWithTag("Gun") != null)
		{
			GameObject.FindGameObjectWithTag("Gun").GetComponent<Gun>().isPaused = false;
		}

		Destroy(gameObject,0.1f);
	}

	/// <summary>
	/// Prepares the screen for leaving the scene and must run before HomeRetryLoad starts waiting.
	/// The time scale is reset to 1 first because WaitForSeconds counts scaled time, so a time
	/// scale of zero would keep the coroutine waiting forever.
	/// </summary>
	private void GenerateFadeIn()
	{
		Time.timeScale = 1f;

		// Every object tagged GamePlayBtns is deactivated so no gameplay button can be pressed
		// during the fade. FindGameObjectsWithTag returns only active objects, so a second call
		// finds none of those already hidden.
		GameObject[] gamePlayButtons = GameObject.FindGameObjectsWithTag("GamePlayBtns");

		foreach (GameObject gamePlayButton in gamePlayButtons) {
			gamePlayButton.SetActive(false);
		}

		// The Fade_In_Complete prefab must sit in a Resources folder and be a GameObject, since
		// the result of the as cast is used below without a null check.
		_fadeIn = Instantiate(Resources.Load("Fade_In_Complete"), Vector3.zero , Quaternion.identity) as GameObject;
		// Parented under the UIRoot-tagged object so it draws with the rest of the UI. Setting
		// transform.parent keeps the world position and scale, so local position and scale are
		// reset next to put the overlay at the root's origin at unit size.
		_fadeIn.transform.parent = GameObject.FindGameObjectWithTag("UIRoot").transform;
		_fadeIn.transform.localPosition = Vector3.zero;
		_fadeIn.transform.localScale = Vector3.one;
	}
	
	/// <summary>
	/// Shows the loading screen, waits two seconds, then loads by type: 1 loads the scene named
	/// MainMenu and 2 reloads the scene currently loaded, by its build index. Any other value loads
	/// nothing and leaves the loading screen showing.
	/// </summary>
	IEnumerator HomeRetryLoad (int typ)
	{
		loadingScreen.SetActive(true);
				
		// GenerateFadeIn has already set the time scale to 1, so this wait lasts about two real
		// seconds.
		yield return new WaitForSeconds(2);
		
		if (typ == 1)
		{
			Application.LoadLevel("MainMenu");		
		}
		
		// A second separate check rather than an else; typ cannot equal both 1 and 2, so at most
		// one load runs.
		if (typ == 2)
		{
			Application.LoadLevel(Application.loadedLevel);		
		}
	}
}
