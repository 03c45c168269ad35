/*
 * Spawns the Rocket1_6 prefab from Resources at a fixed pose on start.
 */
using UnityEngine;

public class Chapter1Stage6 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Instantiate(Resources.Load("Rocket1_6") ,new Vector3(512.0156f,-72.14251f,-907.4586f),Quaternion.Euler(0f,-180f,90f));
	}
}
