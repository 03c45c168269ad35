/*
 * Drives an enemy's Animator: the enemy idles until PlayEnemyAnim starts a loop that picks one of
 * three shooting poses at random every three seconds. While that loop runs, Update keeps the enemy
 * turned toward the object tagged Player. PlayEnemyDieAnim stops the facing, sets one of two
 * random death flags, and after two seconds stops every coroutine on the component, ending the
 * pose loop.
 */
using UnityEngine;
using System.Collections;

public class EnemiesAnimationController : MonoBehaviour {
	
	private Animator _animator;
	
	private int animIndex;
	
	private bool isPlayerActive; 
	
	private GameObject _player;
	
	
	void Start () {
		
		_animator = gameObject.GetComponent<Animator>();
		_animator.SetBool("IdleAnim",true);
	}
	
	public void PlayEnemyAnim(){
		_animator.SetBool("IdleAnim",false);
		_player = GameObject.FindGameObjectWithTag ("Player");
		isPlayerActive = true;
		StartCoroutine("EnemyAnimCrossFade");
	}
	
	void Update(){
		if(isPlayerActive && _player != null){
			this.transform.LookAt(_player.transform);
		}
	}
	
	public void PlayEnemyDieAnim(){
		isPlayerActive = false;
		StartCoroutine("EnemyDied");
	}
	
	IEnumerator EnemyDied()
	{
		int dieAnim = Random.Range(0, 2);
		if(dieAnim == 0)
		{
			_animator.SetBool("canDie1", true);
		}
		else
		{
			_animator.SetBool("canDie2", true);
		}
		yield return new WaitForSeconds(2.0f);
		StopAllCoroutines();
	}
	IEnumerator EnemyAnimCrossFade(){
		animIndex = Random.Range(1, 4);
		if(animIndex == 1)
		{
			_animator.SetBool("CrouchShoot",true);
			_animator.SetBool("LeftShoot",false);
			_animator.SetBool("RightShoot",false);
			yield return new WaitForSeconds(3);
		}
		if(animIndex == 2)
		{
			_animator.SetBool("CrouchShoot",false);
			_animator.SetBool("LeftShoot",true);
			_animator.SetBool("RightShoot",false);
			yield return new WaitForSeconds(3);
		}
		if(animIndex ==3)
		{ 
			_animator.SetBool("CrouchShoot",false);
			_animator.SetBool("LeftShoot",false);
			_animator.SetBool("RightShoot",true);
			yield return new WaitForSeconds(3);
		}
		
		// The loop restarts itself by name instead of looping in place, so StopAllCoroutines in
		// EnemyDied can end it.
		StartCoroutine("EnemyAnimCrossFade");
	}
}
