/*
 * Asks the gameplay sound manager to play the police siren once, at start.
 */
using UnityEngine;

public class PoliceSyrineSound : MonoBehaviour {
	void Start()
	{
		GameObject.Find("SoundManagerGamePlay").SendMessage("PoliceCarSyrine", SendMessageOptions.DontRequireReceiver);
	}
}
