/*
 * Fills a mission briefing screen with the title, goal and description for a chosen chapter and
 * stage, and starts the mission through CallToGamePlay. ShowMissionStatement takes a chapter
 * number and a stage number, picks the matching three strings from parallel field groups, and
 * writes them into three labels. There is one field group per chapter for each kind of text.
 * CallToGamePlay plays a click sound, shows the loading screen and asks the GamePlayController to
 * load the mission. That controller is found by tag in Awake, or looked up again if the reference
 * is lost. The two public methods share no state apart from that controller reference.
 */
using UnityEngine;

public class DisplayCurrentLevelTasks : MonoBehaviour {
	
	//Game Play Controller Reference
	private GamePlayController _gamePlayController;

	/********************* Checkpoints Mission Summary Variables ***********************/
	
	//Chapter 1 Mission Summary
	/// <summary>
	/// Titles, goals and descriptions are kept as separate fields per chapter and mission, and
	/// ShowMissionStatement picks them by hand, so a new mission needs a field in each group and a
	/// matching case below.
	/// </summary>
	private string heading_chapter_1_mission_1 = "Cornered";
	/// <summary>
	/// Chapter 1 gives each of its fifteen missions its own title. ShowMissionStatement reads the
	/// field whose mission suffix equals the stage argument, so ShowMissionStatement(1, 2) puts
	/// Bridge Engagement in the heading label.
	/// </summary>
	private string heading_chapter_1_mission_2 = "Bridge Engagement";
	private string heading_chapter_1_mission_3 = "Port to Port";
	/// <summary>
	/// These fields are private and not marked for serialization, so Unity does not show them in
	/// the Inspector and the wording can only be changed here in code.
	/// </summary>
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
	//Chapter 2 Mission Summary
	private string heading_chapter_2_mission_1 = "Drug Wars";
	private string heading_chapter_2_mission_2 = "Window Shopping";
	private string heading_chapter_2_mission_3 = "Moving Out";
	private string heading_chapter_2_mission_4 = "Surveillance";
	private string heading_chapter_2_mission_5 = "The Big Haul";
	/// <summary>
	/// Missions 5 to 15 of chapter 2 share this title, and their goal and description fields below
	/// repeat one text each as well, so those briefings read the same.
	/// </summary>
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
	
	//Chapter 3 Mission Summary
	/// <summary>
	/// Chapter 3 titles and descriptions are empty strings, so those briefings show only the goal
	/// line.
	/// </summary>
	private string heading_chapter_3_mission_1 = string.Empty;
	private string heading_chapter_3_mission_2 = string.Empty;
	private string heading_chapter_3_mission_3 = string.Empty;
	private string heading_chapter_3_mission_4 = string.Empty;
	private string heading_chapter_3_mission_5 = string.Empty;
	private string heading_chapter_3_mission_6 = string.Empty;
	private string heading_chapter_3_mission_7 = string.Empty;
	private string heading_chapter_3_mission_8 = string.Empty;
	private string heading_chapter_3_mission_9 = string.Empty;
	private string heading_chapter_3_mission_10 = string.Empty;
	private string heading_chapter_3_mission_11 = string.Empty;
	private string heading_chapter_3_mission_12 = string.Empty;
	private string heading_chapter_3_mission_13 = string.Empty;
	private string heading_chapter_3_mission_14 = string.Empty;
	private string heading_chapter_3_mission_15 = string.Empty;
	
	//Chapter 1 Mission Details
	private string tip_chapter_1_mission_1 = "Shoot the criminals";
	/// <summary>
	/// Goal lines go to the tip label. Traced for chapter 1, stage 4: the heading gets Clear Check,
	/// the tip gets Protect the civilians and shoot the robbers, and the description gets the bank
	/// robbery text.
	/// </summary>
	private string tip_chapter_1_mission_2 = "Eliminate the De Vito Gang";
	private string tip_chapter_1_mission_3 = "Kill all criminals to control the flow of weapons";
	private string tip_chapter_1_mission_4 = "Protect the civilians and shoot the robbers";
	private string tip_chapter_1_mission_5 = "Exterminate the extortion ring and protect civilians";
	private string tip_chapter_1_mission_6 = "Support the patrolmen in eliminating resistance.";
	private string tip_chapter_1_mission_7 = "Eliminate the gunmen";
	private string tip_chapter_1_mission_8 = "Kill the convicted felons";
	private string tip_chapter_1_mission_9 = "Eliminate the extortion ring.";
	private string tip_chapter_1_mission_10 = "Shoot the robbers.";
	private string tip_chapter_1_mission_11 = "Kill any gunmen encountered.";
	/// <summary>
	/// Goals 11 and 12 hold the identical sentence, so those two briefings differ only in heading
	/// and description.
	/// </summary>
	private string tip_chapter_1_mission_12 = "Kill any gunmen encountered.";
	private string tip_chapter_1_mission_13 = "Neutralise any resistance.";
	private string tip_chapter_1_mission_14 = "Shoot any gunmen encountered.";
	private string tip_chapter_1_mission_15 = "Kill any resistance encountered";
	
	//Chapter 2 Mission Details
	private string tip_chapter_2_mission_1 = "Put a dent in the drug trade by taking over the factory";
	/// <summary>
	/// Chapter 2 goals follow the same pattern as its titles: distinct lines for missions 1 to 4,
	/// then one shared drug-trade line from mission 5 on.
	/// </summary>
	private string tip_chapter_2_mission_2 = "Protect the businesses";
	private string tip_chapter_2_mission_3 = "Assist the police in taking out the criminals";
	private string tip_chapter_2_mission_4 = "Support the police team and take out the extortion mafia";
	private string tip_chapter_2_mission_5 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_6 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_7 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_8 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_9 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_10 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_11 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_12 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_13 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_14 = "Put a dent in the drug trade and eliminate the gangs";
	private string tip_chapter_2_mission_15 = "Put a dent in the drug trade and eliminate the gangs";
	
	//Chapter 3 Mission Details
	/// <summary>
	/// Every chapter 3 goal reads the same, and the enemy count in the text is fixed wording that
	/// is not tied to any spawn or kill total.
	/// </summary>
	private string tip_chapter_3_mission_1 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_2 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_3 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_4 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_5 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_6 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_7 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_8 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_9 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_10 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_11 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_12 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_13 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_14 = "Neutralise 11 gang members";
	private string tip_chapter_3_mission_15 = "Neutralise 11 gang members";
	
	//Chapter 1 Mission Description
	private string description_chapter_1_mission_1 = "A grueling chase has resulted in criminals cornered by police. Eliminate them!";
	/// <summary>
	/// Descriptions are the longest texts and are written to their label as they stand. The code
	/// neither wraps nor shortens them, so how they fit depends on how the description label is set
	/// up in the scene.
	/// </summary>
	private string description_chapter_1_mission_2 = "The De Vito Gang was transporting a container full of drugs when it overturned on a bridge. The criminals are now engaged in a firefight with the police. Shoot them on sight.";
	private string description_chapter_1_mission_3 = "Intel indicates the local mafia are trying to move a large cache of weapons into the city. Intercept and take control of the shipment.";
	private string description_chapter_1_mission_4 = "Criminals have been reported robbing a bank. Innocent civilians are being hostage. Save them!";
	private string description_chapter_1_mission_5 = "A local thug has attacked a hospital after they refused to pay extortion money. Civilians are trapped in the firefight. Protect the innocents.";
	private string description_chapter_1_mission_6 = "A routine patrol led officers to rioting teenagers looting some shops. Local mafia took over the opportunity to shoot down two of our men. Bring the situation under control.";
	private string description_chapter_1_mission_7 = "An agent following an unmarked Hazmat truck came under fire in the suburbs. He has requested assistance. Make sure the perpetrators are brought to justice.";
	private string description_chapter_1_mission_8 = "Convicted felons on the run have been stopped at an intersection near the overpass; and have fired upon the patrolling officers. Put an end to their wrongful ways.";
	private string description_chapter_1_mission_9 = "A call traced by police during an extortion incident has led them to a rundown locality. Respond with force if you encounter resistance.";
	private string description_chapter_1_mission_10 = "Robbers are on the run following an attempted burglary. Engage the suspects and let them know that crime does not pay!";
	private string description_chapter_1_mission_11 = "A firefight broke out in an office and there have been reports of a murder. Get to the location and take out any armed gunmen.";
	private string description_chapter_1_mission_12 = "Undercover agents have identified a large shipment of drugs exiting a factory. Get on location and assist the SWAT team in getting control of the factory.";
	private string description_chapter_1_mission_13 = "Local mafia are holding out in a city block after being discovered making bong pipes. Police are raiding the locality. Assist them in every way possible.";
	private string description_chapter_1_mission_14 = "A bank sounded an alarm after burglars entered their premises. Police are on the scene, so help them out.";
	private string description_chapter_1_mission_15 = "Gunmen are blocking the entrance to the city. Police have taken some casualties. Wipe the floor with the bad guys!";
	
	//Chapter 2 Mission Description
	private string description_chapter_2_mission_1 = "Our agents have followed a gang member to their drug making facility and have encountered resistance. Assist them.";
	/// <summary>
	/// Chapter 2 descriptions 5 to 15 all hold the same port briefing, in step with the shared
	/// title and goal above.
	/// </summary>
	private string description_chapter_2_mission_2 = "There has been a shooting incident at a shopping complex in downtown. Looters are on the lose and eliminate all resistance";
	private string description_chapter_2_mission_3 = "A police squad has been engaged by criminals in the underpass to the suburbs. A firefight has also been reported. Assist the squad in dealing with the criminals.";
	private string description_chapter_2_mission_4 = "A land extortion mafia gang has fired on a police reconnaissance team. They are holding out in a rundown district in the city. Assist them in overcoming the situation.";
	private string description_chapter_2_mission_5 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_6 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_7 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_8 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_9 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_10 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_11 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_12 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_13 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_14 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	private string description_chapter_2_mission_15 = "Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	
	//Chapter 3 Mission Description
	private string description_chapter_3_mission_1 = string.Empty;
	private string description_chapter_3_mission_2 = string.Empty;
	private string description_chapter_3_mission_3 = string.Empty;
	private string description_chapter_3_mission_4 = string.Empty;
	private string description_chapter_3_mission_5 = string.Empty;
	private string description_chapter_3_mission_6 = string.Empty;
	private string description_chapter_3_mission_7 = string.Empty;
	private string description_chapter_3_mission_8 = string.Empty;
	private string description_chapter_3_mission_9 = string.Empty;
	private string description_chapter_3_mission_10 = string.Empty;
	private string description_chapter_3_mission_11 = string.Empty;
	private string description_chapter_3_mission_12 = string.Empty;
	private string description_chapter_3_mission_13 = string.Empty;
	private string description_chapter_3_mission_14 = string.Empty;
	private string description_chapter_3_mission_15 = string.Empty;
	
/*******************UI Labels holders***********************/
	/// <summary>
	/// These labels are assigned in the Inspector, and ShowMissionStatement writes to them without
	/// a null check.
	/// </summary>
	public UILabel _label_heading;
	public UILabel _label_tip;
	public UILabel _label_description;
	private int _chapterNumber;
	private int _missionNumber;
	/*******************End of labels holders***********************/
	
	//Gameobject Holders
	public GameObject loadingScreen;
	

	/// <summary>
	/// Awake caches the controller before any Start runs, so CallToGamePlay normally finds the
	/// reference already set.
	/// </summary>
	void Awake(){
		
		// The chain has no checks. If no active object carries the GamePlayController tag, this
		// line throws instead of leaving the field null, and CallToGamePlay later retries the
		// lookup.
		_gamePlayController = GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>();
	}
	
	/// <summary>
	/// The outer switch picks the chapter and the inner one the stage. Each matched case overwrites
	/// all three label texts, so no text from an earlier briefing survives a matched call. A
	/// chapter outside 1 to 3, or a stage that has no case in its chapter, matches nothing and
	/// returns with the labels unchanged.
	/// </summary>
	public void ShowMissionStatement(int chapter,int stage)
	{
		// Chapter and stage are compared as exact integers, so zero or negative values match no
		// case. Nothing is clamped or shifted, and stage numbering starts at 1, not 0.
		switch(chapter)
				{
					
					// Chapter 1 is the only chapter with a case for every stage from 1 to 15.
					case 1:
                                switch (stage) 
								      {
										        case 1: 
													// ToString on a string returns that same string, so
													// each label receives the field text unchanged. The
													// same call pattern repeats in every case below.
													_label_heading.text	= heading_chapter_1_mission_1.ToString();
													_label_tip.text	= tip_chapter_1_mission_1.ToString();
													// All three assignments run together in one case, so
													// a matched call never leaves the labels showing
													// text from two different missions.
													_label_description.text = description_chapter_1_mission_1.ToString();
										        break;
										      
										        case 2: 
													_label_heading.text	= heading_chapter_1_mission_2.ToString();
													_label_tip.text	= tip_chapter_1_mission_2.ToString();
													_label_description.text = description_chapter_1_mission_2.ToString();
										        break;
										        
										        case 3:
												    _label_heading.text	= heading_chapter_1_mission_3.ToString();
										            _label_tip.text	= tip_chapter_1_mission_3.ToString();
													_label_description.text = description_chapter_1_mission_3.ToString();
										        break;
										        
										        case 4:
												    _label_heading.text	= heading_chapter_1_mission_4.ToString();
										            _label_tip.text	= tip_chapter_1_mission_4.ToString();
													_label_description.text = description_chapter_1_mission_4.ToString();
										        break;
										        
										        case 5:
												    _label_heading.text	= heading_chapter_1_mission_5.ToString();
										            _label_tip.text	= tip_chapter_1_mission_5.ToString();
													_label_description.text = description_chapter_1_mission_5.ToString();
										        break;
										        
										        case 6:
												   _label_heading.text	= heading_chapter_1_mission_6.ToString();
										           _label_tip.text	= tip_chapter_1_mission_6.ToString();
										           _label_description.text = description_chapter_1_mission_6.ToString();
										        break;
										        
										        // Stage 7 shows Tricky Trade, Eliminate the gunmen
										        // and the Hazmat truck briefing. Every case follows
										        // this three-line pattern, so adding a mission means
										        // adding three fields and one such case.
										        case 7:
												    _label_heading.text	= heading_chapter_1_mission_7.ToString();
										            _label_tip.text	= tip_chapter_1_mission_7.ToString();
											        _label_description.text = description_chapter_1_mission_7.ToString();
										        break;
										        
										        case 8:
												    _label_heading.text	= heading_chapter_1_mission_8.ToString();
										            _label_tip.text	= tip_chapter_1_mission_8.ToString();
										            _label_description.text = description_chapter_1_mission_8.ToString();
										        break;
										        
										        case 9:
												    _label_heading.text	= heading_chapter_1_mission_9.ToString();
										            _label_tip.text	= tip_chapter_1_mission_9.ToString();
										            _label_description.text = description_chapter_1_mission_9.ToString();
										        break;
										        
										        case 10:
												    _label_heading.text	= heading_chapter_1_mission_10.ToString();
										            _label_tip.text	= tip_chapter_1_mission_10.ToString();
										            _label_description.text = description_chapter_1_mission_10.ToString();
										        break;
										        
										        case 11:
												    _label_heading.text	= heading_chapter_1_mission_11.ToString();
										            _label_tip.text	= tip_chapter_1_mission_11.ToString();
										            _label_description.text = description_chapter_1_mission_11.ToString();
										        break;
										        
										        case 12:
												    _label_heading.text	= heading_chapter_1_mission_12.ToString();
										            _label_tip.text	= tip_chapter_1_mission_12.ToString();
										            _label_description.text = description_chapter_1_mission_12.ToString();
										        break;
										        
										        case 13:
												    _label_heading.text	= heading_chapter_1_mission_13.ToString();
										            _label_tip.text	= tip_chapter_1_mission_13.ToString();
										            _label_description.text = description_chapter_1_mission_13.ToString();
										        break;
										        
										        case 14:
												    _label_heading.text	= heading_chapter_1_mission_14.ToString();
										            _label_tip.text	= tip_chapter_1_mission_14.ToString();
										            _label_description.text = description_chapter_1_mission_14.ToString();
										        break;
										        
										        // Stage 15 is the last chapter 1 case. A larger
										        // stage falls out of the inner switch without
										        // touching the labels.
										        case 15:
												    _label_heading.text	= heading_chapter_1_mission_15.ToString();
										            _label_tip.text	= tip_chapter_1_mission_15.ToString();
										            _label_description.text = description_chapter_1_mission_15.ToString();
										        break;
								      
								      		}
						 break;
					
					// Chapter 2 has cases for stages 1 to 5. For stage 6 or higher the inner
					// switch matches nothing, and the labels keep the previous briefing.
					case 2:
                                switch (stage) 
								      {
										        // Chapter 2 stages 1 to 4 each read their own title,
										        // goal and description, exactly as chapter 1 does.
										        case 1: 
													_label_heading.text	= heading_chapter_2_mission_1.ToString();
													_label_tip.text	= tip_chapter_2_mission_1.ToString();
													_label_description.text = description_chapter_2_mission_1.ToString();
										        break;
										      
										        case 2: 
													_label_heading.text	= heading_chapter_2_mission_2.ToString();
													_label_tip.text	= tip_chapter_2_mission_2.ToString();
													_label_description.text = description_chapter_2_mission_2.ToString();
										        break;
										        
										        case 3:
												    _label_heading.text	= heading_chapter_2_mission_3.ToString();
										            _label_tip.text	= tip_chapter_2_mission_3.ToString();
													_label_description.text = description_chapter_2_mission_3.ToString();
										        break;
										        
										        // Stage 4 example: Surveillance, the extortion mafia
										        // goal and the reconnaissance team briefing.
										        case 4:
												    _label_heading.text	= heading_chapter_2_mission_4.ToString();
										            _label_tip.text	= tip_chapter_2_mission_4.ToString();
													_label_description.text = description_chapter_2_mission_4.ToString();
										        break;
										        
										        // Stage 5 is where the shared text starts: heading
										        // The Big Haul, the drug-trade goal, and the port
										        // briefing.
										        case 5:
												    _label_heading.text	= heading_chapter_2_mission_5.ToString();
										            _label_tip.text	= tip_chapter_2_mission_5.ToString();
													_label_description.text = description_chapter_2_mission_5.ToString();
										        break;
								      }
							break;
						 
					// Chapter 3 also covers stages 1 to 5. Its heading and description fields are
					// empty, but writing them still replaces the label text, so a title or
					// description left from an earlier briefing is cleared rather than kept.
					case 3:
                                switch (stage) 
								      {
										        case 1: 
													_label_heading.text	= heading_chapter_3_mission_1.ToString();
													// Every chapter 3 stage copies the same goal line
													// and the same empty strings, so the five cases
													// produce identical label text.
													_label_tip.text	= tip_chapter_3_mission_1.ToString();
													_label_description.text = description_chapter_3_mission_1.ToString();
										        break;
										      
										        case 2: 
													_label_heading.text	= heading_chapter_3_mission_2.ToString();
													_label_tip.text	= tip_chapter_3_mission_2.ToString();
													_label_description.text = description_chapter_3_mission_2.ToString();
										        break;
										        
										        case 3:
												    _label_heading.text	= heading_chapter_3_mission_3.ToString();
										            _label_tip.text	= tip_chapter_3_mission_3.ToString();
													_label_description.text = description_chapter_3_mission_3.ToString();
										        break;
										        
										        case 4:
												    _label_heading.text	= heading_chapter_3_mission_4.ToString();
										            _label_tip.text	= tip_chapter_3_mission_4.ToString();
													_label_description.text = description_chapter_3_mission_4.ToString();
										        break;
										        
										        case 5:
												    _label_heading.text	= heading_chapter_3_mission_5.ToString();
										            _label_tip.text	= tip_chapter_3_mission_5.ToString();
													_label_description.text = description_chapter_3_mission_5.ToString();
										        break;
								      }
						break;
				}
	}
	
	//Go to Game Play Mission From Start Screen
	public void CallToGamePlay(){
		// The click sound is requested by message from an object found by the name
		// SoundManagerGamePlay. DontRequireReceiver lets the call pass when that object has no
		// playBtnClickSound handler, but the object itself has to exist, since GameObject.Find
		// returns null otherwise.
		GameObject.Find("SoundManagerGamePlay").SendMessage("playBtnClickSound", SendMessageOptions.DontRequireReceiver);
		// The loading screen is activated before any controller check, so it shows even when no
		// controller is found below and no load starts.
		loadingScreen.SetActive(true);
		
		// The Awake reference is fetched again only when it compares equal to null. For a Unity
		// object this also covers a controller that was destroyed after Awake ran.
		if(_gamePlayController == null){
			
			_gamePlayController = GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>();
		}
		// A fresh lookup can still come back null when the tagged object has no GamePlayController
		// component, so the load call is guarded separately.
		if(_gamePlayController != null){
			// The load itself is left to the controller. This class only plays the sound and shows
			// the loading screen before handing over.
			_gamePlayController.LoadRescoursesAfterFadeOut();
			
		}
	}
}
