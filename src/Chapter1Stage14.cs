/*
 * Spawns the Rocket1_14 prefab from Resources at a fixed pose on start.
 */
using UnityEngine;

public class Chapter1Stage14 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Instantiate(Resources.Load("Rocket1_14") ,new Vector3(319.1157f,-72.44601f,-123.4875f),Quaternion.Euler(0f,-86.26733f,90f));
	}
}
