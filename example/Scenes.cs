// The Unity player's part for this game: its scenes, built in code since scenes are not in the
// repository, and the weapons kit's launcher for `fire`. Art is a blank placeholder named after the
// field that holds it.
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes {

	// The current scene's weapon: the missile in a mission, the bullet in the demo.
	static GameObject weapon;

	/// <summary>
	/// List order sets each scene's index for Application.loadedLevel and LoadLevel(int): mainmenu
	/// 0, Mission 1, GamePlay1 to GamePlay8 2 to 9, Menu 10, Demo 11, Main_Menu 12. Host matches
	/// names ignoring case, so LoadLevel("MainMenu") also finds the first one.
	/// </summary>
	public static void Register () {
		Scene("mainmenu", MainMenu);
		Scene("Mission", () => Art(Make("Map").AddComponent<MissionSelected>()));
		for (int n = 1; n <= 8; n++) Scene("GamePlay" + n, GamePlay);
		Scene("Menu", KitMenu);
		Scene("Demo", Demo);
		Scene("Main_Menu", ClassicMenu);
	}

	// The weapons kit's launcher, which the scripts do not hold.
	public static void Fire () {
		var eye = Camera.main.transform;
		if (weapon && weapon.GetComponent<MissileGuidance>()) {
			// This is the first active object tagged Enemy in Host's object order. In GamePlay
			// that is the helicopter at x -10 while it keeps its tag, then the other one.
			var enemy = GameObject.FindGameObjectWithTag("Enemy");
			if (!enemy) return;
			// Example: eye at (0, 1, 0) and enemy at (-10, 8, 20) give a difference of (-10, 7,
			// 20), about 23.43 long. So aim is about (-0.43, 0.3, 0.85), and the missile appears
			// three units out, near (-1.28, 1.9, 2.56), facing the enemy.
			var aim = (enemy.transform.position - eye.position).normalized;
			var missile = (GameObject)Object.Instantiate(weapon, eye.position + aim * 3, Quaternion.LookRotation(aim));
			// Instantiate has already run Awake on the clone's scripts with values copied from the
			// prefab. These fields are set afterwards, and Start sees them on the next Host.Frame,
			// which the fire command runs.
			var guidance = missile.GetComponent<MissileGuidance>();
			guidance.target = enemy;
			guidance.owner = eye;
			guidance.enemyTags = new[] { "Enemy" };
			guidance.lockTarget = true;
			guidance.lockDistance = 100;
			var explosive = missile.GetComponent<Explosive>();
			explosive.damage = 100;
			explosive.force = 20;
		} else if (weapon) {
			// The HoverTarget prefab is kept out of Host's object list, so only copies in the
			// scene are found. A bullet is cloned only when the ray toward that target reports a
			// hit within 1000 units, and it is handed that hit.
			var target = GameObject.FindGameObjectWithTag("Target");
			RaycastHit hit;
			if (target && Physics.Raycast(eye.position, target.transform.position - eye.position, out hit, 1000))
				((GameObject)Object.Instantiate(weapon, eye.position, Quaternion.identity)).GetComponent<GenericBullet>().target = hit;
		}
	}

	/// <summary>
	/// Host runs this wrapper while building, so scripts added by build get no Awake until the
	/// whole scene exists. Clearing weapon first stops a scene without one from keeping the last
	/// scene's prefab.
	/// </summary>
	static void Scene (string name, System.Action build) {
		Host.Scene(name, () => {
			weapon = null;
			build();
		});
	}

	/// <summary>
	/// Play is called during the build, before any script here has had Awake, and prints play
	/// menuMusic.
	/// </summary>
	static void MainMenu () {
		var menu = Make("Main_Menu1");
		var music = menu.AddComponent<AudioSource>();
		music.clip = Clip("menuMusic");
		music.loop = true;
		Art(menu.AddComponent<Main_Menu1>());
		music.Play();
		Make("Sound", "sound").AddComponent<Sound>().button_Sound = Clip("button_Sound");
		var helicopter = Make("MenuHelicopter", "Untagged", new Vector3(0, 0, 10));
		helicopter.AddComponent<ObjectRotationScript>();
		Make("MenuLookAtPlayer", "Untagged", new Vector3(5, 2, 0)).AddComponent<MenuLookAtPlayer>().target = helicopter.transform;
	}

	static void ClassicMenu () {
		var menu = Make("Main_Menu").AddComponent<Main_Menu>();
		menu.strip = GuiTexture("strip", 0.5f, 0.5f, 1024, 300).gameObject;
		// Each button is 200 by 80 pixels around its point. On a 1024 by 768 screen, play at (0.5,
		// 0.6) covers x 412 to 612 and y about 420.8 to 500.8 from the bottom.
		menu.play = Piece<PlayButton>("play", 0.5f, 0.6f);
		menu.rate = Piece<RateButton>("rate", 0.3f, 0.4f);
		menu.more = Piece<MoreButton>("more", 0.7f, 0.4f);
		menu.music = Piece<MusicButton>("music", 0.4f, 0.2f);
		menu.soundButton = Piece<SoundButton>("sound", 0.6f, 0.2f);
		Art(Make("Sound", "sound").AddComponent<Sound>());
	}

	static void GamePlay () {
		var player = Make("Player", "Player", Vector3.up);
		Box(player, new Vector3(3, 3, 3));
		Make("Main Camera", "MainCamera", Vector3.up).AddComponent<Camera>();
		Box(Make("Ground", "Ground", new Vector3(0, -5, 0)), new Vector3(400, 10, 400));
		var controller = Make("GameController");
		controller.AddComponent<AudioSource>();
		Art(controller.AddComponent<GameController>());
		Art(controller.AddComponent<Timer_csharp>()).seconds = 90;
		// EnemyCounter's Awake runs only after the whole build, so it counts both helicopters made
		// further down: enemies and Totalenemies start at 2.
		controller.AddComponent<EnemyCounter>();

		// Prefabs stay out of the scene: their scripts get no Awake when added, and tag searches
		// skip them until Instantiate makes copies. The effect, flash and bullet are shared by
		// both helicopters.
		var effect = Host.Prefab("Explosion");
		var explode = effect.AddComponent<Explode>();
		explode.BlastPiece = Host.Prefab("BlastPiece");
		explode.BlastPiece.AddComponent<Rigidbody>();
		explode.amount = 4;
		explode.scale = explode.force = 5;
		var flash = Host.Prefab("MuzzleFlash");
		flash.AddComponent<AudioSource>();
		Art(flash.AddComponent<DieTimer>()).dieTime = 0.1f;
		var hitEffect = Host.Prefab("HitEffect");
		hitEffect.AddComponent<DieTimerBullet>().dieTime = 1;
		var bullet = Host.Prefab("Bullet");
		bullet.AddComponent<Rigidbody>().useGravity = false;
		Box(bullet, new Vector3(0.5f, 0.5f, 0.5f)).isTrigger = true;
		bullet.AddComponent<PlayerHealth>().BulletPrefab = hitEffect;
		Helicopter(new Vector3(-10, 8, 20), player, effect, flash, bullet);
		Helicopter(new Vector3(10, 8, 20), player, effect, flash, bullet);

		// Only the missile's physics and blast are set here; Fire fills in target, owner and
		// damage on each copy.
		weapon = Host.Prefab("Missile");
		weapon.AddComponent<Rigidbody>().useGravity = false;
		Box(weapon, new Vector3(0.5f, 0.5f, 0.5f));
		weapon.AddComponent<AudioSource>();
		Art(weapon.AddComponent<MissileGuidance>());
		var explosive = weapon.AddComponent<Explosive>();
		explosive.detonation = Explosive.Detonation.CollisionBased;
		explosive.Effect = effect;
		explosive.blastRadius = 8;
	}

	/// <summary>
	/// Muzzles and health bar are children, created at world positions and then parented, so they
	/// keep their offsets when the helicopter moves. The three patrol points are not children and
	/// stay where they are put, with Point1 on the helicopter's start.
	/// </summary>
	static void Helicopter (Vector3 at, GameObject player, GameObject effect, GameObject flash, GameObject bullet) {
		var helicopter = Make("Helicopter", "Enemy", at);
		Box(helicopter, new Vector3(3, 2, 3));
		helicopter.AddComponent<AudioSource>();
		var health = helicopter.AddComponent<Health>();
		health.destroyEffect = health.blastEffect = effect;
		var movement = Art(helicopter.AddComponent<HeliCopterMovement>());
		movement.MuzzelPrefab = flash;
		movement.LMuzzelPos = Child(helicopter, "LeftMuzzle", at + new Vector3(-1.5f, 0, 0)).transform;
		movement.RMuzzelPos = Child(helicopter, "RightMuzzle", at + new Vector3(1.5f, 0, 0)).transform;
		movement.target1 = Make("Point1", "Untagged", at).transform;
		movement.target2 = Make("Point2", "Untagged", at + new Vector3(4, 1, -3)).transform;
		movement.target3 = Make("Point3", "Untagged", at + new Vector3(-3, -1, -4)).transform;
		var left = helicopter.AddComponent<LeftEnemyFire>();
		left.heliCopterScript = movement;
		left.BulletPrefab = bullet;
		var right = helicopter.AddComponent<RightEnemyFire>();
		right.heliCopterScript = movement;
		right.BulletPrefab = bullet;
		var bar = Child(helicopter, "HealthBar", at + Vector3.up * 2).AddComponent<PowerLookAtPlayer>();
		bar.target = player.transform;
		bar.healthDamage = health;
		// The smoke is a child of the bar and starts inactive, so Host.Objects and tag searches
		// skip it until it is set active.
		bar.destoryPartical = new[] { Child(bar.gameObject, "Smoke", bar.transform.position) };
		bar.destoryPartical[0].SetActive(false);
	}

	static void KitMenu () {
		var gui = Make("MenuGui").AddComponent<MenuGui>();
		gui.ProWeapons = GuiTexture("ProWeapons", 0.5f, 0.75f, 0, 0);
		gui.demoUnfocus = GuiTexture("demoUnfocus", 0.35f, 0.35f, 0, 0);
		gui.demoFocus = GuiTexture("demoFocus", 0.35f, 0.35f, 0, 0);
		gui.downloadUnfocus = GuiTexture("downloadUnfocus", 0.65f, 0.35f, 0, 0);
		gui.downloadFocus = GuiTexture("downloadFocus", 0.65f, 0.35f, 0, 0);
	}

	static void Demo () {
		Make("Main Camera", "MainCamera", Vector3.up * 2).AddComponent<Camera>();
		var player = Make("Player", "Player", Vector3.up * 2);
		player.AddComponent<WeaponController>().weapons = new[] { "Minigun", "Missile Launcher", "Assault Rifle", "Grenade Launcher",
			"Timed Grenade Launcher", "Shotgun", "Sniper Rifle", "Rocket Launcher" }.Select(n => Child(player, n, Vector3.up * 2)).ToArray();
		var gui = Make("DemoGui").AddComponent<DemoGui>();
		gui.weapon = Make("WeaponText").AddComponent<GUIText>();
		gui.description = Make("DescriptionText").AddComponent<GUIText>();
		gui.animText = Make("AnimText").AddComponent<GUIText>();
		Box(Make("Ground", "Ground", new Vector3(0, -5, 0)), new Vector3(400, 10, 400));
		var target = Host.Prefab("HoverTarget");
		target.tag = "Target";
		target.AddComponent<Rigidbody>().drag = 2;
		Box(target, Vector3.one);
		var bot = target.AddComponent<Bot>();
		bot.thrusters = new[] { target.transform };
		bot.thrusterStrength = 1000;
		bot.thrusterDistance = 10;
		var spawner = Make("Spawner", "Untagged", new Vector3(0, 8, 20)).AddComponent<Spawner>();
		spawner.prefab = target;
		spawner.maxAmount = 3;
		spawner.maxInterval = 2;
		spawner.maxRadius = 8;
		weapon = Host.Prefab("Bullet");
		weapon.AddComponent<GenericBullet>().bulletHoleDecal = Host.Prefab("BulletHole");
	}

	static GameObject Make (string name, string tag = "Untagged", Vector3 at = default(Vector3)) {
		var g = new GameObject(name);
		g.tag = tag;
		g.transform.position = at;
		return g;
	}

	static GameObject Child (GameObject parent, string name, Vector3 at) {
		var g = Make(name, "Untagged", at);
		g.transform.parent = parent.transform;
		return g;
	}

	static Collider Box (GameObject g, Vector3 size) {
		var box = g.AddComponent<Collider>();
		box.size = size;
		return box;
	}

	// At x, y as parts of the screen, width by height pixels around it.
	static GUITexture GuiTexture (string name, float x, float y, float width, float height) {
		var t = Make(name, "Untagged", new Vector3(x, y, 0)).AddComponent<GUITexture>();
		t.texture = Texture(name);
		// Centres the inset on the point: 200 by 80 gives (-100, -40, 200, 80).
		t.pixelInset = new Rect(-width / 2, -height / 2, width, height);
		return t;
	}

	// A menu piece: its GUITexture, with the button script pointed at it.
	static GameObject Piece<T> (string name, float x, float y) where T : Component {
		var t = GuiTexture(name, x, y, 200, 80);
		var script = Art(t.gameObject.AddComponent<T>());
		// T needs a public GUITexture field, and the first one GetFields lists gets this texture.
		// Art has already run, but it leaves GUITexture fields alone, so the order does not
		// matter.
		typeof(T).GetFields().First(f => f.FieldType == typeof(GUITexture)).SetValue(script, t);
		return t.gameObject;
	}

	// Fills every empty texture, style and clip field with a blank placeholder named after it.
	static T Art<T> (T script) where T : Component {
		foreach (var f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			// A field already set keeps its value, and fields of other types are never touched.
			if (f.GetValue(script) != null) continue;
			if (f.FieldType == typeof(Texture2D)) f.SetValue(script, Texture(f.Name));
			// An array field gets two blanks, its name followed by 0 and 1.
			if (f.FieldType == typeof(Texture2D[])) f.SetValue(script, new[] { Texture(f.Name + "0"), Texture(f.Name + "1") });
			if (f.FieldType == typeof(GUIStyle)) f.SetValue(script, new GUIStyle { name = f.Name });
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, Clip(f.Name));
		}
		return script;
	}

	static Texture2D Texture (string name) {
		return new Texture2D(64, 64) { name = name };
	}

	static AudioClip Clip (string name) {
		return new AudioClip { name = name };
	}
}
