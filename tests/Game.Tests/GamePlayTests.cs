/*
 * Loads the GamePlay level that GamePlayScene builds, advancing time with UnityHost.Step and Run.
 * It checks the intro and briefing timing, the player's placement and HUD, zoom and look limits,
 * shots and kills ending in the golden bullet, a civilian hit and enemy fire. Each test starts
 * from LoadGamePlay or StartPlay, and a test that needs a particular gun calls GiveGun first.
 * Sound checks compare lastPlayedOneShot by reference with the named clips the scene gives
 * SoundManagerGamePlay.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The stage's start and briefing, play, aim and zoom, shooting and the enemies' fire.
/// </summary>
public class GamePlayTests : GamePlayScene {

	[Fact]
	public void StageStartsWithIntroThenBriefing() {
		LoadGamePlay();
		// The name gains "(Clone)", so the level used a copy of SkyBox1 rather than SkyBox2.
		Assert.Equal("SkyBox1(Clone)", RenderSettings.skybox.name);
		Assert.False(RenderSettings.fog);
		// For chapter 1, City3 is gone after load while City1 remains.
		Assert.Null(GameObject.FindGameObjectWithTag("City3"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("City1"));
		Assert.True(GameObject.Find("Chapter_1_Cam_1(Clone)").GetComponent<Animation>().isPlaying);
		Assert.NotNull(GameObject.Find("Chapter_1_WayPoint_1(Clone)"));
		// Four, matching the four objects tagged "Enemies" in the enemy prefab.
		Assert.Equal(4, gamePlay.totalEnemies);

		// At 2.1 s, just after the 2 s intro clip, the briefing is not there yet. By 2.3 s it is,
		// and the intro camera has been destroyed.
		UnityHost.Run(2.1f);
		Assert.Null(GameObject.Find("DisplayCurrentLevelTasks(Clone)"));
		UnityHost.Run(0.2f);
		GameObject tasks = GameObject.Find("DisplayCurrentLevelTasks(Clone)");
		Assert.Same(uiRoot.transform, tasks.transform.parent);
		DisplayCurrentLevelTasks d = tasks.GetComponent<DisplayCurrentLevelTasks>();
		Assert.Equal("Cornered", d._label_heading.text);
		Assert.Equal("Shoot the criminals", d._label_tip.text);
		Assert.StartsWith("A grueling chase", d._label_description.text);
		Assert.NotNull(GameObject.Find("Fade_In(Clone)"));
		Assert.Null(GameObject.Find("Chapter_1_Cam_1(Clone)"));
	}

	[Fact]
	public void PlayPlacesPlayerStartsEnemiesAndShowsHud() {
		LoadGamePlay();
		UnityHost.Run(2.3f);
		DisplayCurrentLevelTasks d = GameObject.Find("DisplayCurrentLevelTasks(Clone)").GetComponent<DisplayCurrentLevelTasks>();
		d.CallToGamePlay();
		// The loading screen turns on at once, but the briefing is only removed on the next Step.
		Assert.True(d.loadingScreen.activeSelf);
		UnityHost.Step();
		Assert.Null(GameObject.Find("DisplayCurrentLevelTasks(Clone)"));
		Assert.NotNull(GameObject.Find("Fade_Out(Clone)"));
		Assert.Null(GameObject.FindGameObjectWithTag("UnUsedItem"));
		Assert.Equal(4, GameObject.FindGameObjectsWithTag("Enemies").Length);

		player = GameObject.FindGameObjectWithTag("Player");
		Assert.Equal(Spot, player.transform.position);
		// The rotation is compared by angle within 0.01 degrees, since the quaternions need not
		// match exactly.
		Assert.True(Quaternion.Angle(Quaternion.Euler(1.031662f, -180f, 0), player.transform.rotation) < 0.01f);
		FPSController look = player.GetComponent<FPSController>();
		Assert.Equal(-50f, look.minimumX);
		Assert.Equal(30f, look.maximumX);

		GameObject btns = GameObject.Find("Btns_GamePlay(Clone)");
		Assert.Same(uiRoot.transform, btns.transform.parent);
		GamePlayButtonsController b = btns.GetComponent<GamePlayButtonsController>();
		Assert.Equal("0", b.label_EnemiesKilled.text);
		Assert.Equal("4", b.label_EnemiesInTotal.text);
		Assert.True(b.bullet_gui[1].activeSelf);
		Assert.Same(uiRoot.transform, GameObject.Find("PlayerHealthBar(Clone)").transform.parent);
		Assert.Equal(1f, GameObject.Find("PlayerHealthBar(Clone)").GetComponent<UISlider>().value);
	}

	[Fact]
	public void SliderZoomsByTheGunAndDragTurnsInsideTheAimWindow() {
		GiveGun(62, 38);
		StartPlay();
		GunHanddle gun = player.GetComponent<GunHanddle>();
		UILabel zoomLabel = GameObject.Find("ZoomLabel").GetComponent<UILabel>();

		buttons.slider1.value = 1f;
		buttons.OnSliderChange();
		UnityHost.Step();
		// Worked numbers: at slider 1 the label reads 7x and the field of view is 60 / 7 ≈ 8.571.
		// At 0.5 it reads 4x and 60 / 4 = 15. At 0 it is back to 60 with the scope off, so the
		// field of view equals 60 divided by the label's factor.
		Assert.Equal(60f / 7f, Camera.main.fieldOfView, 3);
		Assert.Equal("7[FF0000]x[-]", zoomLabel.text);
		Assert.True(buttons.scopee.activeSelf && gun.scoped);
		Assert.Same(sound.zoomIn, sound.audio.lastPlayedOneShot);

		SliderValueReceiver receiver = buttons.GetComponent<SliderValueReceiver>();
		buttons.slider1.value = 0.5f;
		receiver.OnSliderChange();
		UnityHost.Step();
		Assert.Equal(15f, Camera.main.fieldOfView, 3);
		Assert.Equal("4[FF0000]x[-]", zoomLabel.text);
		buttons.slider1.value = 0f;
		receiver.OnSliderChange();
		Assert.Equal(60f, Camera.main.fieldOfView, 3);
		Assert.False(buttons.scopee.activeSelf || gun.scoped);
		Assert.Same(sound.zoomOut, sound.audio.lastPlayedOneShot);

		ZoomCam zoomCam = GameObject.Find("ZoomButton").GetComponent<ZoomCam>();
		// The first zoomClick shows the scope and zoom bar and hides the gun image and cursor, and
		// the second reverses both.
		zoomCam.zoomClick();
		Assert.True(zoomCam.scope.activeSelf && zoomCam.zoomBar.activeSelf);
		Assert.False(zoomCam.Gun.activeSelf || zoomCam.NormalCoursor.activeSelf);
		zoomCam.zoomClick();
		Assert.False(zoomCam.scope.activeSelf || zoomCam.zoomBar.activeSelf);
		Assert.True(zoomCam.Gun.activeSelf && zoomCam.NormalCoursor.activeSelf);
		// Two OnClick messages to the Gun object leave scoped off, then on.
		GameObject.FindGameObjectWithTag("Gun").SendMessage("OnClick");
		Assert.False(gun.scoped);
		GameObject.FindGameObjectWithTag("Gun").SendMessage("OnClick");
		Assert.True(gun.scoped);

		Quaternion start = player.transform.rotation;
		// Before touchStart, even a 100-unit drag leaves the rotation unchanged. After it, a drag
		// of +100 stops 30 degrees from the start and -100 stops 50 degrees from it, matching the
		// -50 to 30 window checked in the play test.
		UnityHost.SetAxis("Mouse X", 100f);
		UnityHost.Step();
		Assert.Equal(start, player.transform.rotation);
		buttons.touchStart();
		UnityHost.Step();
		Assert.Equal(30f, Quaternion.Angle(start, player.transform.rotation), 1);
		UnityHost.SetAxis("Mouse X", -100f);
		UnityHost.Step();
		Assert.Equal(50f, Quaternion.Angle(start, player.transform.rotation), 1);

		// The invert-Y setting starts on: dragging up looks down; turned off, up looks up.
		float level = player.transform.forward.y;
		UnityHost.SetAxis("Mouse X", 0f);
		UnityHost.SetAxis("Mouse Y", 5f);
		UnityHost.Step();
		Assert.True(player.transform.forward.y < level);
		Constants.setInvertYaxis();
		UnityHost.Run(2f / 30f);
		Assert.True(player.transform.forward.y > level);

		// After GameOver, a Step leaves the rotation frozen even though the Mouse Y axis still
		// reads 5.
		gamePlay.GameOver();
		Quaternion frozen = player.transform.rotation;
		UnityHost.Step();
		Assert.Equal(frozen, player.transform.rotation);
	}

	[Fact]
	public void ShotsKillEnemiesAndTheLastFliesTheGoldenBullet() {
		GiveGun(31, 76);
		StartPlay();
		Assert.True(buttons.bullet_gui[2].activeSelf);
		Aim("Enemy0", "Body");
		buttons.BtnPressed_Fire();
		// The third icon turns off after one shot. After the second shot, both the second and
		// third icons are back on and the sound is gunShoot2.
		Assert.False(buttons.bullet_gui[2].activeSelf);
		Assert.Same(sound.gunShoot, sound.audio.lastPlayedOneShot);
		Assert.NotNull(GameObject.Find("Blood(Clone)"));
		EnemyManager enemy0 = GameObject.Find("Enemy0").GetComponent<EnemyManager>();
		// A body hit raises the enemy's counter without a kill, and the third body shot kills. The
		// fourth, at a dying enemy, adds nothing.
		Assert.Equal(1, enemy0.counter);
		buttons.BtnPressed_Fire();
		Assert.Same(sound.gunShoot2, sound.audio.lastPlayedOneShot);
		Assert.True(buttons.bullet_gui[1].activeSelf && buttons.bullet_gui[2].activeSelf);
		Assert.Equal(0, gamePlay.enemyKilled);
		buttons.BtnPressed_Fire();
		Assert.Equal(1, gamePlay.enemyKilled);
		// Shots at a dying enemy report no further kill or head shot.
		buttons.BtnPressed_Fire();
		Assert.Equal(1, gamePlay.enemyKilled);
		UnityHost.Step();
		Assert.Equal("1", buttons.label_EnemiesKilled.text);

		// Enemy1 needs two head shots and Enemy2 only one, and each kill by a head shot raises
		// HeadShots by one.
		Aim("Enemy1", "Head");
		buttons.BtnPressed_Fire();
		buttons.BtnPressed_Fire();
		Assert.Equal(2, gamePlay.enemyKilled);
		Assert.Equal(1, PlayerPrefs.GetInt("HeadShots"));
		Aim("Enemy2", "Head");
		buttons.BtnPressed_Fire();
		Assert.Equal(3, gamePlay.enemyKilled);
		Assert.Equal(2, PlayerPrefs.GetInt("HeadShots"));

		// The last enemy's killing shot flies the golden bullet in slow motion; it lands a head shot.
		// It comes in the middle of that enemy's shot, whose damage then never lands.
		UISlider health = GameObject.Find("PlayerHealthBar(Clone)").GetComponent<UISlider>();
		Animator enemy3 = GameObject.Find("Enemy3").GetComponent<Animator>();
		// Waits up to 600 steps for Enemy3 to start its crouching shot, so the finishing shot
		// lands mid-shot.
		for (int i = 0; i < 600 && !enemy3.GetBool("CrouchShoot"); i++) UnityHost.Step();
		Assert.True(enemy3.GetBool("CrouchShoot"));
		Aim("Enemy3", "Body");
		buttons.BtnPressed_Fire();
		buttons.BtnPressed_Fire();
		// Two body shots fly nothing. The third spawns the golden bullet and sets Enemy3's
		// animator speed to 0. The kill and the head shot (3) are counted only after the next 2 s,
		// and Stage_Completed appears only within a further 5 s, once timeScale is back to 1.
		Assert.Null(GameObject.Find("golden_bullet(Clone)"));
		buttons.BtnPressed_Fire();
		Assert.NotNull(GameObject.Find("golden_bullet(Clone)"));
		Assert.Equal(0f, GameObject.Find("Enemy3").GetComponent<Animator>().speed);
		UnityHost.Step();
		Assert.True(Time.timeScale < 1f);
		Assert.Equal(3, gamePlay.enemyKilled);
		UnityHost.Run(2f);
		Assert.Equal(4, gamePlay.enemyKilled);
		Assert.Equal(3, PlayerPrefs.GetInt("HeadShots"));
		Assert.Null(GameObject.Find("Stage_Completed(Clone)"));
		UnityHost.Run(5f);
		Assert.Equal(1f, Time.timeScale);
		Assert.Same(uiRoot.transform, GameObject.Find("Stage_Completed(Clone)").transform.parent);
		Assert.Equal(1f, health.value);
	}

	[Fact]
	public void CivilianHitFailsTheMissionAndBloodFollowsTheSetting() {
		// After setBlood, the hit spawns no Blood copy.
		Constants.setBlood();
		StartPlay();
		Aim("Civilian", "Body");
		buttons.BtnPressed_Fire();
		Assert.Null(GameObject.Find("Blood(Clone)"));
		Assert.True(player.GetComponent<FPSController>().gameOver);
		Assert.NotNull(GameObject.Find("GameOver_MirrorSplatter(Clone)"));
		Assert.Same(sound.playerDying, sound.audio.lastPlayedOneShot);
		// The last one-shot stays playerDying, so the press after game over plays no gunshot.
		buttons.BtnPressed_Fire();
		Assert.Same(sound.playerDying, sound.audio.lastPlayedOneShot);
	}

	[Fact]
	public void EnemyFireHurtsAndShakesThePlayer() {
		StartPlay();
		// One enemy is left, so no other shot lands in the frame of its damage.
		foreach (string name in new[] { "Enemy1", "Enemy2", "Enemy3" }) Object.Destroy(GameObject.Find(name));
		UISlider health = GameObject.Find("PlayerHealthBar(Clone)").GetComponent<UISlider>();
		// Steps until the first drop, up to 600 frames, and one hit takes health from 1 to 0.95.
		for (int i = 0; i < 600 && health.value == 1f; i++) UnityHost.Step();
		Assert.Equal(0.95f, health.value, 3);
		Assert.Same(sound.playerDamage, sound.audio.lastPlayedOneShot);
		Assert.NotNull(GameObject.FindGameObjectWithTag("PlayerBloodSplatter"));
		Assert.True(Camera.main.GetComponent<Animation>().isPlaying);
		Assert.Contains(GameObject.FindGameObjectsWithTag("Enemies"), e => e.transform.Find("MuzzleFlash").gameObject.activeSelf);
		// When the shot ends the enemy stands where it started.
		UnityHost.Run(4f);
		// Spot.z - 30 = -188.5535, the depth Enemy0 was placed at in GamePlayScene.
		Assert.Equal(Spot.z - 30f, GameObject.Find("Enemy0").transform.position.z, 3);
	}
}
