/*
 * After a random delay of 0.1 to 1.2 seconds, blinks the assigned muzzle object on for 0.21 s and
 * off for 1.29 s, repeating every 1.5 s.
 */
using UnityEngine;
using System.Collections;

public class PoliceMuzzleFlash : MonoBehaviour {
	public GameObject _polceMuzzle;
	
	void Start()
	{
		Invoke("StartFlashing", Random.Range(0.1f, 1.2f));
	}
	
	void StartFlashing()
	{
		StartCoroutine(FlashCycle());
	}
	
	IEnumerator FlashCycle()
	{
		_polceMuzzle.SetActive(true);
		yield return new WaitForSeconds(0.21f);
		
		_polceMuzzle.SetActive(false);
		yield return new WaitForSeconds(1.29f);
		
		StartCoroutine(FlashCycle());
	}
}
