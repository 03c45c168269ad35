using UnityEngine;

public class rotate_z : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// A fixed 4000 degrees per frame, unscaled by deltaTime, so spin speed follows frame rate
		// and ignores timeScale.
		transform.Rotate (Vector3.forward * -4000);
	}
}
