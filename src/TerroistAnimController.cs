using UnityEngine;
using System.Collections;

/// <summary>
/// Drives one enemy: it faces the player, fires on a repeating random timer and deals damage
/// partway through each shot.
/// </summary>
public class TerroistAnimController : MonoBehaviour
{

	GameObject _player;
    Animator _animator;
 
    private bool isPlayerActive;                            //Checks if the player is active in the game

    public int terroristType;                               //For Selecting different types of animation
    private Vector3 defPos;                                 //Enemies default position

    public bool isDie;
    private bool haveToReset = false;                       //Changing the Enemies Position on the basis of the condition
    

    private PlayerManager _playerManager;                   //manages player all info
    public GameObject _gunMuzzleFlash;                      //Enemies weapon muzzle flash
    private bool isGoldenBulletFired;

    private int _chapterNumber;                             //chapter number
    private int _wayPoint;                                  //way point number
    private int _factor;                                    //for setting difficulty of the game  
    private int delayPattern;
	void Start () {
     
        // Recorded once at start. The end of each shot may move the enemy back here.
        defPos = gameObject.transform.position;  
		_animator = gameObject.GetComponent<Animator>();
        CheckChapterAndStageNumber();	
	}


    void CheckChapterAndStageNumber()
    {
        _chapterNumber=Singleton<MissionController>.Instance.selectedMission;
		_wayPoint=Singleton<MissionController>.Instance.selectedLevel;

        // This uses integer division. Chapter 2 stage 5 gives 10/3 = 3, and chapter 3 stage 15
        // gives 45/3 = 15. The factor is subtracted from every wait between shots.
        _factor = (_chapterNumber * _wayPoint) / 3;

        // Only chapter 2 stage 5 leaves enemies where a shot ends.
        if (_chapterNumber == 2 && _wayPoint == 5)
        {
            haveToReset = false;
        }
        else
        {
            haveToReset = true;
        }
    }


    //starts the enemy firing cycle
    public void PlayTerrositAnim()
    {
        _player = GameObject.FindGameObjectWithTag("Player");
        // An object tagged Player must exist and should carry PlayerManager, or no damage is
        // dealt.
        _playerManager = _player.GetComponent<PlayerManager>();
        isPlayerActive = true;
        StartCoroutine(WaitThenStartFiring());

    }

    //After waiting for certain seconds start animation
    IEnumerator WaitThenStartFiring()
    {
        yield return new WaitForSeconds(2.5f);
        InvokeStarter();
    }



    //enables coroutine
    void CoRoutineStarter()
    {
        CancelInvoke("CoRoutineStarter");
        StartCoroutine("TerroristAnimCrossFade");                                 
    }

    //checks for terrorist mode and performs action accordingly
    IEnumerator TerroristAnimCrossFade()
    {
        // A terroristType other than 1, 2 or 3 plays nothing and never reschedules, so that enemy
        // never fires.
        if (terroristType == 1)
        {
            _animator.SetBool("CrouchShoot", true);
            // Damage lands 1 second into the crouch shot. The side shots land at 2 seconds.
            Invoke("Generate_DamageToPlayer", 1f);
            yield return new WaitForSeconds(4.7f);
            if (!isDie && haveToReset && !isGoldenBulletFired)
            {
                gameObject.transform.position = defPos;
            }
            _animator.SetBool("CrouchShoot", false);
			InvokeStarter();
		}
		else if(terroristType==2)
        {
            _animator.SetBool("LeftShoot", true);
            Invoke("Generate_DamageToPlayer", 2f);
            yield return new WaitForSeconds(5.2f);
            if (!isDie && haveToReset && !isGoldenBulletFired)
            {
                gameObject.transform.position = defPos;
            }
            _animator.SetBool("LeftShoot", false);
			InvokeStarter();
		}
		else if(terroristType==3)
        {
            _animator.SetBool("RightShoot", true);
            Invoke("Generate_DamageToPlayer", 2f);
            yield return new WaitForSeconds(5.2f);
            if (!isDie && haveToReset && !isGoldenBulletFired)
            {
                gameObject.transform.position = defPos;
            }
            _animator.SetBool("RightShoot", false);
			InvokeStarter();
		}
	}

    //schedules the next shooting round as per difficulty factor
	void InvokeStarter()
	{
		// Integer Random.Range excludes 5, so delayPattern is 0 to 4. For example, delayPattern = 4
		// with a factor of 15 gives a delay of 2 to 8 minus 15, which is -13 to -7 seconds.
		delayPattern=Random.Range(0,5);
		if(delayPattern==0)
		{
			Invoke("CoRoutineStarter",Random.Range(4f,12f)-_factor);
		}
		else if(delayPattern==1)
		{
			Invoke("CoRoutineStarter",Random.Range(3f,11f)-_factor);
		}
		else if(delayPattern==2)
		{
			Invoke("CoRoutineStarter",Random.Range(3f,10f)-_factor);
		}
		else if(delayPattern==3)
		{
			Invoke("CoRoutineStarter",Random.Range(2f,9f)-_factor);
		}
		else if(delayPattern==4)
		{
			Invoke("CoRoutineStarter",Random.Range(2f,8f)-_factor);
		}
		else
		{
			Invoke("CoRoutineStarter",Random.Range(2f,7f)-_factor);
		}
	}

    //pause on last bullet hit
    public void DisableAllAnimtionsOnLastBulletHit()
    {
        // Stopping the running cycle and its pending damage ends the firing, so the enemy is not
        // snapped back either. Setting the speed to 0 freezes the current pose.
        isGoldenBulletFired = true;
        StopAllCoroutines();
        CancelInvoke("CoRoutineStarter");
        CancelInvoke("InvokeStarter");
        CancelInvoke("Generate_DamageToPlayer");
        _animator.speed = 0;
    }

    //player hitting methods
    void Generate_DamageToPlayer() 
    {
        _gunMuzzleFlash.SetActive(true);
        _gunMuzzleFlash.GetComponent<MuzzleFlashDisabler>().MuzzleFlashOnner();

        GameObject.Find("SoundManagerGamePlay").SendMessage("EnemyFiring", SendMessageOptions.DontRequireReceiver);
        // Damage is applied only while no object tagged PlayerBloodSplatter exists. Shots landing
        // while one exists deal nothing.
        if (GameObject.FindGameObjectWithTag("PlayerBloodSplatter") == null)
        {
            Instantiate(Resources.Load("Player_BloodSplatter"), Vector3.zero, Quaternion.identity);
            if (_playerManager != null)
            {
                _playerManager.DamageToPlayer();
                _player.GetComponent<GunHanddle>().PlayCameraShakeAnimation();
            }
        }
    }

    void Update() {
        if(isPlayerActive &&_player!=null)
        {
                    transform.LookAt(_player.transform);
        }    
    }

    //game over utilities
    public void GameOver() {
        // Pending shots and damage are cancelled before the object is destroyed.
        gameObject.transform.position = defPos; 
        CancelInvoke("CoRoutineStarter");
        CancelInvoke("Generate_DamageToPlayer");
        Destroy(gameObject);
    }
}
