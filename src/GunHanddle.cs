using UnityEngine;

/// <summary>
/// The player's shooting, on the "PlayerController" prefab: fires a ray from the main camera's
/// centre, hurts the enemy hit (see AS_BulletHiter for head and civilian boxes), counts the clip on
/// the HUD bullet icons, and sends the golden bullet for the last kill.
/// </summary>
public class GunHanddle : MonoBehaviour {
	public GameObject bloodEffect;
	public GameObject goldenBullet;
	public GameObject muzzleFlash;
	/// <summary>
	/// The player camera's animation; its clip shakes the camera when an enemy hits the player.
	/// </summary>
	public Animation cameraShake;
	/// <summary>
	/// On while the player drags the screen; FPSController turns the player only then.
	/// </summary>
	public bool touch;
	public bool scoped;

	private FPSController _fpsController;
	private GamePlayController _gamePlayController;
	private GamePlayButtonsController _buttons;
	private int clipSize, bullets;

	void Start () {
		_fpsController = GetComponent<FPSController>();
		_gamePlayController = GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>();
		GunsModel _gun = Singleton<WeaponsController>.Instance.GetGunModel();
		// The clip holds one shot per bullet icon, as GamePlayButtonsController.player_reloaded counts.
		clipSize = (_gun != null ? _gun.GetGunClipSize() : 38) / 38;
		bullets = clipSize;
	}

	public void Shoot () {
		GameObject gun = GameObject.FindGameObjectWithTag("Gun");
		if (_fpsController.gameOver || (gun != null && gun.GetComponent<Gun>().isPaused))
		{
			return;
		}
		if (_buttons == null)
		{
			_buttons = FindObjectOfType(typeof(GamePlayButtonsController)) as GamePlayButtonsController;
		}
		bullets--;
		// The clip's last shot is the heavy one, whose sound schedules the reload sound.
		GameObject.Find("SoundManagerGamePlay").SendMessage(bullets > 0 ? "GunShoot" : "GunShoot_2", SendMessageOptions.DontRequireReceiver);
		if (muzzleFlash != null)
		{
			muzzleFlash.SetActive(true);
		}
		_buttons.player_shooted();
		if (bullets <= 0)
		{
			_buttons.player_reloaded();
			bullets = clipSize;
		}

		Transform cam = Camera.main.transform;
		RaycastHit hit;
		if (!Physics.Raycast(cam.position, cam.forward, out hit))
		{
			return;
		}
		AS_BulletHiter box = hit.collider.GetComponent<AS_BulletHiter>();
		if (box == null)
		{
			return;
		}
		if (box.tag == "Civilian")
		{
			GetComponent<PlayerManager>().CiviliansDieByPlayer();
		}
		else
		{
			bool head = box.tag == "Head";
			EnemyManager enemy = box.RootObject.GetComponent<EnemyManager>();
			// A shot that kills the last enemy flies as the golden bullet, which lands a head shot.
			if ((head || enemy.counter >= 2) && _gamePlayController.enemyKilled == _gamePlayController.totalEnemies - 1)
			{
				GameObject bullet = Instantiate(goldenBullet, cam.position, cam.rotation) as GameObject;
				bullet.GetComponent<golden_bullet_mover>().target_point = hit.point;
				bullet.GetComponent<golden_bullet_mover>().target_object = box.gameObject;
				box.RootObject.SendMessage("DisableAllAnimtionsOnLastBulletHit", SendMessageOptions.DontRequireReceiver);
				return;
			}
			box.RootObject.SendMessage(head ? "EnemyGetHeadShot" : "EnemeyGetHitted");
		}
		if (Constants.isBloodOn())
		{
			Instantiate(bloodEffect, hit.point, Quaternion.identity);
		}
	}

	/// <summary>
	/// Called when the scope slider leaves or returns to zero, and by the zoom button.
	/// </summary>
	public void Zoom () {
		scoped = !scoped;
		GameObject.Find("SoundManagerGamePlay").SendMessage(scoped ? "GunZoomIn" : "GunZoomOut", SendMessageOptions.DontRequireReceiver);
	}

	public void PlayCameraShakeAnimation () {
		cameraShake.Play();
	}

	void makeTouch (bool on) {
		touch = on;
	}
}
