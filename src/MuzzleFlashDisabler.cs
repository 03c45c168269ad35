using UnityEngine;

/// <summary>
/// Blinks a muzzle flash: on for 0.09 s, off for 0.05 s, repeated a random 2 to 6 times, then left
/// off.
/// </summary>
public class MuzzleFlashDisabler : MonoBehaviour
{
	int counter;
	int blinks;
	public void MuzzleFlashOnner()
	{
		counter = 0;
		// Random.Range with ints excludes the upper bound, so this gives 2 to 6 blinks.
		blinks = Random.Range(2,7);
		// Invoke needs this component active; once HideFlash hides the object, ShowFlash can only
		// bring it back if the component still gets its Invoke calls.
		this.Invoke ("HideFlash", 0.050f);
	}
	
	
	void HideFlash ()
	{
		// Cancelling first keeps a second MuzzleFlashOnner from doubling up the timers.
		this.CancelInvoke("HideFlash");
		this.gameObject.SetActive (false);
		
		counter ++;
		// Stops the blinking after blinks cycles, leaving the flash hidden.
		if(counter >= blinks)
		{
			this.CancelInvoke ("ShowFlash");
		}
		else
		{
			this.Invoke ("ShowFlash", 0.050f);
		}
	}
	void ShowFlash ()
	{
		this.CancelInvoke("ShowFlash");
		this.gameObject.SetActive (true);
		this.Invoke ("HideFlash", 0.09f);
	}
}
