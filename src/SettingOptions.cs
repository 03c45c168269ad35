/*
 * Settings panel that shows and toggles four options (audio, music, blood, inverted Y axis) held
 * by Constants. Start fades the panel in and syncs every checkbox sprite to Constants. Each click
 * handler plays the click sound, flips one option through Constants and re-syncs that checkbox.
 * Each sync also writes the option to PlayerPrefs. The back button restores the main menu's bottom
 * bar and destroys the panel, so it relies on Start having found both controllers first.
 */
using UnityEngine;

public class SettingOptions : MonoBehaviour {

	public TweenAlpha PanelAlpha;
	public UISprite AudioCheckbox;
	public UISprite MusicCheckbox;
	public UISprite BloodCheckbox;
	public UISprite InvertYaxisCheckbox;

	MainMenuUIController mainMenuUIControllerInstance;
	MusicControllerUI musicControllerInstance;

	void EnablePanelAlpha(){
		PanelAlpha.Play(true);
	}

	// Use this for initialization
	void Start () {
		musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();
		EnablePanelAlpha();
		AllSettingOptionUIUpdate();

		mainMenuUIControllerInstance = GameObject.FindGameObjectWithTag("MainMenuRoot").GetComponent<MainMenuUIController>();
	}

	void OnDestroy(){
		Debug.Log("OnDestroy == "+Constants.isAudioOn());
	}

	void DestroySelf(){
		Destroy(this.gameObject);
	}

	public void BackButtonClicked(){
		musicControllerInstance.playBtnClickSound();
		EnablePanelAlpha();
		mainMenuUIControllerInstance.ShowBottonBar();
		DestroySelf();
	}

	void AllSettingOptionUIUpdate(){
		AudioUIUpdate();MusicUIUpdate();BloodUIUpdate();InvertYaxisUIUpdate();
	}
	/// <summary>
	/// The sprite is hidden when the option is off and shown when it is on. The stored preference
	/// is 1 for off and 0 for on, and the other three update methods follow the same mapping.
	/// </summary>
	void AudioUIUpdate(){
		if(!Constants.isAudioOn()){
			AudioCheckbox.enabled = false;
			PlayerPrefs.SetInt("audio",1);
		}else{
			AudioCheckbox.enabled = true;
			PlayerPrefs.SetInt("audio",0);
		}
	}
	void MusicUIUpdate(){
		if(!Constants.isMusicOn()){
			MusicCheckbox.enabled = false;
			PlayerPrefs.SetInt("music",1);
		}else{
			MusicCheckbox.enabled = true;
			PlayerPrefs.SetInt("music",0);
		}
	}
	void BloodUIUpdate(){
		if(!Constants.isBloodOn()){
			BloodCheckbox.enabled = false;
			PlayerPrefs.SetInt("blood",1);
		}else{
			BloodCheckbox.enabled = true;
			PlayerPrefs.SetInt("blood",0);
		}
	}
	void InvertYaxisUIUpdate(){
		if(!Constants.isInvertYaxisOn()){
			InvertYaxisCheckbox.enabled = false;
			PlayerPrefs.SetInt("invertyaxis",1);
		}else{
			InvertYaxisCheckbox.enabled = true;
			PlayerPrefs.SetInt("invertyaxis",0);
		}
	}

	public void AudioClicked(){
		musicControllerInstance.playBtnClickSound();
		Constants.setAudio();
		AudioUIUpdate();
	}

	public void MusicClicked(){
		musicControllerInstance.playBtnClickSound();
		Constants.setMusic();
		MusicUIUpdate();
		// Runs after the toggle and the checkbox update, so the music controller sees the new
		// music state.
		musicControllerInstance.CheckBackgroundMusic();
	}

	public void BloodClicked(){
		musicControllerInstance.playBtnClickSound();
		Constants.setBlood();
		BloodUIUpdate();
	}

	public void InvertYaxisClicked(){
		musicControllerInstance.playBtnClickSound();
		Constants.setInvertYaxis();
		InvertYaxisUIUpdate();
	}
}
