/*
 * Turns this object every frame to face the assigned car1 transform.
 */
using UnityEngine;

public class IntroCam1 : MonoBehaviour {
	
	public GameObject  car1;
	
	private void Start () {
	
	}
	
	private void Update () {
		transform.LookAt(car1.transform);
	}
}
