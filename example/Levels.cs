// The engine's part: level 0 (character select) and level 1 (the stage) built in code, as the engine would
// load them from its scene files. Every script sits where its job needs it, with its inspector fields filled;
// prefabs are kept out of the running level; art is blank placeholders named after what they show.
using System;
using UnityEngine;

/// <summary>
/// Register pairs each level number with the method that builds it, BuildSelect for 0 and
/// BuildStage for 1; the static helpers below create and fill the objects those two builders place.
/// </summary>
public static class Levels
{
	/// <summary>
	/// The same string registers level 1 and fills GameFlowController.StageName in BuildStage, so
	/// the two cannot drift apart.
	/// </summary>
	public const string StageName = "strike_w_STAGE01";

	public static void Register()
	{
		Engine.RegisterLevel(0, "select", BuildSelect);
		Engine.RegisterLevel(1, StageName, BuildStage);
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y and z are measured in the parent's space;
	/// with no parent they are world coordinates.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// Calls make once for each index from 0 to count - 1 and keeps the results in that order; a
	/// count of 0 gives an empty array.
	/// </summary>
	static T[] Many<T>(int count, Func<int, T> make)
	{
		var items = new T[count];
		for (int i = 0; i < count; i++) items[i] = make(i);
		return items;
	}

	/// <summary>
	/// Placeholder assets: a one-pixel texture, an empty clip or a plain diffuse material, each
	/// carrying only its name.
	/// </summary>
	static Texture2D Tex(string name) => new Texture2D(1, 1) { name = name };
	static AudioClip Clip(string name) => new AudioClip { name = name };
	static Material Mat(string name) => new Material(Shader.Find("Diffuse")) { name = name };

	/// <summary>
	/// x and y place the picture's object and inset gives its pixel rectangle; the texture takes
	/// the picture's own name.
	/// </summary>
	static GUITexture Picture(string name, float x, float y, Rect inset, Transform parent = null)
	{
		GUITexture picture = Obj(name, x, y, 0, parent).AddComponent<GUITexture>();
		picture.texture = Tex(name);
		picture.pixelInset = inset;
		return picture;
	}

	/// <summary>A child with a renderer, and a particle emitter if asked.</summary>
	static GameObject Part(string name, Transform parent, float x = 0, float y = 0, float z = 0, bool emitter = false)
	{
		GameObject part = Obj(name, x, y, z, parent);
		part.AddComponent<Renderer>();
		if (emitter) part.AddComponent<ParticleEmitter>();
		return part;
	}

	/// <summary>
	/// The sphere collider is added as a trigger before T, so the returned sensor script sits on an
	/// object that already reports trigger enters and exits.
	/// </summary>
	static T Sensor<T>(string name, Transform parent, float x, float y, float z, float radius = 0.5f) where T : Component
	{
		GameObject sensor = Obj(name, x, y, z, parent);
		SphereCollider trigger = sensor.AddComponent<SphereCollider>();
		trigger.isTrigger = true;
		trigger.radius = radius;
		return sensor.AddComponent<T>();
	}

	static void BuildSelect()
	{
		var skin = new GUISkin { name = "menu skin" };
		// Eleven characters in a row along x, 10 apart: Character1 at 0, Character2 at 10, up to
		// Character11 at 100.
		Transform[] characters = Many(11, i => Obj($"Character{i + 1}", i * 10).transform);
		GUITexture[] summaries = Many(12, i => Picture($"summary_{i + 1}", 0, 0, new Rect(3000, 400, 400, 300)));

		GameObject camera = Obj("Main Camera", 5, 5, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		var follow = camera.AddComponent<CharSelectSmoothFollow>();
		// The camera starts on the first character; the same array is handed over as the full set
		// it can switch between.
		follow.target = characters[0];
		follow.SelectTarget = characters;
		follow.summarys = summaries;

		GUITexture portrait = Picture("Bustup", 0.5f, 0.5f, new Rect(-300, -300, 256, 512));
		Char_bustup bustup = portrait.gameObject.AddComponent<Char_bustup>();
		bustup.charTexture = Many(11, i => Tex($"bustup_{i + 1}"));
		bustup.charColor = Color.white;

		var menu = Obj("Menu").AddComponent<SelectCaracter_mode>();
		menu.SelectTargetName = Many(11, i => $"Unit {i + 1:00}");
		menu.SelectTargetIcon = Many(11, i => Picture($"icon_{i + 1}", 0.5f, 0.5f, new Rect(3000, -300, 160, 160)));
		menu.gSkin = skin;
		menu.backdrop = Tex("backdrop");
		menu.backdrop2 = Tex("backdrop2");
		menu.backdrop_LOAD = Tex("backdrop_loading");
		menu.button_start = Tex("button_start");
		menu.button_quit = Tex("button_quit");
		menu.unitKeyconfig = Tex("key_config");
		// sizes[i] names texture i, so unitNumbers runs units_3, units_3, units_5, units_7,
		// units_9, units_11.
		int[] sizes = { 3, 3, 5, 7, 9, 11 };
		menu.unitNumbers = Many(6, i => Tex($"units_{sizes[i]}"));

		Obj("CopyValue").AddComponent<CopyValue>();
		Obj("Intro").AddComponent<TypeWriter_effect>().gSkin = skin;
		GUITexture movie = Obj("Movie", 0.8f, 0.2f).AddComponent<GUITexture>();
		movie.texture = new MovieTexture(8) { name = "intro_movie" };
		movie.pixelInset = new Rect(-160, -90, 320, 180);
		movie.gameObject.AddComponent<MovieTexturePlayer>();
		GameObject counter = Obj("FPS", 0.9f, 0.98f);
		counter.AddComponent<GUIText>();
		counter.AddComponent<fps>();
		Obj("Quit").AddComponent<endgame>();
	}

	/// <summary>The prefabs the stage copies at run time.</summary>
	class Prefabs
	{
		public GameObject bullet, impact, hitFire, explosion, blast, magicImpact;
		public Transform wreck;
	}

	/// <summary>
	/// Each template is built as a normal object, then handed to Engine.MakePrefab, and the
	/// returned object is what the stage keeps; lines that add components after that call put them
	/// on the returned object.
	/// </summary>
	static Prefabs StagePrefabs()
	{
		var p = new Prefabs();
		GameObject impact = Obj("BulletImpact");
		var impactTimer = impact.AddComponent<TimedObjectDestructor>();
		impactTimer.timeOut = 0.5f;
		// The Smoke child carries its own 2 s timer, so it can outlast the 0.5 s impact once
		// detached.
		impactTimer.detachChildren = true;
		Obj("Smoke", 0, 0, 0, impact.transform).AddComponent<TimedObjectDestructor>().timeOut = 2;
		p.impact = Engine.MakePrefab(impact);

		p.hitFire = Engine.MakePrefab(Part("HitFire", null, emitter: true));
		p.hitFire.AddComponent<TimedObjectDestructor>().timeOut = 0.5f;
		p.magicImpact = Engine.MakePrefab(Part("MagicImpact", null, emitter: true));
		p.magicImpact.AddComponent<TimedObjectDestructor>();

		GameObject bullet = Part("Bullet", null);
		// The PlayerWeapon tag and the 2.5 radius trigger are what an enemy's collider meets; the
		// 5 s timer removes bullets that hit nothing.
		bullet.tag = "PlayerWeapon";
		bullet.AddComponent<Rigidbody>();
		var bulletCollider = bullet.AddComponent<SphereCollider>();
		bulletCollider.isTrigger = true;
		bulletCollider.radius = 2.5f;
		bullet.AddComponent<bullet_collision>().impactPrefab = p.impact;
		bullet.AddComponent<TimedObjectDestructor>().timeOut = 5;
		p.bullet = Engine.MakePrefab(bullet);

		GameObject explosion = Obj("Explosion");
		var particles = explosion.AddComponent<explo_particle>();
		particles.Pemitter = Part("Fire", explosion.transform, emitter: true);
		particles.Pemitter2 = Part("Sparks", explosion.transform, emitter: true);
		particles.waitTimer = 0.5f;
		p.explosion = Engine.MakePrefab(explosion);

		GameObject blast = Part("BlastHole", null);
		var erase = blast.AddComponent<Neuroi_Explo_erase>();
		erase.FadeMaterial = Mat("blast_hole");
		erase.FadeMaterialAlt = Mat("blast_hole_rim");
		p.blast = Engine.MakePrefab(blast);

		GameObject wreck = Obj("Wreck");
		Part("body", wreck.transform);
		// The wreck repeats the mover/Nametag_pos path that aircraft 1 carries.
		Obj("Nametag_pos", 0, 3, 0, Obj("mover", 0, 0, 0, wreck.transform).transform);
		p.wreck = Engine.MakePrefab(wreck).transform;
		return p;
	}

	/// <summary>Each character's special: 0 heal, 1 glowing guns (the twin gun's character), 2 speed, 3 glow, 4 hit area.</summary>
	static readonly int[] Specials = { 0, 1, 2, 3, 4, 0, 2, 3, 4, 0, 2 };

	/// <summary>Aircraft number k (1 to 11): flight, wingman control, damage, hit reaction, gun, special, sensors.</summary>
	static GameObject Aircraft(int k, Prefabs p, GUISkin skin)
	{
		// The aircraft is built unparented and tagged Player; live copies are made later from the
		// prefab this method returns.
		var craft = new GameObject($"Aircraft{k}") { tag = "Player" };
		Transform t = craft.transform;
		craft.AddComponent<SphereCollider>().radius = 1.5f;
		craft.AddComponent<AudioSource>();
		craft.AddComponent<Animation>();
		craft.AddComponent<moveairplane>();
		craft.AddComponent<moveairplane_NpcControlA>();
		craft.AddComponent<MixingCrossfade>();
		// Aircraft 1 gets Nametag_pos and aircraft k any other gets Nametag_pos{k-1}, so aircraft
		// 4 gets Nametag_pos3, matching Nametag3 in the name tag set.
		Obj(k == 1 ? "Nametag_pos" : $"Nametag_pos{k - 1}", 0, 3, 0, Obj("mover", 0, 0, 0, t).transform);
		GameObject body = Part("body", t, emitter: true);
		GameObject hair = Part("hair", t, 0, 1, 0);

		Light glowLight = Obj("mahoulight", 0, 0, 0, t).AddComponent<Light>();
		GameObject shield = Part("shield", t);
		var glow = Part("shieldglow", t).AddComponent<fade_color>();
		glow.mahoulight = glowLight;
		glow.shield = shield;

		var damage = craft.AddComponent<CharacterDamage>();
		damage.deadReplacement = p.wreck;
		damage.dieSound = Clip("die");
		damage.explosionemit = p.explosion;
		damage.explosionSound = Clip("explosion");
		damage.SmokeEmit = Obj("smoke", 0, 0, -2, t).AddComponent<ParticleEmitter>();
		damage.lifebar = Many(5, i => Tex($"lifebar_{i}"));
		damage.deademit = p.blast;
		damage.deademit2 = p.blast;
		damage.deademitpos = t;
		damage.mainskin = skin;
		damage.mahoulight = glowLight;
		damage.shield = shield;
		damage.explosionemit2 = p.explosion;
		damage.PlayerNumber = k;

		var trail = craft.AddComponent<TopSpeed_Trail>();
		trail.trail_R = Part("trail_R", t, 3).renderer;
		trail.trail_L = Part("trail_L", t, -3).renderer;

		Sensor<groundtrigger>("groundsensor", t, 0, -3, 0);
		Sensor<sensorrear>("sensorrear", t, 0, 0, -2.5f);
		Sensor<sensorfront>("sensorfront", t, 0, 0, 2.5f);
		Sensor<sensorfrontup>("sensorfrontup", t, 0, 1.5f, 2);

		// Aircraft 2 is the twin gun: its first gun sits at x = -1 and a second at x = 1; every
		// other aircraft has one gun at x = 0.
		GameObject gun = Part("gun", t, k == 2 ? -1 : 0, 0, 4, emitter: true);
		gun.AddComponent<AudioSource>().clip = Clip("gunshot");
		// The three weapon types are set through dynamic, so each field below is resolved by name
		// when the line runs, and a type without that field throws then, not at compile time.
		dynamic weapon = craft.AddComponent(k == 2 ? typeof(SW_Weapon_Script_Barkhorn) : k == 7 ? typeof(SW_Weapon_Script_Welvavia) : typeof(SW_Weapon_Script2));
		weapon.damage = 20f;
		weapon.muzzleFlash = Part("muzzleflash", t, k == 2 ? -1 : 0, 0, 4.5f).renderer;
		weapon.muzzlelight = Obj("muzzlelight", 0, 0, 4.5f, t).AddComponent<Light>();
		weapon.fireTrail = Obj("firetrail", 0, 0, 4, t).transform;
		weapon.mcgunhitfire = p.hitFire;
		weapon.mcgunBullet = p.bullet.rigidbody;
		weapon.initialSpeed = 100;
		weapon.gun_Emitter_Object = gun;
		weapon.weapon_Fire_Delay = 0.04f;
		weapon.bullet_Impact_Prefab = p.impact;
		// gun2 stays null unless k is 2; Specials gives special 1 only to k = 2, so the gun1/gun2
		// branch below always receives both guns.
		GameObject gun2 = null;
		if (k == 2)
		{
			gun2 = Part("gun2", t, 1, 0, 4, emitter: true);
			weapon.gun_Emitter_Object2 = gun2;
			weapon.muzzleFlash2 = Part("muzzleflash2", t, 1, 0, 4.5f).renderer;
			weapon.muzzlelight2 = Obj("muzzlelight2", 1, 0, 4.5f, t).AddComponent<Light>();
			weapon.fireTrail2 = Obj("firetrail2", 1, 0, 4, t).transform;
		}

		// Specials[k - 1] picks the type: k = 5 gives Specials[4] = 4, so aircraft 5 gets
		// playMagic_erica; k = 6 gives 0 and plain playMagic.
		int special = Specials[k - 1];
		dynamic magic = craft.AddComponent(new[] { typeof(playMagic), typeof(playMagic_bark), typeof(playMagic_charlotte), typeof(playMagic_eila), typeof(playMagic_erica) }[special]);
		magic.AudioSource = Clip($"special_{k}");
		magic.root = body;
		magic.hair = hair;
		magic.PlayerNumber = k;
		magic.fadedColor = new Color(1, 1, 1, 0);
		magic.solidColor = Color.white;
		// Special 0 keeps its own waitTimer; every other special waits 3 s.
		if (special != 0) magic.waitTimer = 3f;
		if (special == 0 || special == 3)
		{
			GameObject effects = Obj("rootEffecter", 0, 0, 0, t);
			magic.rootEffecter = effects;
			magic.Effecter = Part("Effecter", effects.transform, emitter: true).renderer;
			magic.Effecter1 = Part("Effecter1", effects.transform).renderer;
			magic.Peffecter = Part("Peffecter", effects.transform, emitter: true).renderer;
			magic.EffectLight = Obj("EffectLight", 0, 0, 0, effects.transform).AddComponent<Light>();
		}
		if (special == 1)
		{
			magic.gun1 = gun;
			magic.gun2 = gun2;
		}
		if (special == 2)
		{
			magic.speedEmitter = Obj("speedEmitter", 1, 0, -2, t).AddComponent<ParticleEmitter>().gameObject;
			magic.speedEmitter2 = Obj("speedEmitter2", -1, 0, -2, t).AddComponent<ParticleEmitter>().gameObject;
		}
		if (special == 3) magic.katana = Part("katana", t, 1);
		if (special == 4)
		{
			magic.hand1 = Obj("hand1", 1, 0, 0, t).AddComponent<TrailRenderer>().gameObject;
			magic.hand2 = Obj("hand2", -1, 0, 0, t).AddComponent<TrailRenderer>().gameObject;
			magic.Pemitter = Obj("Pemitter", 0, 0, 1, t).AddComponent<ParticleEmitter>().gameObject;
			magic.Pemitter2 = Obj("Pemitter2", 0, 0, -1, t).AddComponent<ParticleEmitter>().gameObject;
			GameObject area = Obj("effectCollision", 0, 0, 0, t);
			// A 60-fold scaled trigger capsule around the aircraft, so magic_collision can hit
			// enemies well away from it.
			area.transform.localScale = new Vector3(60, 60, 60);
			area.AddComponent<CapsuleCollider>().isTrigger = true;
			area.AddComponent<magic_collision>().impactPrefab = p.magicImpact;
			magic.effectCollision = area;
		}
		return Engine.MakePrefab(craft);
	}

	/// <summary>
	/// Enemies stand 40 above their parent at distance z along the flight path; hitPoints and score
	/// go straight to EnemyDamage.
	/// </summary>
	static GameObject Enemy(string name, Transform parent, float z, float radius, float hitPoints, int score)
	{
		GameObject enemy = Part(name, parent, 0, 40, z);
		enemy.tag = "Enemy";
		enemy.AddComponent<SphereCollider>().radius = radius;
		var damage = enemy.AddComponent<EnemyDamage>();
		damage.hitPoints = hitPoints;
		damage.score = score;
		return enemy;
	}

	static void EnemyBullet(string tag, float x, float z)
	{
		// Unparented, so x, 41 and z are world coordinates, one unit above the enemies' height;
		// the tag is also the object's name.
		GameObject bullet = Part(tag, null, x, 41, z);
		bullet.tag = tag;
		bullet.AddComponent<SphereCollider>().radius = 1;
		bullet.AddComponent<colihit_destroy>();
	}

	static void BuildStage()
	{
		var skin = new GUISkin { name = "stage skin" };
		Prefabs prefabs = StagePrefabs();

		// The sphere's centre lies 100000 below and its radius is 100000, so its top touches y =
		// 0, where the groundsensor's trigger can meet it.
		GameObject ground = Obj("Ground", 0, -100000, 0);
		ground.AddComponent<SphereCollider>().radius = 100000;

		// Squad: formation points 40 apart, the leader's first; the aircraft copied from prefabs.
		Transform[] spawns = Many(11, i => Obj($"SpawnPoint{i + 1}", (i % 2 == 1 ? -40 : 40) * ((i + 1) / 2), 40, -30 * ((i + 1) / 2)).transform);
		// The spawn formula above gives i = 0 at (0, 40, 0), i = 1 at (-40, 40, -30), i = 2 at
		// (40, 40, -30) and i = 3 at (-80, 40, -60), alternating sides and stepping back 30 each
		// pair.
		var squad = Obj("SelectCharacter").AddComponent<SelectCharacter>();
		squad.players_prefab = Many(11, i => Aircraft(i + 1, prefabs, skin));
		squad.playersPos = spawns;
		squad.players = new GameObject[12];

		// Cameras: the chase camera follows the finish camera's root, which follows the current aircraft.
		GameObject camObject = Obj("CamObject");
		GameObject finishRoot = Obj("FinishCam_root", 0, 0, 0, camObject.transform);
		// The root gets every spawn point as its possible targets and starts on the leader's.
		var finishFollow = finishRoot.AddComponent<SmoothFollow_FinishCam>();
		finishFollow.mover = spawns;
		finishFollow.currentTarget = spawns[0];
		// MoveCamera circles this local offset of (0, 5, -30) around FinishCam_root and keeps
		// looking at the root.
		GameObject finishCam = Obj("FinishCam", 0, 5, -30, finishRoot.transform);
		finishCam.tag = "MainCamera";
		finishCam.AddComponent<Camera>();
		finishCam.AddComponent<MoveCamera>();

		GameObject chase = Obj("mainCamera", 0, 45, -20);
		chase.tag = "MainCamera";
		chase.AddComponent<Camera>();
		chase.AddComponent<Animation>();
		// The chase camera follows the finish root, not an aircraft, so switching the root's
		// target moves both cameras.
		chase.AddComponent<camsmoothfollow2>().target = finishRoot.transform;
		Part("effectCube_ripple", chase.transform, 0, 0, 1);
		Part("effectCube_blood", chase.transform, 0, 0, 1).AddComponent<Animation>();
		GameObject radarCam = Obj("raderCamera", 0, 500, 0);
		// A viewport in the top-left corner: from x 0 to 0.125 and y 0.8 to 1.
		radarCam.AddComponent<Camera>().rect = new Rect(0, 0.8f, 0.125f, 0.2f);

		// Enemies: the sub group ahead on the flight path, the boss (asleep) further on, the nest below it.
		GameObject subs = Obj("EnemySub");
		Enemy("Enemy1", subs.transform, 500, 5, 100, 100);
		Enemy("Enemy2", subs.transform, 650, 5, 20, 100);
		Enemy("Enemy3", subs.transform, 800, 5, 20, 100);
		// The boss is placed unparented at z 6450 and starts inactive; its score of 10000 is added
		// by EnemyDamage when it falls.
		GameObject boss = Enemy("NeuroiBoss", null, 6450, 30, 100, 10000);
		boss.active = false;
		// The nest starts 1960 below ground; moveairplane_NeuroiRootControl lifts it by
		// neuroiRootOfset from there.
		GameObject nest = Obj("NeuroiRoot", 0, -1960, 6700);
		nest.AddComponent<moveairplane_NeuroiRootControl>();
		Part("Nest", nest.transform);
		var enemyCam = Obj("EnemyCam", 0, 60, 6300).AddComponent<Camera>();
		// Height 0 keeps this view out of Program's screen print until the rect is given a height.
		enemyCam.rect = new Rect(0.02f, 0.78f, 0.2f, 0);
		enemyCam.gameObject.AddComponent<SW_Enemy_CameraSmoothFollow>().target = boss.transform;

		// Enemy bullets: a few on the leader's path, a long line on the path of the third formation point.
		EnemyBullet("EnemyBullet", 0, 100);
		EnemyBullet("EnemyBullet", 0, 160);
		EnemyBullet("EnemyBulletL", 0, 220);
		// Bullets at x = 40 from z = 60 in steps of 120, the last at 60 + 120 * 24 = 2940.
		for (int i = 0; i < 25; i++) EnemyBullet("EnemyBulletL", 40, 60 + 120 * i);

		GameObject flock = Obj("Flock", -300, 80, 300);
		flock.AddComponent<BoidController>();
		// Gulls at (i*4, i%2, i*3) inside the flock; BoidController averages these children's
		// positions.
		for (int i = 0; i < 5; i++) Part($"Gull{i + 1}", flock.transform, i * 4, i % 2, i * 3).AddComponent<SeagullSoundHeat>();
		GameObject watcher = Obj("FlockWatcher", -250, 60, 200);
		watcher.AddComponent<Camera>().rect = new Rect(0.78f, 0.02f, 0.2f, 0.2f);
		watcher.AddComponent<FlockLookAt>().boidController = flock.transform;
		Part("Mahoujin", null, 0, 60, 300).AddComponent<mahoujin_lookat>();

		// Sound.
		GameObject music = Obj("BGM");
		music.AddComponent<AudioSource>();
		// The clip order is the index each clip gets: 0 stage_bgm through 5 boss_intro.
		music.AddComponent<Changeaudio>().AudioSource = Many(6, i => Clip(new[] { "stage_bgm", "clear_bgm", "boss_bgm", "bgm_3", "bgm_4", "boss_intro" }[i]));
		GameObject effects = Obj("SE");
		effects.AddComponent<AudioSource>();
		effects.AddComponent<ChangeaudioEffect>().AudioSource = new[] { Clip("engine") };

		// The flow object: messages, fades, cameras, the sky and the enemies it wakes; Continue beside it.
		GameObject flow = Obj("GameFlow");
		flow.AddComponent<AudioSource>();
		var controller = flow.AddComponent<GameFlowController>();
		controller.MainCamera = chase.camera;
		// Only slots 1, 2, 4, 18 and 20 get pictures; the other slots of the 21 stay null.
		controller.msgtext = new GUITexture[21];
		foreach (int i in new[] { 1, 2, 4, 18, 20 }) controller.msgtext[i] = Picture($"message_{i}", 0.5f, 0.5f, new Rect(-2000, -240, 800, 480));
		controller.msgarert = Many(4, i => Picture($"alert_{i}", 0.5f, 0.5f, new Rect(-2000, 100, 400, 64)));
		controller.msgresult = new GUITexture[0];
		controller.msgMovie = Many(2, i => Picture($"message_window_{i}", 0.5f, 0, new Rect(-400, 0, 800, 0)));
		controller.blackTexture = Picture("black", 0.5f, 0.5f, new Rect(-3000, -400, 1600, 800));
		// Both overlays start fully transparent.
		controller.blackTexture.color = new Color(0, 0, 0, 0);
		controller.whiteTexture = Picture("white", 0.5f, 0.5f, new Rect(-3000, -400, 1600, 800));
		controller.whiteTexture.color = new Color(1, 1, 1, 0);
		controller.msgCam = enemyCam;
		controller.Maincamera = chase;
		controller.FinishCamera = finishCam;
		controller.raderCamera = radarCam;
		controller.Skybox_stage1Mat = new Material(Shader.Find("Skybox/Blended")) { name = "Skybox_stage1" };
		// Find looks the object up by name, so it must run after effectCube_blood was created
		// under the chase camera.
		controller.hitFilter_A = GameObject.Find("effectCube_blood");
		controller.ErrorClip = Clip("alert");
		controller.EnemyBoss = new[] { boss };
		controller.EnemySub = new[] { subs };
		controller.StageName = new[] { StageName };
		controller.currentStage = 1;
		var proceed = flow.AddComponent<Continue>();
		proceed.mainskin = skin;
		proceed.gameOverText = new GUIStyle();

		// The screen: timers, meters, score, results, radar, flight instruments.
		GameObject hud = Obj("HUD");
		var timer = hud.AddComponent<TimeLeft>();
		timer.mainskin = skin;
		timer.Color_bossAwake = Color.red;
		hud.AddComponent<Damagemeter>().mainskin = skin;
		var results = hud.AddComponent<Result_score>();
		results.mainskin = skin;
		results.resultTex = Tex("result_title");
		results.TextColor = Color.white;
		var score = hud.AddComponent<ScoreCounter>();
		score.mainskin = skin;
		score.score_text = Tex("score_title");
		hud.AddComponent<Status>().mainskin = skin;
		var mp = hud.AddComponent<StatusMagicPoint>();
		mp.MagicPointBar = Tex("mp_bar");
		mp.EmptybarTexture = Tex("mp_empty");
		mp.MagicPointScalerBar = Tex("mp_scale");
		var gauge = hud.AddComponent<dd>();
		gauge.MagicPointBar = Tex("magic_bar");
		gauge.EmptybarTexture = Tex("magic_empty");
		var radar = hud.AddComponent<rader>();
		radar.blip = Tex("enemy_blip");
		radar.pblip = Tex("ally_blip");
		radar.radarBG = Tex("radar");
		radar.mapScale = 0.1f;
		radar.playerDisp = 1;
		var altimeter = hud.AddComponent<guialtimeter>();
		altimeter.mainskin = skin;
		altimeter.needleTexture = Tex("needle");
		altimeter.smallneedletexture = Tex("small_needle");
		altimeter.altimeter = Tex("altimeter");
		var compass = hud.AddComponent<guicompass>();
		compass.mainskin = skin;
		compass.bgImage = Tex("compass");
		compass.fgImage = Tex("heading_strip");
		var horizon = hud.AddComponent<guihorizon>();
		horizon.mainskin = skin;
		horizon.bgImage = Tex("horizon");
		horizon.fgImage = Tex("pitch_ladder");
		var tacho = hud.AddComponent<guitacho>();
		tacho.mainskin = skin;
		tacho.needleTexture = Tex("needle");
		tacho.tacho_texture = Tex("tacho");
		hud.AddComponent<guidebug>().mainskin = skin;
		hud.AddComponent<guicrashmessage>();

		// Name tags: eleven for the squad, one for the enemy.
		GameObject tags = Obj("NameTags");
		var tagScript = tags.AddComponent<Name_tag_script>();
		// Name i is Nametag for 0 and Nametag{i} otherwise, one per aircraft, in the same
		// numbering as the Nametag_pos objects.
		GUITexture[] nametags = Many(11, i => Picture(i == 0 ? "Nametag" : $"Nametag{i}", 0, 0, new Rect(-32, 10, 64, 16), tags.transform));
		tagScript.Nametag = nametags[0];
		tagScript.Nametag1 = nametags[1];
		tagScript.Nametag2 = nametags[2];
		tagScript.Nametag3 = nametags[3];
		tagScript.Nametag4 = nametags[4];
		tagScript.Nametag5 = nametags[5];
		tagScript.Nametag6 = nametags[6];
		tagScript.Nametag7 = nametags[7];
		tagScript.Nametag8 = nametags[8];
		tagScript.Nametag9 = nametags[9];
		tagScript.Nametag10 = nametags[10];
		tagScript.mainCamera = chase.camera;
		// A separate tag for the enemy's label, so it can be found by tag apart from the eleven
		// squad tags.
		Picture("Enemytag", 0.5f, 0.5f, new Rect(0, 0, 64, 16)).tag = "Enemytag";
	}
}
