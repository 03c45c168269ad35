/*
 * Labels the zoom slider with a whole-number magnification and red x, from 1 up to a maximum set
 * once in Start from the gun's zoom (31 without a gun).
 */
using UnityEngine;

public class zoom_lebel : MonoBehaviour {
	
	public UISlider slider_script;
	public UILabel label_of_zoom;
	private int max_zoom_value;
	// Use this for initialization
	void Start () {
        int zoom, zoomValueAccordingToWeapon;
        GunsModel _gun = Singleton<WeaponsController>.Instance.GetGunModel();
        if (_gun != null)
        {
            zoom =  Singleton<WeaponsController>.Instance.GetGunModel().GetGunZoom();
        }
        else
        {
            zoom = 31;
        }
		
		// All integer division: zoom 31 becomes 1, then 20, div 25/4 = 6, so the maximum is 4 - 6
		// + 8 = 6.
		zoom=zoom/31;
		zoomValueAccordingToWeapon=20+(zoom-1)*4;
		int div=45-zoomValueAccordingToWeapon;
		div=div/4;
		max_zoom_value=4-div+8;
	}
	
	// Update is called once per frame
	void Update ()
    {		
		float result = 1 + slider_script.value * (max_zoom_value - 1);
		label_of_zoom.text = result.ToString("0") + "[FF0000]x[-]";
	}
	
}
