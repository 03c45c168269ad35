/*
 * Each click flips a flag; Zoom runs on the second click, then every second click after.
 */
using UnityEngine;

public class ZoomClick : MonoBehaviour {
	
	
	bool canZoomEnable;

	public GameObject s;
	public GameObject gun;
	
	void Start () {
		canZoomEnable = false;
	}
	
	void Update () {
	}
	
	void OnClick(){
		print ("I AM CLICK");
	
		if(canZoomEnable){
			gun.GetComponent<GunHanddle>().Zoom();
		}
		
		canZoomEnable = !canZoomEnable;
	}
}
