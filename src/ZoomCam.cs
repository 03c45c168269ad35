/*
 * Each zoomClick flips between normal view (gun, cursor, counter) and scope view (scope, zoom
 * bar); static zoom set true means the next click opens the scope.
 */
using UnityEngine;

public class ZoomCam : MonoBehaviour {


	void Start()
	{
		zoom = true;
		disablePoliceCounter.SetActive (true);
	}
	void Update()
	{
	
	}



	public GameObject disableSwitcher;
	public GameObject disablePoliceCounter;
	public GameObject scope;
	public GameObject Gun;
	public GameObject NormalCoursor;
	public GameObject zoomBar;
	/// <summary>
	/// Static, so every instance shares it, and each Start resets it to true.
	/// </summary>
	public static bool zoom;


	public void zoomClick()
	{
		if(zoom == false)
		{
			disablePoliceCounter.SetActive(true);
			Gun.SetActive (true);
			NormalCoursor.SetActive(true);
			scope.SetActive (false);
			zoomBar.SetActive(false);
			print ("asdasd");
			zoom = true;
		}
		else if (zoom == true)
		{
			print("Zoom is true");
			disablePoliceCounter.SetActive(false);
			// Entering scope view always resets the camera to a 60 degree field of view.
			Camera.main.fieldOfView = 60f;
			Gun.SetActive (false);
			NormalCoursor.SetActive(false);
			scope.SetActive (true);
			zoomBar.SetActive(true);
			zoom=false;
			
		}

		}
		
}
