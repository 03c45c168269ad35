/*
 * Spawns the Rocket1_13 prefab from Resources at a fixed pose on start.
 */
using UnityEngine;

public class Chapter1Stage13 : MonoBehaviour {
	
	// Use this for initialization
	private void Start () {
		Instantiate(Resources.Load("Rocket1_13") ,new Vector3(626.4255f,-64.48104f,-74.5255f),Quaternion.Euler(0,-180f,90f));
	}
}
