/*
 * Spawns the Rocket2_2 prefab from Resources at a fixed pose on start.
 */
using UnityEngine;

public class Chapter2Stage2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Instantiate(Resources.Load("Rocket2_2") ,new Vector3(657.2008f,-50.97699f,-429.0894f),Quaternion.Euler(0f,-15.67749f,90f));
	}
}
