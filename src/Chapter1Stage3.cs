/*
 * Spawns the Rocket3 prefab from Resources at a fixed pose on start.
 */
using UnityEngine;

public class Chapter1Stage3 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Instantiate(Resources.Load("Rocket3") ,new Vector3(796.5792f,-60.15946f,-314.1004f),Quaternion.Euler(0f,0f,90f));
	}
}
