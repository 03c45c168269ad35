using UnityEngine;

/// <summary>
/// Blinks a muzzle flash: on for 0.09 s, off for 0.05 s, repeated a random 2 to 6 times, then left
/// off.
/// </summary>
public class MuzzleFlashDisabler : MonoBehaviour
{
	int counter;
	int temp;
	public void MuzzleFlashOnner()
	{
		counter = 0;
		// Random.Range with ints excludes the upper bound, so this gives 2 to 6 blinks.
		temp = Random.Range(2,7);
		// Invoke needs this component active; once Abc hides the object, Xyz can only bring it
		// back if the component still gets its Invoke calls.
		this.Invoke ("Abc", 0.050f);
	}
	
	
	void Abc ()
	{
		// Cancelling first keeps a second MuzzleFlashOnner from doubling up the timers.
		this.CancelInvoke("Abc");
		this.gameObject.SetActive (false);
		
		counter ++;
		// Stops the blinking after temp cycles, leaving the flash hidden.
		if(counter >= temp)
		{
			this.CancelInvoke ("Xyz");
		}
		else
		{
			this.Invoke ("Xyz", 0.050f);
		}
	}
	void Xyz ()
	{
		this.CancelInvoke("Xyz");
		this.gameObject.SetActive (true);
		this.Invoke ("Abc", 0.09f);
	}
}
