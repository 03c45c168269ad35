/*
 * Spawns the Rocket1_15 prefab from Resources at a fixed pose on start.
 */
using UnityEngine;

public class Chapter1Stage15 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Instantiate(Resources.Load("Rocket1_15") ,new Vector3(314.5262f,-39.57706f,-771.8849f),Quaternion.Euler(0f,0f,-90f));
	}
}
