/*
 * Builds small scenes by hand through the host by registering levels, prefabs and build callbacks.
 * It then advances simulated time with UnityHost.Run and Step and asserts on positions, animator
 * flags, collider sizes, active states and one-shot sounds. The helpers At, Walker and Sounds
 * create objects already set up as the scripts under test read them. Near compares points with a
 * 0.01 tolerance wherever movement makes exact equality unreliable.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Scenery and AI, sounds, each on a small scene of its own.
/// </summary>
public class SceneryTests : HostTest {

	static GameObject At(string name, Vector3 at, string tag = "Untagged") {
		GameObject go = Make(name, tag);
		go.transform.position = at;
		return go;
	}

	/// <summary>
	/// Passes when the two points lie less than 0.01 apart; the failure message shows both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) {
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	/// <summary>
	/// A walker with the animator, agent and box its AI scripts read.
	/// </summary>
	static T Walker<T>(string name, Vector3 at, float speed) where T : Component {
		GameObject go = At(name, at);
		go.AddComponent<Animator>();
		go.AddComponent<BoxCollider>();
		go.AddComponent<NavMeshAgent>().speed = speed;
		return go.AddComponent<T>();
	}

	static SoundManagerGamePlay Sounds() {
		GameObject s = Make("SoundManagerGamePlay");
		SoundManagerGamePlay sm = s.AddComponent<SoundManagerGamePlay>();
		sm.audio_source = s.AddComponent<AudioSource>();
		// Each public AudioClip field gets its own clip, named after the field and 1.5 s long, so
		// a played sound can be matched to its field by identity and delayed sounds have a known
		// length.
		foreach (FieldInfo f in typeof(SoundManagerGamePlay).GetFields())
			if (f.FieldType == typeof(AudioClip)) f.SetValue(sm, new AudioClip { name = f.Name, length = 1.5f });
		return sm;
	}

	[Fact]
	public void PatrolsWalkWaitHideAndFire() {
		PoliceTerrisPetroling police = null;
		SimplePetroling guard = null;
		XAdvanceChaseandFire chaser = null;
		// The builder runs when scene_basement loads and stores the scripts in the outer locals so
		// the test body can reach them after Load.
		UnityHost.RegisterLevel("scene_basement", () => {
			At("Camera", new Vector3(0f, 0f, -100f), "MainCamera").AddComponent<Camera>();
			At("TerrisPos", new Vector3(0f, 0f, 18f), "TerrisPos");
			// The police start 18 units short of TerrisPos, the guard sits between the two
			// EnemyTarget points at z 20 and -20, and the chaser starts between the hide point at
			// z 30 and the fake one at z -30.
			police = Walker<PoliceTerrisPetroling>("Police", Vector3.zero, 5f);
			police.muzzle = Make("PoliceMuzzle");
			At("Target0", new Vector3(50f, 0f, 20f), "EnemyTarget");
			At("Target1", new Vector3(50f, 0f, -20f), "EnemyTarget");
			guard = Walker<SimplePetroling>("Guard", new Vector3(50f, 0f, 0f), 5f);
			At("Hide", new Vector3(100f, 0f, 30f), "hidePos");
			At("Fake", new Vector3(100f, 0f, -30f), "fakehidePos");
			chaser = Walker<XAdvanceChaseandFire>("Chaser", new Vector3(100f, 0f, 0f), 0f);
			chaser.muzzle = Make("ChaserMuzzle");
			chaser.muzzle.SetActive(false);
		});
		Load("scene_basement");
		Animator policeAnim = police.GetComponent<Animator>(), guardAnim = guard.GetComponent<Animator>(), chaserAnim = chaser.GetComponent<Animator>();
		BoxCollider chaserBox = chaser.GetComponent<BoxCollider>();
		Assert.True(guardAnim.GetBool("canWalk"));

		// The police walk to their point and halt on the next check within 5 units, alert, then walk on.
		UnityHost.Run(3.2f);
		// Stopping within 5 units of z 18 puts the police at z 13 or beyond, and 3.2 s at speed 5
		// covers at most 16 units, so the range 13 to 17 holds either way.
		Assert.InRange(police.transform.position.z, 13f, 17f);
		Assert.Equal(0f, police.GetComponent<NavMeshAgent>().speed);
		Assert.True(policeAnim.GetBool("canAlert"));
		// The guard stops 5 units short of its first point, either one, and waits 2 s before the other.
		Vector3 waiting = guard.transform.position;
		// The targets lie 20 units to either side, so halting 5 short gives an absolute z of about
		// 15. The sign is left unchecked because either point may come first.
		Assert.InRange(System.Math.Abs(waiting.z), 15f, 16f);
		Assert.True(guardAnim.GetBool("canWait"));
		// The chaser runs to its hide point and crouches with a lower box and its muzzle on.
		Near(new Vector3(100f, 0f, 30f), chaser.transform.position);
		Assert.True(chaserAnim.GetBool("CanHide") && chaser.muzzle.activeSelf);
		// 4.14 is the crouched box height; the standing height checked later is 8.02.
		Assert.Equal(4.14f, chaserBox.size.y);
		UnityHost.Run(1.5f);
		Assert.Equal(5f, police.GetComponent<NavMeshAgent>().speed);
		Assert.True(police.transform.position.z > 17f);
		// The guard is still inside its 2 s wait, so its position is unchanged exactly.
		Assert.Equal(waiting, guard.transform.position);
		UnityHost.Run(1f);
		// One second later the guard is walking toward the other target and has left the band
		// around 15.
		Assert.True(System.Math.Abs(guard.transform.position.z) < 14f);

		// 3 to 5 s later the chaser stands and fires, then runs to the fake point and back.
		UnityHost.Run(3f);
		Assert.False(chaserAnim.GetBool("CanHide") || chaser.muzzle.activeSelf);
		Assert.True(chaserAnim.GetBool("canStandFire") && chaserAnim.GetBool("RunAgain"));
		Assert.Equal(8.02f, chaserBox.size.y);
		// A z below 30 shows the chaser has left the hide point for the fake one.
		Assert.True(chaser.transform.position.z < 30f);
		UnityHost.Run(6f);
		// A destination of z 30 shows it has turned back toward the hide point; a z above -25
		// places it on the return leg.
		Assert.True(chaser.transform.position.z > -25f && chaser.GetComponent<NavMeshAgent>().destination.z == 30f);

		// An animation event starts the police's hide and stand loop; cancelAll breaks it.
		police.canHide();
		Assert.True(policeAnim.GetBool("CanHide"));
		Assert.Equal(4.14f, police.GetComponent<BoxCollider>().size.y);
		UnityHost.Run(5.1f);
		Assert.False(policeAnim.GetBool("CanHide"));
		Assert.Equal(8.02f, police.GetComponent<BoxCollider>().size.y);
		police.cancelAll();
		// Six seconds after cancelAll, a running loop would have crouched again within that time,
		// so CanHide staying false shows the loop stopped.
		UnityHost.Run(6f);
		Assert.False(policeAnim.GetBool("CanHide"));
	}

	[Fact]
	public void PropsMoveAndBlowUpPoliceCarsThenUsedItemsGo() {
		UnityHost.Prefab("Explosion1");
		SoundManagerGamePlay sm = null;
		GameObject car = null, officer = null;
		PropsTransform[] props = new PropsTransform[6];
		UnityHost.Build(() => {
			sm = Sounds();
			car = At("Car", new Vector3(0f, 1f, 10f), "PoliceCar");
			car.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 4f);
			Animation flip = car.AddComponent<Animation>();
			flip.playAutomatically = false;
			// The flip clip is 1 s long, registered both on the Animation and in
			// DestroyGameObject's CarFlip field.
			flip.AddClip(car.AddComponent<DestroyGameObject>().CarFlip = new AnimationClip { name = "CarFlip", length = 1f }, "CarFlip");
			officer = Make("Officer", "Police_Die");
			officer.AddComponent<Animator>();
			Make("Leftover", "UnUsedItem");
			for (int i = 0; i < 6; i++) {
				props[i] = At("Prop" + i, new Vector3(i * 10f - 60f, 1f, 0f)).AddComponent<PropsTransform>();
				// Prop i moves on axis i/2 (x, y, z), negatively when i is even. For example, prop
				// 3 moves up y and should end at (-30, 3.1, 0).
				props[i]._moveDirection = (PropsTransform.moveDirection)(i / 2);
				props[i]._direction_NegativePositive = (PropsTransform.Direction_NegativePositive)(i % 2);
				props[i].speed = 3f;
			}
			// The truck drives into the car at 10 units a second; its trigger touches at z 7.5.
			PropsTransform truck = At("Truck", new Vector3(0f, 1f, 0f)).AddComponent<PropsTransform>();
			truck._moveDirection = PropsTransform.moveDirection.z_axis;
			truck._direction_NegativePositive = PropsTransform.Direction_NegativePositive.direction_positive;
			truck.speed = 10f;
			truck.gameObject.AddComponent<BoxCollider>().isTrigger = true;
		});
		// At 10 units a second the truck reaches z 7.5 at 0.75 s, so nothing has exploded at 0.7
		// s. Each prop has moved 3 x 0.7 = 2.1 units.
		UnityHost.Run(0.7f);
		Assert.Null(GameObject.Find("Explosion1(Clone)"));
		for (int i = 0; i < 6; i++) {
			float[] d = new float[3];
			d[i / 2] = i % 2 == 0 ? -2.1f : 2.1f;
			Near(new Vector3(i * 10f - 60f + d[0], 1f + d[1], d[2]), props[i].transform.position);
		}
		// At 0.8 s the touch has happened: the explosion is spawned at the car, the car flips, the
		// explosion sound plays and the tagged officer gets Police_Die.
		UnityHost.Run(0.1f);
		Near(car.transform.position, GameObject.Find("Explosion1(Clone)").transform.position);
		Assert.True(car.GetComponent<Animation>().IsPlaying("CarFlip"));
		Assert.Same(sm.explosionSound, sm.audio.lastPlayedOneShot);
		Assert.True(officer.GetComponent<Animator>().GetBool("Police_Die"));
		UnityHost.Step();
		Assert.Null(GameObject.Find("Truck"));
		// After the 1 s flip clip, its Animation is disabled and the car sits at local height 0
		// instead of its starting 1.
		UnityHost.Run(1f);
		Assert.False(car.GetComponent<Animation>().enabled);
		Assert.Equal(0f, car.transform.localPosition.y);
		UnityHost.Run(5f);
		// Compared with ==, which Unity's equality reports as null once the object is destroyed.
		Assert.True(car == null);

		// Removes the Police_Die officer and every UnUsedItem object; the destruction shows after
		// the next frame.
		Make("MissionProps").AddComponent<DestroyUsedItems>().UnusedItemsdestroyer();
		UnityHost.Step();
		Assert.True(officer == null);
		Assert.Null(GameObject.FindGameObjectWithTag("UnUsedItem"));
	}

	[Fact]
	public void FlashesBlink() {
		// The test draws the blink count the script should draw with seed 7, then resets the seed
		// so the script draws the same number.
		Random.seed = 7;
		int blinks = Random.Range(2, 7);
		Random.seed = 7;
		GameObject enemyFlash = Make("EnemyFlash");
		MuzzleFlashDisabler disabler = enemyFlash.AddComponent<MuzzleFlashDisabler>();
		GameObject gunFlash = Make("GunFlash");
		gunFlash.SetActive(false);
		gunFlash.AddComponent<PlayerGunsMuzzleFlasher>();
		PoliceMuzzleFlash police = Make("Police").AddComponent<PoliceMuzzleFlash>();
		police._polceMuzzle = Make("PoliceFlash", "Untagged", police.gameObject);
		police._polceMuzzle.SetActive(false);

		// An enemy's flash shows, then blinks off 0.05 s and on 0.09 s until it has shown a random 2 to 6 times.
		disabler.MuzzleFlashOnner();
		// The first showing comes from MuzzleFlashOnner itself, so only later off-to-on changes
		// are counted in the loop.
		int shown = 1;
		for (int i = 0; i < 60; i++) {
			bool was = enemyFlash.activeSelf;
			UnityHost.Step();
			if (!was && enemyFlash.activeSelf) shown++;
		}
		Assert.Equal(blinks, shown);
		Assert.False(enemyFlash.activeSelf);

		// The player's gun flash hides itself 0.045 s after each showing.
		for (int i = 0; i < 2; i++) {
			gunFlash.SetActive(true);
			UnityHost.Step();
			Assert.True(gunFlash.activeSelf);
			UnityHost.Step();
			Assert.False(gunFlash.activeSelf);
		}

		// A police flash starts within 1.2 s, shows 0.21 s and repeats every 1.5 s.
		for (int i = 0; i < 40 && !police._polceMuzzle.activeSelf; i++) UnityHost.Step();
		UnityHost.Run(0.2f);
		Assert.True(police._polceMuzzle.activeSelf);
		UnityHost.Step();
		// Still on 0.2 s after appearing and off one frame later, matching the 0.21 s showing.
		Assert.False(police._polceMuzzle.activeSelf);
		UnityHost.Run(1.2f);
		Assert.False(police._polceMuzzle.activeSelf);
		UnityHost.Run(0.1f);
		// The flash is still off after a further 1.2 s and shows again 0.1 s later, at about 1.5 s
		// after the previous showing.
		Assert.True(police._polceMuzzle.activeSelf);
	}

	[Fact]
	public void RocketsCamerasTiltSkyAndHurdlesArePlaced() {
		System.Type[] stages = { typeof(Chapter1Stage1), typeof(Chapter1Stage3), typeof(Chapter1Stage4), typeof(Chapter1Stage5),
			typeof(Chapter1Stage6), typeof(Chapter1Stage13), typeof(Chapter1Stage14), typeof(Chapter1Stage15),
			typeof(Chapter2Stage2), typeof(Chapter2Stage3), typeof(Chapter2Stage4), typeof(Chapter2Stage5) };
		string[] rockets = { "Rocket", "Rocket3", "Rocket4", "Rocket5", "Rocket1_6", "Rocket1_13", "Rocket1_14", "Rocket1_15",
			"Rocket2_2", "Rocket2_3", "Rocket2_4", "Rocket2_5" };
		foreach (string r in rockets) UnityHost.Prefab(r);
		UnityHost.Prefab("Hurdles/Chapter_2_WayPoint_5");
		UnityHost.Register("SkyBoxes/SkyBox2", new Material(new Shader("Skybox")) { name = "SkyBox2" });
		GameObject car = At("Car", new Vector3(10f, 0f, 0f));
		GameObject cam = null, spinner = null, tilt = null;
		UnityHost.Build(() => {
			// Each stage script spawns its own rocket prefab on the first frame; the list pairs
			// each stage with its rocket name in order.
			foreach (System.Type t in stages) Make(t.Name).AddComponent(t);
			cam = Make("IntroCam");
			cam.AddComponent<IntroCam1>().car1 = car;
			spinner = Make("Wheel");
			spinner.AddComponent<rotate_z>();
			tilt = Make("Ball");
			tilt.AddComponent<TiltRotatee>();
		});
		UnityHost.Step();
		foreach (string r in rockets) Assert.NotNull(GameObject.Find(r + "(Clone)"));
		// The exact placement and rotation Chapter1Stage3 gives its rocket.
		Near(new Vector3(796.5792f, -60.15946f, -314.1004f), GameObject.Find("Rocket3(Clone)").transform.position);
		Near(new Vector3(0f, 0f, 90f), GameObject.Find("Rocket3(Clone)").transform.eulerAngles);
		// The intro camera faces the car at (10, 0, 0), so it looks along +x; after the car moves
		// to z -10 it looks along -z.
		Near(Vector3.right, cam.transform.forward);
		Assert.Equal(320f, spinner.transform.eulerAngles.z, 2);

		car.transform.position = new Vector3(0f, 0f, -10f);
		UnityHost.acceleration = new Vector3(0.3f, -0.4f, 0f);
		UnityHost.Run(1f);
		Near(Vector3.back, cam.transform.forward);
		Near(new Vector3(4f, 0f, 3f), tilt.transform.position);
		// A full tilt is held to unit length.
		UnityHost.acceleration = new Vector3(3f, -4f, 0f);
		UnityHost.Run(1f);
		// The full tilt (3, -4) has length 5, so it is scaled to (0.6, -0.8), twice the earlier
		// (0.3, -0.4). The ball moves (8, 0, 6) in the second second, twice the first second's (4,
		// 0, 3).
		Near(new Vector3(12f, 0f, 9f), tilt.transform.position);

		RenderSettings.fog = true;
		SkyboxSetter sky = Make("SkyboxSetter").AddComponent<SkyboxSetter>();
		// Mission 3 uses the SkyBox2 material as an instance and switches fog off.
		sky.SetSkyBoxWithMissions(3);
		Assert.Equal("SkyBox2(Clone)", RenderSettings.skybox.name);
		Assert.False(RenderSettings.fog);
		HurldeGenerator hurdles = At("HurldeGenerator", new Vector3(1f, 2f, 3f)).AddComponent<HurldeGenerator>();
		hurdles.GenerateHurdelsAccordingToChapterAndMissions(2, 5);
		// The hurdle set for chapter 2, mission 5 is spawned at the generator's own position.
		Near(new Vector3(1f, 2f, 3f), GameObject.Find("Chapter_2_WayPoint_5(Clone)").transform.position);
	}

	[Theory]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void MusicFollowsItsSettingAndEffectsPlayOnlyWithAudioOn(bool audioOn, bool musicOn) {
		// Each call is made only for the setting that case turns off.
		if (!audioOn) Constants.setAudio();
		if (!musicOn) Constants.setMusic();
		SoundManagerGamePlay sm = null;
		MusicControllerUI menu = null;
		UnityHost.Build(() => {
			sm = Sounds();
			GameObject m = Make("SoundManager");
			menu = m.AddComponent<MusicControllerUI>();
			menu.audio_source = m.AddComponent<AudioSource>();
			menu.btnClickClip = new AudioClip();
			Make("PoliceCar").AddComponent<PoliceSyrineSound>();
		});
		UnityHost.Step();
		// Both music sources play at start only when music is on; the police siren's one-shot
		// plays only when audio is on.
		Assert.Equal(musicOn, sm.audio_source.isPlaying);
		Assert.Equal(musicOn, menu.audio_source.isPlaying);
		Assert.Same(audioOn ? sm.policeSyrine : null, sm.audio.lastPlayedOneShot);
		menu.playBtnClickSound();
		Assert.Same(audioOn ? menu.btnClickClip : null, menu.audio.lastPlayedOneShot);

		// Each pair is a message name and the AudioClip field it should play. With audio off,
		// nothing is recorded as the last one-shot.
		foreach (string pair in ("playBtnClickSound:btnClickClip AmbulanceSyrine:ambulance EnemyFiring:enemyFiring GunLoading:gunLoading " +
			"GunShoot:gunShoot PoliceCarSyrine:policeSyrine StreeTrafficAmbientSound:streeTrafficeAmbient GunZoomIn:zoomIn " +
			"GunZoomOut:zoomOut PlayerDamageSound:playerDamage PlayerDyingSound:playerDying EnemyDyingSound:enemyDying " +
			"HeavyExplosionSound:explosionSound").Split(' ')) {
			string[] p = pair.Split(':');
			sm.SendMessage(p[0]);
			Assert.Same(audioOn ? typeof(SoundManagerGamePlay).GetField(p[1]).GetValue(sm) : null, sm.audio.lastPlayedOneShot);
		}

		// A heavy shot's reload sounds 1.5 - 0.325 s later; a second heavy shot meanwhile gives no second reload.
		int count = sm.audio.oneShotCount;
		sm.GunShoot_2();
		Assert.Same(audioOn ? sm.gunShoot2 : null, sm.audio.lastPlayedOneShot);
		UnityHost.Run(0.5f);
		sm.GunShoot_2();
		UnityHost.Run(0.6f);
		Assert.Same(audioOn ? sm.gunShoot2 : null, sm.audio.lastPlayedOneShot);
		UnityHost.Run(0.1f);
		Assert.Same(audioOn ? sm.gunLoading : null, sm.audio.lastPlayedOneShot);
		UnityHost.Run(2f);
		Assert.Equal(count + (audioOn ? 3 : 0), sm.audio.oneShotCount);
	}
}
