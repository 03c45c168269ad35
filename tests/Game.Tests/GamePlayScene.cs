/*
 * Sets up the GamePlay level for the stage tests. Register adds a level callback that creates the
 * scene objects at each load, and it also creates every prefab the stage scripts instantiate,
 * wiring their components and children by the names and tags those scripts look up. LoadGamePlay
 * registers and loads the level and caches the UI root, controller and sound manager. StartPlay
 * builds on it by waiting out the intro, pressing play on the briefing and caching the player and
 * the buttons controller. In the tests, GiveGun is called before either of them.
 */
using UnityEngine;

/// <summary>
/// Builds the GamePlay level (chapter 1, stage 1) and the prefabs it loads, with the names, tags
/// and components the stage scripts look up. Enemies stand 30 units in front of the player's spot;
/// each has a body box and a head box (tag "Head"); a civilian's box is tagged "Civilian".
/// </summary>
public abstract class GamePlayScene : HostTest {
	/// <summary>
	/// The player's spot for chapter 1, stage 1 (SetPlayerPositionAndRange).
	/// </summary>
	protected static readonly Vector3 Spot = new Vector3(129.2954f, -60.45929f, -158.5535f);

	/// <summary>
	/// LoadGamePlay sets uiRoot, but only StartPlay sets player, so player stays null after
	/// LoadGamePlay alone.
	/// </summary>
	protected GameObject uiRoot, player;
	protected GamePlayController gamePlay;
	protected SoundManagerGamePlay sound;
	/// <summary>
	/// Set only by StartPlay, once the buttons prefab copy exists.
	/// </summary>
	protected GamePlayButtonsController buttons;

	/// <summary>
	/// Registers the level and prefabs, loads GamePlay and runs its first frame (Start).
	/// </summary>
	protected void LoadGamePlay() {
		Register();
		Load("GamePlay");
		uiRoot = GameObject.FindGameObjectWithTag("UIRoot");
		gamePlay = GameObject.FindGameObjectWithTag("GamePlayController").GetComponent<GamePlayController>();
		sound = GameObject.Find("SoundManagerGamePlay").GetComponent<SoundManagerGamePlay>();
	}

	/// <summary>
	/// Loads GamePlay, waits out the intro and presses play on the briefing.
	/// </summary>
	protected void StartPlay() {
		LoadGamePlay();
		// The intro camera's clip lasts 2 s (see Register), and the briefing shows up between 2.1
		// s and 2.3 s, as StageStartsWithIntroThenBriefing checks, so 2.3 s is enough for the find
		// below to succeed.
		UnityHost.Run(2.3f);
		GameObject.Find("DisplayCurrentLevelTasks(Clone)").GetComponent<DisplayCurrentLevelTasks>().CallToGamePlay();
		// One Step lets the briefing's play call take effect, after which the player and the
		// buttons copy can be found.
		UnityHost.Step();
		player = GameObject.FindGameObjectWithTag("Player");
		buttons = GameObject.Find("Btns_GamePlay(Clone)").GetComponent<GamePlayButtonsController>();
	}

	/// <summary>
	/// Carries a selected gun Gun0 with the given zoom and clip size into the level, as the gun
	/// selection screen's WeaponsController does.
	/// </summary>
	protected static void GiveGun(int zoom, int clipSize) {
		GameObject g = UnityHost.Prefab("Guns/Gun0");
		GunsModel m = g.AddComponent<GunsModel>();
		m.GunName = "Gun0";
		m.SetGunZoom(zoom);
		m.SetGunClipSize(clipSize);
		// The list is replaced with this single gun, so any zoom or clip size the stage reads
		// comes from the values set here.
		WeaponsController.Instance.GunModelArray = new[] { g };
	}

	/// <summary>
	/// Turns the player so the main camera's centre points at a box of a character.
	/// </summary>
	protected void Aim(string character, string box) {
		// LookAt turns the player's transform toward the box's world position, and the box's
		// collider is what a following shot is meant to hit.
		player.transform.LookAt(GameObject.Find(character).transform.Find(box).position);
	}

	/// <summary>
	/// Children created with active false start hidden, as the muzzle flashes, scope, slider,
	/// bullet icons and loading screen do until the stage scripts switch them on.
	/// </summary>
	static GameObject Child(GameObject parent, string name, string tag = "Untagged", bool active = true) {
		GameObject go = Make(name, tag, parent);
		go.SetActive(active);
		return go;
	}

	static T Label<T>(GameObject parent, string name) where T : Component {
		return Child(parent, name).AddComponent<T>();
	}

	/// <summary>
	/// The clip carries both a name and a length, and AddClip stores it under that same name, so a
	/// script that plays the clip by name gets a clip with a known end.
	/// </summary>
	static Animation Anim(GameObject go, string clip, float length) {
		Animation a = go.AddComponent<Animation>();
		a.clip = new AnimationClip { name = clip, length = length };
		a.AddClip(a.clip, clip);
		return a;
	}

	/// <summary>
	/// Each box's AS_BulletHiter points back to the character passed as root, so the body and head
	/// boxes of one enemy share one RootObject.
	/// </summary>
	static GameObject Box(GameObject parent, string name, string tag, Vector3 at, Vector3 size, GameObject root) {
		GameObject go = Child(parent, name, tag);
		go.transform.localPosition = at;
		go.AddComponent<BoxCollider>().size = size;
		go.AddComponent<AS_BulletHiter>().RootObject = root;
		return go;
	}

	static void Register() {
		// The callback runs on every load of GamePlay, while the skyboxes and prefabs below are
		// created once, at registration.
		UnityHost.RegisterLevel("GamePlay", () => {
			Make("UI Root", "UIRoot");
			Make("HurldeGenerator", "HurldeGenerator").AddComponent<HurldeGenerator>();
			Make("SkyboxSetter", "SkyboxSetter").AddComponent<SkyboxSetter>();
			Make("City1", "City1");
			Make("City3", "City3");
			Make("MissionProps", "MissionProps").AddComponent<DestroyUsedItems>();
			// Tagged UnUsedItem, which PlayPlacesPlayerStartsEnemiesAndShowsHud expects to be gone
			// after play.
			Make("OldProp", "UnUsedItem");
			GameObject s = Make("SoundManagerGamePlay");
			SoundManagerGamePlay sm = s.AddComponent<SoundManagerGamePlay>();
			sm.audio_source = s.AddComponent<AudioSource>();
			// Every public AudioClip field of SoundManagerGamePlay gets its own 1.5 s clip named
			// after the field, so a test can compare lastPlayedOneShot with a field by reference.
			foreach (System.Reflection.FieldInfo f in typeof(SoundManagerGamePlay).GetFields())
				if (f.FieldType == typeof(AudioClip)) f.SetValue(sm, new AudioClip { name = f.Name, length = 1.5f });
			Make("GamePlayController", "GamePlayController").AddComponent<GamePlayController>();
		});
		UnityHost.Register("SkyBoxes/SkyBox1", new Material(new Shader("Skybox")) { name = "SkyBox1" });
		UnityHost.Register("SkyBoxes/SkyBox2", new Material(new Shader("Skybox")) { name = "SkyBox2" });
		// The 2 s intro clip is stored disabled, yet the intro test expects it to be playing after
		// load.
		Anim(UnityHost.Prefab("Chapter1/Chapter_1_Cam_1"), "Intro", 2f).enabled = false;
		foreach (string p in new[] { "Hurdles/Chapter_1_WayPoint_1", "Fade_In", "Fade_Out", "Stage_Completed", "GameOver", "GameOver_MirrorSplatter" })
			UnityHost.Prefab(p);
		UnityHost.Prefab("Player_BloodSplatter").tag = "PlayerBloodSplatter";
		UnityHost.Prefab("PlayerHealthBar").AddComponent<UISlider>();

		GameObject tasks = UnityHost.Prefab("DisplayCurrentLevelTasks");
		DisplayCurrentLevelTasks d = tasks.AddComponent<DisplayCurrentLevelTasks>();
		d._label_heading = Label<UILabel>(tasks, "Heading");
		d._label_tip = Label<UILabel>(tasks, "Tip");
		d._label_description = Label<UILabel>(tasks, "Description");
		d.loadingScreen = Child(tasks, "Loading", "Untagged", false);

		GameObject enemies = UnityHost.Prefab("Enemies/Chapter_1_Enemy_1");
		GameObject group = Child(enemies, "Group");
		// Worked positions: the group sits at local z -30, and enemy i sits at local Spot plus x =
		// -6 + 4i, giving -6, -2, 2 and 6. With the prefab at the origin, every enemy stands at z
		// = Spot.z - 30 = -188.5535. The civilian, placed directly under the prefab at Spot + (10,
		// 0, -30), shares that depth and stands 4 units past Enemy3.
		group.transform.localPosition = new Vector3(0f, 0f, -30f);
		for (int i = 0; i < 4; i++) {
			GameObject e = Child(group, "Enemy" + i, "Enemies");
			e.transform.localPosition = Spot + new Vector3(-6f + 4f * i, 0f, 0f);
			e.AddComponent<Animator>();
			e.AddComponent<EnemyManager>();
			TerroistAnimController t = e.AddComponent<TerroistAnimController>();
			t.terroristType = 1;
			t._gunMuzzleFlash = Child(e, "MuzzleFlash", "Untagged", false);
			t._gunMuzzleFlash.AddComponent<MuzzleFlashDisabler>();
			// The 1 by 1.6 by 1 body box reaches 0.8 up, while the 0.5 head box centred at 1.1
			// spans 0.85 to 1.35. The two do not overlap, so a shot aimed at the head box's centre
			// meets the head and not the body.
			Box(e, "Body", "Untagged", Vector3.zero, new Vector3(1f, 1.6f, 1f), e);
			Box(e, "Head", "Head", new Vector3(0f, 1.1f, 0f), new Vector3(0.5f, 0.5f, 0.5f), e);
		}
		GameObject civilian = Child(enemies, "Civilian");
		civilian.transform.localPosition = Spot + new Vector3(10f, 0f, -30f);
		Box(civilian, "Body", "Civilian", Vector3.zero, new Vector3(1f, 1.6f, 1f), civilian);

		GameObject bullet = UnityHost.Prefab("golden_bullet");
		golden_bullet_mover mover = bullet.AddComponent<golden_bullet_mover>();
		mover.blood_effect = UnityHost.Prefab("Blood_Golden");
		// The bullet camera carries a 2 s follow clip and an "Up" child that golden_bullet_camera
		// holds as up_child.
		GameObject bulletCam = Child(bullet, "golden_bullet_camera");
		bulletCam.AddComponent<Camera>();
		Anim(bulletCam, "cam_follow_anim 1", 2f);
		golden_bullet_camera gbc = bulletCam.AddComponent<golden_bullet_camera>();
		gbc.up_child = Child(bulletCam, "Up").transform;
		gbc.quad = Child(bullet, "Quad");

		GameObject pc = UnityHost.Prefab("PlayerController");
		pc.tag = "Player";
		pc.AddComponent<SetPlayerPositionAndRange>();
		pc.AddComponent<FPSController>();
		pc.AddComponent<FPSInputController>();
		pc.AddComponent<PlayerManager>();
		GunHanddle gh = pc.AddComponent<GunHanddle>();
		GameObject cam = Child(pc, "Main Camera", "MainCamera");
		cam.AddComponent<Camera>();
		gh.cameraShake = Anim(cam, "CameraShake", 0.5f);
		// The Gun object sits under the GunViewCam child, and its ZoomClick points back to the
		// player controller root. The tests send OnClick to the object tagged "Gun".
		GameObject gun = Child(Child(pc, "GunViewCam", "GunViewCam"), "Gun", "Gun");
		gun.AddComponent<Gun>();
		gun.AddComponent<ZoomClick>().gun = pc;
		gh.muzzleFlash = Child(gun, "MuzzleFlash", "Untagged", false);
		gh.muzzleFlash.AddComponent<PlayerGunsMuzzleFlasher>();
		gh.bloodEffect = UnityHost.Prefab("Blood");
		gh.goldenBullet = bullet;

		GameObject btns = UnityHost.Prefab("Btns_GamePlay");
		GamePlayButtonsController b = btns.AddComponent<GamePlayButtonsController>();
		SliderValueReceiver r = btns.AddComponent<SliderValueReceiver>();
		GameObject slider = Child(btns, "Slider", "Untagged", false);
		// One slider and one scope object are shared by GamePlayButtonsController,
		// SliderValueReceiver and ZoomCam (zoomBar, scope), so any of them acts on the same
		// objects the others show or hide.
		b.slider1 = r.slider1 = slider.AddComponent<UISlider>();
		b.scopee = r.scopee = Child(btns, "Scope", "Untagged", false);
		b.label_EnemiesKilled = Label<UILabel>(btns, "Killed");
		b.label_EnemiesInTotal = Label<UILabel>(btns, "Total");
		// Three bullet icons and three backgrounds start inactive, and the stage turns the icons
		// on once play begins.
		b.bullet_gui = new GameObject[3];
		b.bullet_bg = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			b.bullet_gui[i] = Child(btns, "Bullet" + i, "Untagged", false);
			b.bullet_bg[i] = Child(btns, "BulletBg" + i, "Untagged", false);
		}
		// zoom_lebel sits on the slider, reading its UISlider and writing the ZoomLabel text the
		// zoom test checks.
		zoom_lebel z = slider.AddComponent<zoom_lebel>();
		z.slider_script = slider.GetComponent<UISlider>();
		z.label_of_zoom = Label<UILabel>(slider, "ZoomLabel");
		ZoomCam zc = Child(btns, "ZoomButton").AddComponent<ZoomCam>();
		zc.disablePoliceCounter = Child(btns, "PoliceCounter");
		zc.scope = b.scopee;
		zc.Gun = Child(btns, "GunImage");
		zc.NormalCoursor = Child(btns, "Cursor");
		zc.zoomBar = slider;
	}
}
