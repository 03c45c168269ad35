/*
 * Fills a mission-failed panel and drives its buttons. In Awake it reads the selected chapter and
 * mission from the MissionController singleton, writes the matching heading and tip strings into
 * two UILabel components through ShowMissionStatement, and asks an ads object to show an
 * interstitial. Start, which Unity runs after every Awake, hides the player and the gameplay
 * buttons, requests a banner, and logs a screen view and a failure event. The quit, retry and
 * next-stage handlers play a click sound, reset the time scale and start ExitTo, which shows the
 * loading screen and loads a scene three seconds later; resume instead removes this panel and lets
 * play continue.
 */
using UnityEngine;
using System.Collections;

public class GameOverController : MonoBehaviour {

	private GameObject fadeInout;
	private GameObject _fadeIn;

	/// <summary>
	/// Cached reference to the scene's GamePlayController, resolved by tag in Awake.
	/// </summary>
	private GamePlayController _gamePlayController;

	/// <summary>
	/// Public references set in the inspector. ShowMissionStatement writes the heading into this
	/// label and the tip text into _label_description, so both must be assigned before Awake runs,
	/// or the first matching case throws.
	/// </summary>
	public UILabel _label_heading;
	public UILabel _label_description;

	/// <summary>
	/// Copied once in Awake from MissionController.selectedMission. Start uses it in the analytics
	/// event's action text and as the event value.
	/// </summary>
	private int _chapterNumber;
	/// <summary>
	/// Copied once in Awake from MissionController.selectedLevel and passed with _chapterNumber to
	/// ShowMissionStatement.
	/// </summary>
	private int _missionNumber;

	/// <summary>
	/// Public so it can be wired in the inspector, but Start replaces it with the component on the
	/// object tagged Analytics whenever such an object exists.
	/// </summary>
	public GoogleAnalyticsV3 ref_analytics;

	/// <summary>
	/// Activated by ExitTo at the start of its three-second wait. It must be assigned in the
	/// inspector, because ExitTo dereferences it before loading any scene.
	/// </summary>
	public GameObject loadingScreen;
	#region UPDATE STAT STRINGS Heading, Description



	/// <summary>
	/// Headings for chapters 1 to 3, missions 1 to 15, read by ShowMissionStatement. All of them
	/// hold the same text, so the heading only varies between missions if these values are edited.
	/// </summary>
	string heading_chapter_1_mission_1				=	"Mission Failed!";
	string heading_chapter_1_mission_2				=	"Mission Failed!";
	string heading_chapter_1_mission_3				=	"Mission Failed!";
	string heading_chapter_1_mission_4				=	"Mission Failed!";
	string heading_chapter_1_mission_5				=	"Mission Failed!";
	string heading_chapter_1_mission_6				=	"Mission Failed!";
	string heading_chapter_1_mission_7				=	"Mission Failed!";
	string heading_chapter_1_mission_8				=	"Mission Failed!";
	string heading_chapter_1_mission_9				=	"Mission Failed!";
	string heading_chapter_1_mission_10				=	"Mission Failed!";
	string heading_chapter_1_mission_11				=	"Mission Failed!";
	string heading_chapter_1_mission_12				=	"Mission Failed!";
	string heading_chapter_1_mission_13				=	"Mission Failed!";
	string heading_chapter_1_mission_14				=	"Mission Failed!";
	string heading_chapter_1_mission_15				=	"Mission Failed!";
	
	string heading_chapter_2_mission_1				=	"Mission Failed!";
	string heading_chapter_2_mission_2				=	"Mission Failed!";
	string heading_chapter_2_mission_3				=	"Mission Failed!";
	string heading_chapter_2_mission_4				=	"Mission Failed!";
	string heading_chapter_2_mission_5				=	"Mission Failed!";
	string heading_chapter_2_mission_6				=	"Mission Failed!";
	string heading_chapter_2_mission_7				=	"Mission Failed!";
	string heading_chapter_2_mission_8				=	"Mission Failed!";
	string heading_chapter_2_mission_9				=	"Mission Failed!";
	string heading_chapter_2_mission_10				=	"Mission Failed!";
	string heading_chapter_2_mission_11				=	"Mission Failed!";
	string heading_chapter_2_mission_12				=	"Mission Failed!";
	string heading_chapter_2_mission_13				=	"Mission Failed!";
	string heading_chapter_2_mission_14				=	"Mission Failed!";
	string heading_chapter_2_mission_15				=	"Mission Failed!";
	
	
	string heading_chapter_3_mission_1				=	"Mission Failed!";
	string heading_chapter_3_mission_2				=	"Mission Failed!";
	string heading_chapter_3_mission_3				=	"Mission Failed!";
	string heading_chapter_3_mission_4				=	"Mission Failed!";
	string heading_chapter_3_mission_5				=	"Mission Failed!";
	string heading_chapter_3_mission_6				=	"Mission Failed!";
	string heading_chapter_3_mission_7				=	"Mission Failed!";
	string heading_chapter_3_mission_8				=	"Mission Failed!";
	string heading_chapter_3_mission_9				=	"Mission Failed!";
	string heading_chapter_3_mission_10				=	"Mission Failed!";
	string heading_chapter_3_mission_11				=	"Mission Failed!";
	string heading_chapter_3_mission_12				=	"Mission Failed!";
	string heading_chapter_3_mission_13				=	"Mission Failed!";
	string heading_chapter_3_mission_14				=	"Mission Failed!";
	string heading_chapter_3_mission_15				=	"Mission Failed!";


	
	
	
	
	
	
	
	
	
	
	
	/// <summary>
	/// Tip strings in the same chapter-by-mission grid. ShowMissionStatement puts the one for the
	/// selected chapter and mission into _label_description.
	/// </summary>
	string tip_chapter_1_mission_1				=	"Shoot the criminals";
	string tip_chapter_1_mission_2				=	"Eliminate the De Vito Gang";
	string tip_chapter_1_mission_3				=	"Kill all criminals to control the flow of weapons";
	string tip_chapter_1_mission_4				=	"Protect the civilians and shoot the robbers";
	string tip_chapter_1_mission_5				=	"Exterminate the extortion ring and protect civilians";
	string tip_chapter_1_mission_6				=	"Support the patrolmen in eliminating resistance.";
	string tip_chapter_1_mission_7				=	"Eliminate the gunmen";
	string tip_chapter_1_mission_8				=	"Kill the convicted felons";
	string tip_chapter_1_mission_9				=	"Eliminate the extortion ring.";
	string tip_chapter_1_mission_10				=	"Shoot the robbers.";
	string tip_chapter_1_mission_11				=	"Kill any gunmen encountered.";
	string tip_chapter_1_mission_12				=	"Kill any gunmen encountered.";
	string tip_chapter_1_mission_13				=	"Kill any gunmen encountered.";
	string tip_chapter_1_mission_14				=	string.Empty;
	string tip_chapter_1_mission_15				=	string.Empty;


	string tip_chapter_2_mission_1				=	"Put a dent in the drug trade by taking over the factory";
	string tip_chapter_2_mission_2				=	"Protect the businesses";
	string tip_chapter_2_mission_3				=	"Assist the police in taking out the criminals";
	string tip_chapter_2_mission_4				=	"Support the police team and take out the extortion mafia";
	string tip_chapter_2_mission_5				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_6				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_7				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_8				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_9				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_10				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_11				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_12				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_13				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_14				=	"Put a dent in the drug trade and eliminate the gangs";
	string tip_chapter_2_mission_15				=	"Put a dent in the drug trade and eliminate the gangs";

	
	string tip_chapter_3_mission_1				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_2				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_3				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_4				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_5				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_6				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_7				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_8				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_9				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_10				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_11				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_12				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_13				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_14				=	"Neutralise 11 gang members";
	string tip_chapter_3_mission_15				=	"Neutralise 11 gang members";

	
	
	
	string description_chapter_1_mission_1				=	"A grueling chase has resulted in criminals cornered by police. Eliminate them!";
	string description_chapter_1_mission_2				=	"The De Vito Gang was transporting a container full of drugs when it overturned on a bridge. The criminals are now engaged in a firefight with the police. Shoot them on sight.";
	string description_chapter_1_mission_3				=	"Intel indicates the local mafia are trying to move a large cache of weapons into the city. Intercept and take control of the shipment.";
	string description_chapter_1_mission_4				=	"Criminals have been reported robbing a bank. Innocent civilians are being hostage. Save them!";
	string description_chapter_1_mission_5				=	"A local thug has attacked a hospital after they refused to pay extortion money. Civilians are trapped in the firefight. Protect the innocents.";
	string description_chapter_1_mission_6				=	"A routine patrol led officers to rioting teenagers looting some shops. Local mafia took over the opportunity to shoot down two of our men. Bring the situation under control.";
	string description_chapter_1_mission_7				=	"An agent following an unmarked Hazmat truck came under fire in the suburbs. He has requested assistance. Make sure the perpetrators are brought to justice.";
	string description_chapter_1_mission_8				=	"Convicted felons on the run have been stopped at an intersection near the overpass; and have fired upon the patrolling officers. Put an end to their wrongful ways.";
	string description_chapter_1_mission_9				=	"A call traced by police during an extortion incident has led them to a rundown locality. Respond with force if you encounter resistance.";
	string description_chapter_1_mission_10				=	"Robbers are on the run following an attempted burglary. Engage the suspects and let them know that crime does not pay!";
	string description_chapter_1_mission_11				=	"A firefight broke out in an office and there have been reports of a murder. Get to the location and take out any armed gunmen.";
	string description_chapter_1_mission_12				=	"Undercover agents have identified a large shipment of drugs exiting a factory. Get on location and assist the SWAT team in getting control of the factory.";
	string description_chapter_1_mission_13				=	"Local mafia are holding out in a city block after being discovered making bong pipes. Police are raiding the locality. Assist them in every way possible.";
	string description_chapter_1_mission_14				=	"A bank sounded an alarm after burglars entered their premises. Police are on the scene, so help them out.";
	string description_chapter_1_mission_15				=	"Gunmen are blocking the entrance to the city. Police have taken some casualties. Wipe the floor with the bad guys!";
	
	
	
	string description_chapter_2_mission_1				=	"Our agents have followed a gang member to their drug making facility and have encountered resistance. Assist them.";
	string description_chapter_2_mission_2				=	"There has been a shooting incident at a shopping complex in downtown. Looters are on the lose and eliminate all resistance";
	string description_chapter_2_mission_3				=	"A police squad has been engaged by criminals in the underpass to the suburbs. A firefight has also been reported. Assist the squad in dealing with the criminals.";
	string description_chapter_2_mission_4				=	"A land extortion mafia gang has fired on a police reconnaissance team. They are holding out in a rundown district in the city. Assist them in overcoming the situation.";
	string description_chapter_2_mission_5				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_6				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_7				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_8				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_9				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_10				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_11				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_12				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_13				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_14				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	string description_chapter_2_mission_15				=	"Reports indicate a large shipment of drugs coming into port this evening. The mafia is heavily guarding the port. Eliminate them!";
	
	
	
	string description_chapter_3_mission_1				=	string.Empty;
	string description_chapter_3_mission_2				=	string.Empty;
	string description_chapter_3_mission_3				=	string.Empty;
	string description_chapter_3_mission_4				=	string.Empty;
	string description_chapter_3_mission_5				=	string.Empty;
	string description_chapter_3_mission_6				=	string.Empty;
	string description_chapter_3_mission_7				=	string.Empty;
	string description_chapter_3_mission_8				=	string.Empty;
	string description_chapter_3_mission_9				=	string.Empty;
	string description_chapter_3_mission_10				=	string.Empty;
	string description_chapter_3_mission_11				=	string.Empty;
	string description_chapter_3_mission_12				=	string.Empty;
	string description_chapter_3_mission_13				=	string.Empty;
	string description_chapter_3_mission_14				=	string.Empty;
	string description_chapter_3_mission_15				=	string.Empty;
	

	#endregion	
	
	// Use this for initialization

	void Awake()
	{
		// Throws a NullReferenceException if no active object is tagged GamePlayController,
		// because FindGameObjectWithTag then returns null.
		_gamePlayController 	= GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>();
		
		// The singleton's selectedMission is treated as the chapter and selectedLevel as the
		// mission within it, and both must already be set when this scene's Awake runs. For
		// example, chapter 2 mission 5 selects heading_chapter_2_mission_5 and
		// tip_chapter_2_mission_5.
		_chapterNumber			= Singleton<MissionController>.Instance.selectedMission;
		_missionNumber			= Singleton<MissionController>.Instance.selectedLevel;
		
		// Runs in Awake so the labels hold the mission text before the first frame is drawn.
		ShowMissionStatement(_chapterNumber,_missionNumber);	
		
		
		//Ads
		if(GameObject.Find("GoogleMobileAdsObj") != null)
		{
			// The ads object is reached by name through SendMessage, so this class needs no
			// reference to its type. The Find check above skips the call in scenes where no active
			// object has that name.
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");		//try to show interstitial on failed screen
		}
	}
	
	/// <summary>
	/// Looks up text with a two-level switch: the outer switch is on chapter 1 to 3 and the inner
	/// one on stage 1 to 15. It assigns heading_chapter_{chapter}_mission_{stage} to the heading
	/// label and tip_chapter_{chapter}_mission_{stage} to the description label. For example, (2,
	/// 3) sets "Mission Failed!" and "Assist the police in taking out the criminals". A chapter or
	/// stage outside those ranges matches no case, so the labels keep the text they already had.
	/// </summary>
	public void ShowMissionStatement(int chapter, int stage)
	{
		switch(chapter)
		{
			#region CHAPTER 1
			// Each chapter block has the same fifteen cases. Adding a mission means adding fields
			// in the region above and a case here in every chapter that needs it.
			case 1:
				switch(stage)
				{
					case 1:
						_label_heading.text		= heading_chapter_1_mission_1.ToString();
						_label_description.text	= tip_chapter_1_mission_1.ToString();
						
					break;
					
					case 2:
						_label_heading.text		= heading_chapter_1_mission_2.ToString();
						_label_description.text	= tip_chapter_1_mission_2.ToString();
						
					break;
					
					case 3:
						_label_heading.text		= heading_chapter_1_mission_3.ToString();
						_label_description.text	= tip_chapter_1_mission_3.ToString();
						
					break;
					
					case 4:
						_label_heading.text		= heading_chapter_1_mission_4.ToString();
						_label_description.text	= tip_chapter_1_mission_4.ToString();
						
					break;
					
					case 5:
						_label_heading.text		= heading_chapter_1_mission_5.ToString();
						_label_description.text	= tip_chapter_1_mission_5.ToString();
						
					break;
					
					case 6:
						_label_heading.text		= heading_chapter_1_mission_6.ToString();
						_label_description.text	= tip_chapter_1_mission_6.ToString();
						
					break;
					
					case 7:
						_label_heading.text		= heading_chapter_1_mission_7.ToString();
						_label_description.text	= tip_chapter_1_mission_7.ToString();
						
					break;
					
					case 8:
						_label_heading.text		= heading_chapter_1_mission_8.ToString();
						_label_description.text	= tip_chapter_1_mission_8.ToString();
						
					break;
					
					case 9:
						_label_heading.text		= heading_chapter_1_mission_9.ToString();
						_label_description.text	= tip_chapter_1_mission_9.ToString();
						
					break;
					
					case 10:
						_label_heading.text		= heading_chapter_1_mission_10.ToString();
						_label_description.text	= tip_chapter_1_mission_10.ToString();
						
					break;
					
					case 11:
						_label_heading.text		= heading_chapter_1_mission_11.ToString();
						_label_description.text	= tip_chapter_1_mission_11.ToString();
						
					break;
					
					case 12:
						_label_heading.text		= heading_chapter_1_mission_12.ToString();
						_label_description.text	= tip_chapter_1_mission_12.ToString();
						
					break;
					
					case 13:
						_label_heading.text		= heading_chapter_1_mission_13.ToString();
						_label_description.text	= tip_chapter_1_mission_13.ToString();
						
					break;
					
					case 14:
						_label_heading.text		= heading_chapter_1_mission_14.ToString();
						_label_description.text	= tip_chapter_1_mission_14.ToString();
						
					break;
					
					case 15:
						_label_heading.text		= heading_chapter_1_mission_15.ToString();
						_label_description.text	= tip_chapter_1_mission_15.ToString();
						
					break;
					
				}
			break;
			#endregion
			
			#region CHAPTER 2
			// Same layout as chapter 1, reading the chapter_2 fields.
			case 2:
				switch(stage)
				{
					case 1:
						_label_heading.text		= heading_chapter_2_mission_1.ToString();
						_label_description.text	= tip_chapter_2_mission_1.ToString();
						
					break;
					
					case 2:
						_label_heading.text		= heading_chapter_2_mission_2.ToString();
						_label_description.text	= tip_chapter_2_mission_2.ToString();
						
					break;
					
					case 3:
						_label_heading.text		= heading_chapter_2_mission_3.ToString();
						_label_description.text	= tip_chapter_2_mission_3.ToString();
						
					break;
					
					case 4:
						_label_heading.text		= heading_chapter_2_mission_4.ToString();
						_label_description.text	= tip_chapter_2_mission_4.ToString();
						
					break;
					
					case 5:
						_label_heading.text		= heading_chapter_2_mission_5.ToString();
						_label_description.text	= tip_chapter_2_mission_5.ToString();
						
					break;
					
					case 6:
						_label_heading.text		= heading_chapter_2_mission_6.ToString();
						_label_description.text	= tip_chapter_2_mission_6.ToString();
						
					break;
					
					case 7:
						_label_heading.text		= heading_chapter_2_mission_7.ToString();
						_label_description.text	= tip_chapter_2_mission_7.ToString();
						
					break;
					
					case 8:
						_label_heading.text		= heading_chapter_2_mission_8.ToString();
						_label_description.text	= tip_chapter_2_mission_8.ToString();
						
					break;
					
					case 9:
						_label_heading.text		= heading_chapter_2_mission_9.ToString();
						_label_description.text	= tip_chapter_2_mission_9.ToString();
						
					break;
					
					case 10:
						_label_heading.text		= heading_chapter_2_mission_10.ToString();
						_label_description.text	= tip_chapter_2_mission_10.ToString();
						
					break;
					
					case 11:
						_label_heading.text		= heading_chapter_2_mission_11.ToString();
						_label_description.text	= tip_chapter_2_mission_11.ToString();
						
					break;
					
					case 12:
						_label_heading.text		= heading_chapter_2_mission_12.ToString();
						_label_description.text	= tip_chapter_2_mission_12.ToString();
						
					break;
					
					case 13:
						_label_heading.text		= heading_chapter_2_mission_13.ToString();
						_label_description.text	= tip_chapter_2_mission_13.ToString();
						
					break;
					
					case 14:
						_label_heading.text		= heading_chapter_2_mission_14.ToString();
						_label_description.text	= tip_chapter_2_mission_14.ToString();
						
					break;
					
					case 15:
						_label_heading.text		= heading_chapter_2_mission_15.ToString();
						_label_description.text	= tip_chapter_2_mission_15.ToString();
						
					break;
				}
			break;
			#endregion
			
			#region CHAPTER 3	
			// Same layout again, reading the chapter_3 fields. Every tip in this chapter carries
			// the same text, so all fifteen missions show identical strings.
			case 3:
				switch(stage)
				{
					case 1:
						_label_heading.text		= heading_chapter_3_mission_1.ToString();
						_label_description.text	= tip_chapter_3_mission_1.ToString();
						
					break;
					
					case 2:
						_label_heading.text		= heading_chapter_3_mission_2.ToString();
						_label_description.text	= tip_chapter_3_mission_2.ToString();
						
					break;
					
					case 3:
						_label_heading.text		= heading_chapter_3_mission_3.ToString();
						_label_description.text	= tip_chapter_3_mission_3.ToString();
						
					break;
					
					case 4:
						_label_heading.text		= heading_chapter_3_mission_4.ToString();
						_label_description.text	= tip_chapter_3_mission_4.ToString();
						
					break;
					
					case 5:
						_label_heading.text		= heading_chapter_3_mission_5.ToString();
						_label_description.text	= tip_chapter_3_mission_5.ToString();
						
					break;
					
					case 6:
						_label_heading.text		= heading_chapter_3_mission_6.ToString();
						_label_description.text	= tip_chapter_3_mission_6.ToString();
						
					break;
					
					case 7:
						_label_heading.text		= heading_chapter_3_mission_7.ToString();
						_label_description.text	= tip_chapter_3_mission_7.ToString();
						
					break;
					
					case 8:
						_label_heading.text		= heading_chapter_3_mission_8.ToString();
						_label_description.text	= tip_chapter_3_mission_8.ToString();
						
					break;
					
					case 9:
						_label_heading.text		= heading_chapter_3_mission_9.ToString();
						_label_description.text	= tip_chapter_3_mission_9.ToString();
						
					break;
					
					case 10:
						_label_heading.text		= heading_chapter_3_mission_10.ToString();
						_label_description.text	= tip_chapter_3_mission_10.ToString();
						
					break;
					
					case 11:
						_label_heading.text		= heading_chapter_3_mission_11.ToString();
						_label_description.text	= tip_chapter_3_mission_11.ToString();
						
					break;
					
					case 12:
						_label_heading.text		= heading_chapter_3_mission_12.ToString();
						_label_description.text	= tip_chapter_3_mission_12.ToString();
						
					break;
					
					case 13:
						_label_heading.text		= heading_chapter_3_mission_13.ToString();
						_label_description.text	= tip_chapter_3_mission_13.ToString();
						
					break;
					
					case 14:
						_label_heading.text		= heading_chapter_3_mission_14.ToString();
						_label_description.text	= tip_chapter_3_mission_14.ToString();
						
					break;
					
					case 15:
						_label_heading.text		= heading_chapter_3_mission_15.ToString();
						_label_description.text	= tip_chapter_3_mission_15.ToString();
						
					break;
				}
			break;
			#endregion	
		}
	}
	
	/// <summary>
	/// Runs after every Awake in the scene, so _chapterNumber is already set when the analytics
	/// event is built below.
	/// </summary>
	void Start()
	{
		// Needs an active object tagged Player. FindGameObjectWithTag ignores inactive objects and
		// returns null when none match, which makes this line throw and stops the rest of Start.
		// Deactivating the player also stops every script on it from updating while the panel is
		// up.
		GameObject.FindGameObjectWithTag("Player").SetActive(false);
		// Restores normal time and hides the gameplay buttons as soon as the panel appears, not
		// only when a button is pressed.
		GenerateFadeIn();
		    
		//Ads
		if(GameObject.Find("GoogleMobileAdsObj") != null)
		{
			// Uses the same by-name pattern as the interstitial request in Awake, here asking the
			// ads object to show a banner.
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowBanner");
		}
		

		//Analytics
		if(GameObject.FindGameObjectWithTag("Analytics")!=null)
		{
			// Prefers the analytics component found by tag over any inspector assignment. If the
			// tagged object lacks GoogleAnalyticsV3, GetComponent returns null and the check below
			// skips logging.
			ref_analytics = GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
		}

		// Unity's implicit bool conversion on Object is false for a null or destroyed component,
		// so both log calls are skipped when no analytics component is available.
		if (ref_analytics) 
		{
			ref_analytics.LogScreen("GameOver");

			// The action text joins chapter and level. For example, chapter 2 level 5 gives "
			// Failed On: Mission 2 Level 5", leading space included, and the event value is the
			// chapter number, 2. The level is read again from the singleton; it holds the same
			// selectedLevel value that was copied into _missionNumber in Awake.
			ref_analytics.LogEvent(new EventHitBuilder()
				.SetEventCategory("LevelStatus")             
				.SetEventAction(" Failed On: Mission " + _chapterNumber +" Level " + Singleton<MissionController>.Instance.selectedLevel)             
				.SetEventValue(_chapterNumber));
		}
		
		
	}


	

	/// <summary>
	/// Leads back to the main menu: ExitTo(1) loads the scene named MainMenu after the loading
	/// delay.
	/// </summary>
	public void BtnPressed_Quit()
	{
		// Requires an object named SoundManagerGamePlay, because Find returns null otherwise.
		// DontRequireReceiver only keeps SendMessage quiet when that object has no
		// playBtnClickSound method.
		GameObject.Find("SoundManagerGamePlay").SendMessage("playBtnClickSound",SendMessageOptions.DontRequireReceiver);	
		// The time scale must be 1 before ExitTo starts. Its WaitForSeconds counts scaled time and
		// would never finish at a time scale of 0.
		GenerateFadeIn();
		StartCoroutine(ExitTo(1));
	}
	
	
	//Call From game over panel when retry button is pressed
	public void BtnPressed_Retry()
	{
		GameObject.Find("SoundManagerGamePlay").SendMessage("playBtnClickSound",SendMessageOptions.DontRequireReceiver);	
		GenerateFadeIn();
		// ExitTo(2) reloads the current scene by its build index, restarting the same level.
		StartCoroutine(ExitTo(2));
	}
	
	
	//Call From Pause panel when resume button is pressed
	public void BtnPressed_Resume()
	{
		GameObject.Find("SoundManagerGamePlay").SendMessage("playBtnClickSound",SendMessageOptions.DontRequireReceiver);	
		// Resumes normal game speed. Unlike the other handlers, it neither hides the gameplay
		// buttons nor loads a scene.
		Time.timeScale=1;
		// Destroys the whole GameObject that holds this component 0.1 s later, so the panel goes
		// away and play continues in the current scene.
		Destroy(gameObject,0.1f);
	}
		
	
	
	/// <summary>
	/// Call From GameOver panel when next State button is Pressed
	/// </summary>
	public void BtnPressed_NextStage()
	{
		GameObject.Find("SoundManagerGamePlay").SendMessage("playBtnClickSound",SendMessageOptions.DontRequireReceiver);	
		GenerateFadeIn();
		// ExitTo(3) reloads Application.loadedLevel just as retry does. This method changes no
		// mission selection itself, so it only reloads the scene that is already loaded.
		StartCoroutine(ExitTo(3));			
	}

	/// <summary>
	/// Creates no object. It sets Time.timeScale back to 1 so the scaled-time wait in ExitTo can
	/// run out, then deactivates every active object tagged GamePlayBtns.
	/// </summary>
	void GenerateFadeIn ()
	{
		Time.timeScale = 1;
		// FindGameObjectsWithTag returns only active objects, and an empty array when none match.
		// A second call, such as one from Start followed by one from a button handler, simply
		// finds nothing left to hide.
		GameObject[] gamePlayButtons = GameObject.FindGameObjectsWithTag("GamePlayBtns");

		foreach(GameObject ui in gamePlayButtons)
		{
			ui.SetActive(false);
		}
	}
	
	/// <summary>
	/// Coroutine started by the quit, retry and next-stage handlers. typ picks the destination: 1
	/// loads MainMenu, 2 and 3 reload the current scene by build index, and any other value shows
	/// the loading screen but loads nothing.
	/// </summary>
	IEnumerator ExitTo(int typ)
	{	
		// Shown first so it covers the screen during the wait and the load.
		loadingScreen.SetActive(true);
		// Three seconds of scaled time, which is why every caller resets Time.timeScale to 1
		// beforehand.
		yield return new WaitForSeconds(3);
		if(typ == 1)
		{
			// Loads by scene name, so a scene called MainMenu must be in the build settings.
			Application.LoadLevel("MainMenu");		
		}	
		
		if(typ == 2)
		{
			// Application.loadedLevel is the build index of the scene now loaded, so this restarts
			// the current scene from its initial state.
			Application.LoadLevel(Application.loadedLevel);
		}
		
		
		if(typ == 3)
		{						
			// Identical to the typ 2 branch: the current scene is reloaded.
			Application.LoadLevel(Application.loadedLevel);			
		}
	}
	

	
	
}
