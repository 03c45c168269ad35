/*
 * Unlocks the next mission level, then loads the MissionSelection scene.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void Testing(){
			MissionController.Instance.UnLockedNextLevel();

			Application.LoadLevel("MissionSelection");
	}

}
