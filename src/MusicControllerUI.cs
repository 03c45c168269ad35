/*
 * Plays or stops the background music on Start according to Constants.isMusicOn, and plays the
 * button click clip at full volume when Constants.isAudioOn allows it.
 */
using UnityEngine;

public class MusicControllerUI : MonoBehaviour {
	
	public AudioSource audio_source;
	public AudioClip SoundClip;
	public AudioClip btnClickClip=null;
	
	void Start () {
		
		CheckBackgroundMusic();
	}	
	
	public void CheckBackgroundMusic () {
        if (Constants.isMusicOn()) {
        	audio_source.Play();
		}
		else {
			audio_source.Stop();
		}
    }
	
	
	public void playBtnClickSound () {
        if (Constants.isAudioOn()) {
			audio.PlayOneShot(btnClickClip,1);			
		}		
    }
}
