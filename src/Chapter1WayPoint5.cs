using UnityEngine;

/// <summary>
/// Empty placeholder component with no behaviour of its own.
/// </summary>
public class Chapter1WayPoint5 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
