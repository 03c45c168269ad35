/*
 * Connects a UISlider to the player's scope zoom. SetGunHundler shows the slider and fetches the
 * FPSInputController and GunHanddle from the "Player"-tagged object. OnSliderChange passes each
 * value to FPSInputController. It calls gunHanddle.Zoom only when the value leaves or returns to
 * zero, turning the scope on or off.
 */
using UnityEngine;
public class SliderValueReceiver : MonoBehaviour {

    public bool IncThirty;
    public bool IncSixty;
    public bool IncNinghty;

    private float slider;
     
    private float currentFOV;

    public UISlider slider1;

    [SerializeField]
    private GunHanddle gunHanddle;

    public GameObject scopee;


    private FPSInputController fpscInput;
	void Awake()
	{
	
	}

    float BarValue;
    void Start()
    {

    }




    public void SetGunHundler()
    {
		
        slider1.gameObject.SetActive(true);
        fpscInput = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>();
        gunHanddle = GameObject.FindGameObjectWithTag("Player").GetComponent<GunHanddle>();

        currentFOV = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>().fieldOfView;

        slider = 0;
		
    }

     void FixedUpdate()
     {

     }

     void Update()
     {

     }

     public void OnSliderChange()
     {
      	
         slider = slider1.value;
         // Fetched here as well, in case SetGunHundler has not run yet.
         if (fpscInput == null)
         {
             fpscInput = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSInputController>();
         }
         if (fpscInput != null)
         {
             fpscInput.IncreseSliderValue(slider);
         }
         
         // Only changes through zero act: 0 to 0.3 shows the scope and calls Zoom, 0.3 to 0.6 does
         // nothing, and back to 0 hides it and calls Zoom again.
         if (slider > 0 && scopee.activeInHierarchy == false)
         {
             scopee.SetActive(true);
             gunHanddle.Zoom();
         }
         else if (slider == 0 && scopee.activeInHierarchy == true)
         {
             scopee.SetActive(false);
             gunHanddle.Zoom();
         }
     }
}
