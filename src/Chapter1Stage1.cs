/*
 * Spawns the Rocket prefab from Resources when the scene starts, then writes the same position and
 * rotation onto its transform.
 */
using UnityEngine;

public class Chapter1Stage1 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		GameObject rocket1 = Instantiate(Resources.Load("Rocket") ,new Vector3(55.06894f,-71.91216f,-143.2238f),Quaternion.Euler(0,0.07516479f,90f)) as GameObject;
		rocket1.transform.localPosition = new Vector3(55.06894f,-71.91216f,-143.2238f);
		rocket1.transform.localRotation = Quaternion.Euler(0,0.07516479f,90f);
	}
}
