/*
 * Tracks the player's health from 100 down to 0, shows it in a health bar instantiated under the
 * UI root, and ends the game through GamePlayController when health reaches zero.
 */
using UnityEngine;

public class PlayerManager : MonoBehaviour {

	private GameObject playerHealthBar;
		
	private GamePlayController _gamePlayController;

	private GameObject _uiRoot;
		
	/// <summary>
	/// Health on a 0 to 100 scale; Update shows it as a fraction, so 65 health sets the slider to
	/// 0.65.
	/// </summary>
	private float playerHealth = 100;
	
	void Start()
	{
		_uiRoot = GameObject.FindGameObjectWithTag("UIRoot");

		playerHealthBar = Instantiate(Resources.Load("PlayerHealthBar"), Vector3.zero , Quaternion.identity) as GameObject;
		playerHealthBar.transform.parent = _uiRoot.transform;
		playerHealthBar.transform.localPosition = new Vector3(30,205,0);
		playerHealthBar.transform.localScale = Vector3.one;
		
		_gamePlayController = GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>();
	}
	
	/// <summary>
	/// Each hit costs 5, so starting at 100 the twentieth hit reaches 0, plays the dying sound and
	/// calls GameOver.
	/// </summary>
	public void DamageToPlayer()
	{
		GameObject.Find("SoundManagerGamePlay").SendMessage("PlayerDamageSound", SendMessageOptions.DontRequireReceiver);

		// Health never goes below 0; a hit at 0 ends here, so the death branch below runs once.
		if (playerHealth > 0)
		{
			playerHealth-=5;
		}
		else
		{
			return;
		}
				
		if (playerHealth <= 0)
		{
			GameObject.Find("SoundManagerGamePlay").SendMessage("PlayerDyingSound", SendMessageOptions.DontRequireReceiver);
			playerHealth = 0;
			if(_gamePlayController != null)
			{
				_gamePlayController.GameOver();
			}
		}
	}
	
	public void CiviliansDieByPlayer()
	{
		// Health goes straight to 0, so the check below always passes and the dying sound and
		// GameOver follow at once.
		playerHealth = 0;
			
		if (playerHealth <= 0)
		{
			GameObject.Find("SoundManagerGamePlay").SendMessage("PlayerDyingSound", SendMessageOptions.DontRequireReceiver);
			playerHealth = 0;
			if(_gamePlayController != null)
			{
				_gamePlayController.GameOver();
			}
		}
	}

	void Update()
	{
		if (playerHealthBar != null)
		{
			playerHealthBar.GetComponent<UISlider>().value = playerHealth/100;
		}
	}	
}
