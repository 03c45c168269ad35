/*
 * Spawns the hurdle set for a chapter and stage at this object's pose. It loads the set from a
 * Resources path built from both numbers.
 */
using UnityEngine;

public class HurldeGenerator : MonoBehaviour {
	
	private GameObject _hurdleSet;
	private int enemCounter;
	
	// Use this for initialization
	private void Start () {
		enemCounter = 0;
	}
	
	public void GenerateHurdelsAccordingToChapterAndMissions(int chapter, int stage){
		
		// Chapter 2, stage 5 loads Hurdles/Chapter_2_WayPoint_5.
		GameObject hurdle = Resources.Load("Hurdles/Chapter_"+chapter+"_WayPoint_"+stage) as GameObject;
		_hurdleSet = Instantiate(hurdle,transform.position,transform.rotation) as GameObject;
	}
	
}
