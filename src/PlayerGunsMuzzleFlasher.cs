/*
 * Hides its object 0.045 seconds after each enable, giving a brief flash.
 */
using UnityEngine;

public class PlayerGunsMuzzleFlasher : MonoBehaviour {
		
	void OnEnable()
	{
		Invoke("HideFlash", 0.045f);
	}

	void HideFlash()
	{
		CancelInvoke("HideFlash");
		gameObject.SetActive(false);
	}
}
