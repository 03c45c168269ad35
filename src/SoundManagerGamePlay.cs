/*
 * Plays gameplay sound effects when other scripts call its public methods, each one gated by the
 * SFX setting read from Constants. Start decides once whether the music source plays or stops,
 * based on the music setting. GunShoot_2 chains into GunLoading through a timed Invoke, so the
 * reload sound follows the second shot.
 */
using UnityEngine;

public class SoundManagerGamePlay : MonoBehaviour {
	/// <summary>
	/// Only Start touches this source; the one-shot effects go through the component's audio
	/// property instead.
	/// </summary>
	public AudioSource audio_source;
	public AudioClip btnClickClip ;
	public AudioClip ambulance ;
	public AudioClip enemyFiring ;								//gamePlay
	public AudioClip gunLoading ;								//gamePlay
	public AudioClip gunShoot ;									//gamePlay
	public AudioClip gunShoot2 ;								//gamePlay		
	public AudioClip policeSyrine ;								//gamePlay
	public AudioClip streeTrafficeAmbient ;						//gameplay
	public AudioClip zoomIn ;									//gamePlay
	public AudioClip zoomOut ;									//gamePlay
	public AudioClip playerDamage ;
	public AudioClip playerDying ;
	public AudioClip enemyDying ;
	public AudioClip explosionSound ;

	// Use this for initialization
	void Start ()
	{
		// if music is ON then continue playing the song otherwise stop here.
		if (Constants.isMusicOn())
		{
			audio_source.Play();
		}
		else
		{
			audio_source.Stop();
		}
	}
	
	public void playBtnClickSound()
	{
		// if SFX is ON the play corrosponding audio here.
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(btnClickClip, 1);
		}
	}

	public void AmbulanceSyrine()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(ambulance, 1f);
		}
	}
	
	public void EnemyFiring()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(enemyFiring, 1f);
		}
	}

	public void GunLoading()
	{
		// Clears every pending scheduled call, so after several quick GunShoot_2 calls the first
		// reload to fire cancels the rest and a burst plays one reload sound.
		CancelInvoke("GunLoading");

		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(gunLoading, 1f);
		}
	}

	public void GunShoot()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(gunShoot, 1f);
		}
	}

	public void GunShoot_2()
	{
		if (Constants.isAudioOn())
		{
			// The second argument scales volume, so 0.8 plays this shot quieter than the
			// full-volume effects.
			audio.PlayOneShot(gunShoot2, 0.8f);
		}

		// Scheduled even when SFX is off, since GunLoading checks the setting itself; a 1.0 s clip
		// gives a 0.675 s delay, so the reload starts before the shot ends.
		Invoke("GunLoading", (gunShoot2.length-0.325f));
	}

	public void PoliceCarSyrine()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(policeSyrine, 1f);
		}
	}

	public void StreeTrafficAmbientSound()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(streeTrafficeAmbient, 1f);
		}
	}

	public void GunZoomIn()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(zoomIn, 1f);
		}
	}

	public void GunZoomOut()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(zoomOut, 1f);
		}
	}

	public void PlayerDamageSound()
	{
		if (Constants.isAudioOn())
		{
			// Played at 0.4 volume, well below the other effects.
			audio.PlayOneShot(playerDamage, 0.4f);
		}
	}

	public void PlayerDyingSound()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(playerDying, 1f);
		}
	}

	public void EnemyDyingSound()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(enemyDying, 0.6f);
		}
	}

	public void HeavyExplosionSound()
	{
		if (Constants.isAudioOn())
		{
			audio.PlayOneShot(explosionSound, 1);
		}
	}
}
