/*
 * Spawns the Rocket5 prefab from Resources at a fixed pose on start.
 */
using UnityEngine;

public class Chapter1Stage5 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		Instantiate(Resources.Load("Rocket5") ,new Vector3(742.3214f,-61.67097f,-611.0784f),Quaternion.Euler(0f,-15.67746f,90f));
	}
}
