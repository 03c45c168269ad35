/*
 * Spawns the Rocket4 prefab from Resources at a fixed pose on start.
 */
using UnityEngine;

public class Chapter1Stage4 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Instantiate(Resources.Load("Rocket4") ,new Vector3(792.3082f,-50.20577f,-414.7254f),Quaternion.Euler(0f,0f,90f));
	}
}
