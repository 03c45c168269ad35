using UnityEngine;

/// <summary>
/// Counts body hits, plays the death animation, reports the kill to the GamePlayController and
/// keeps the saved head-shot total.
/// </summary>
public class EnemyManager : MonoBehaviour {

	private Animator _animator;
	[HideInInspector]
	public int counter;
	
	private GamePlayController _gamePlayController;
	private TerroistAnimController _terroistAnimController;
	/// <summary>
	/// This flag makes sure the kill is reported, and isDie set on the terrorist animation
	/// controller, only once, even if the enemy is hit again while dying.
	/// </summary>
	private bool isThisDieOnce;
	
	void Awake(){
		_gamePlayController = GameObject.FindGameObjectWithTag ("GamePlayController").GetComponent<GamePlayController>();
		_terroistAnimController = gameObject.GetComponent<TerroistAnimController>();
	}
	// Use this for initialization
	void Start () {
		counter=0;
		_animator = gameObject.GetComponent<Animator>();
	}
	
	
	public void EnemeyGetHitted (){
		counter++;
		// The third body hit kills the enemy. Hits after that, or after a head shot, report
		// nothing more.
		if (counter>=3 && isThisDieOnce == false)
		{
			GameObject.Find("SoundManagerGamePlay").SendMessage("EnemyDyingSound", SendMessageOptions.DontRequireReceiver);
			_animator.SetBool("canDie1",true);
			isThisDieOnce = true;
			if(_terroistAnimController != null)
			{
				_terroistAnimController.isDie = true; 
			}
			
			CallToGamePlayControllerEnemyKilled();
			
			//note that the number in the following line could be effected by different animation speeds
			Destroy(this.gameObject,3);
		}
	}
	
	/// <summary>
	/// A head shot kills at once whatever the hit counter is, unless the enemy is already dying,
	/// and it plays the death animation at 0.75 speed.
	/// </summary>
	public void EnemyGetHeadShot(){
		
		if(isThisDieOnce)
		{
			return;
		}
		_animator.speed = 0.75f;  // speed for die animation for head shot condition....
		
		GameObject.Find("SoundManagerGamePlay").SendMessage("EnemyDyingSound", SendMessageOptions.DontRequireReceiver);
		_animator.SetBool("canDie2",true);
		isThisDieOnce = true;
		if(_terroistAnimController != null)
		{
			_terroistAnimController.isDie = true; 
		}
		
		CallToGamePlayControllerEnemyKilled();
		//note that the number in the following line could be effected by different animation speeds
		Destroy(this.gameObject,3);
		
		///// increse head shots...!
		
		PlayerPrefs.SetInt("HeadShots", PlayerPrefs.GetInt("HeadShots", 0) + 1);
		
	
	}
	
	void CallToGamePlayControllerEnemyKilled(){
		
		
		if(_gamePlayController != null){
			_gamePlayController.EnemyKilled();
		}
	}
}
