// Builds the game's six scenes in code, as Unity would load them from its scene files: every
// object that a script reads, the components that the scripts look up, and a Button for each
// public handler, named after what it does. Panels, event groups and effects start inactive.
using System;
using System.Linq;
using System.Reflection;
using DG.Tweening;
using SWS;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Each builder runs while SceneManager loads that scene name, after the old root objects that are
/// not kept are destroyed, so everything here is made fresh on every load.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The only field types Fill creates placeholders for, alone or as arrays; fields of any other
	/// type stay null unless a builder sets them.
	/// </summary>
	static readonly Type[] blanks = { typeof (GameObject), typeof (Text), typeof (Image), typeof (Slider), typeof (AudioSource), typeof (Material), typeof (Sprite), typeof (RuntimeAnimatorController) };

	/// <summary>
	/// Must run before the first LoadScene, since a scene name with no builder here loads an empty
	/// scene.
	/// </summary>
	public static void Register () {
		SceneManager.builders["splash"] = Splash;
		SceneManager.builders["mainmenue"] = MainMenu;
		SceneManager.builders["weapon_selection"] = WeaponSelection;
		SceneManager.builders["level_selection"] = LevelSelection;
		SceneManager.builders["loading"] = () => Add<loading> ("loading");
		SceneManager.builders["gamescene"] = GameScene;
	}

	static void Splash () {
		Add<makingSplash> ("splash");
		Add<AudioSource> ("music").gameObject.AddComponent<sound> ();
		Add<AdsConditionScript> ("ads_condition");
	}

	static void MainMenu () {
		// Filled first because the quit, ad and settings panels are blank GameObjects made by
		// Fill, and the buttons below are parented to them. Since those panels start inactive,
		// their buttons can only be clicked once a handler shows the panel.
		var menu = Fill (Add<MainMenue_contoller> ("menu"));
		// The mode button always passes mode 1.
		Btn ("mode", null, () => menu.mode_Selections (1));
		Btn ("weapons", null, menu.gunSelection);
		Btn ("missions", null, menu.levelSelection);
		Btn ("settings", null, menu.Settings);
		Btn ("exit", null, menu.quitopen);
		Btn ("quit", menu.quitpanel, menu.quit);
		Btn ("later", menu.quitpanel, menu.later);
		Links (null, menu.rate_us, menu.More_by_us, menu.privacy_policy);
		Btn ("ads", null, menu.adspanel_open);
		AdButtons (menu.adspanel, menu.noadsavailable, menu.ViewAd, menu.noads_available_close);
		SettingsPanel (menu.Setting_panel, menu.setting_back);
	}

	static void WeaponSelection () {
		var shop = Add<weapon_selection> ("shop");
		// The guns object is made before the buttons so they can be its children, and it is kept
		// in a local for the ad close handler below.
		var guns = shop.gunssss = Obj ("guns");
		shop.gunbuybutton = new GameObject[3];
		shop.priceofguns = new GameObject[3];
		int[] prices = { 2000, 5000, 7000 };
		for (int i = 0; i < 3; i++) {
			// A fresh copy is taken on each pass because every lambda made in a for loop shares
			// its loop variable, and would read 3 when clicked. Buy buttons are numbered 1 to 3,
			// matching the prices 2000, 5000 and 7000.
			int gun = i + 1;
			shop.gunbuybutton[i] = Btn ("buy" + gun, guns, () => shop.buy (gun)).gameObject;
			shop.priceofguns[i] = Add<Text> ("price" + gun, guns).gameObject;
			shop.priceofguns[i].GetComponent<Text> ().text = prices[i].ToString ();
		}
		shop.equiped = new GameObject[4];
		shop.equipped_button = new GameObject[4];
		shop.gun_models = new GameObject[4];
		shop.panelsfull = new GameObject[4];
		shop.buttonsforguns = new GameObject[4];
		// There are four guns, numbered 0 to 3, so gun 0 has a select and an equip button but no
		// buy button or price.
		for (int i = 0; i < 4; i++) {
			int gun = i;
			shop.buttonsforguns[i] = Btn ("gun" + gun, guns, () => shop.select_gunpanel (gun)).gameObject;
			shop.equiped[i] = Obj ("equipped" + gun, guns, false);
			shop.equipped_button[i] = Btn ("equip" + gun, guns, () => shop.equip_gun (gun)).gameObject;
			// Equip buttons start hidden, so Find cannot reach them until the shop shows one.
			shop.equipped_button[i].SetActive (false);
			shop.gun_models[i] = Obj ("model" + gun, guns, false);
			shop.panelsfull[i] = Obj ("panel" + gun, guns, false);
		}
		var notEnough = Add<Text> ("not_enough_cash", null, false);
		notEnough.text = "not enough cash";
		shop.not_enoughcash = notEnough.gameObject;
		// Filled after the arrays and not_enoughcash are set. Fill skips set fields, so it keeps
		// these three- and four-long arrays instead of making ten blanks.
		Fill (shop);
		Btn ("back", null, shop.back);
		Btn ("ads", null, shop.adspanel_open);
		// The no-ads close button also brings the gun screen back, which noads_available_close hides.
		AdButtons (shop.adspanel, shop.noadsavailable, shop.ViewAd, () => {
			shop.noads_available_close ();
			guns.SetActive (true);
		});
	}

	static void LevelSelection () {
		var select = Add<Level_selection_controller> ("missions");
		// The rig carries an Animator, the focus script and ten tweens with ids 1.1 to 10.1;
		// mission 3's tween, id 3.1, moves the rig to local x 30.
		var rig = Obj ("camera_rig");
		rig.AddComponent<Animator> ();
		var focus = rig.AddComponent<level_animaton> ();
		for (int n = 1; n <= 10; n++) {
			var tween = rig.AddComponent<DOTweenAnimation> ();
			tween.id = n + ".1";
			tween.endValue = new Vector3 (n * 10, 0, 0);
		}
		select.cameraanimation = rig;
		select.missionbutton = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			int n = i + 1;
			// Listeners are added in this order. Mission 4 calls leveldisplay (3), which is
			// zero-based, then levelselectingButton (4), which is one-based, then focusIN.
			select.missionbutton[i] = Btn ("mission" + n, null, () => select.leveldisplay (n - 1), () => select.levelselectingButton (n), focus.focusIN).gameObject;
		}
		// backtoCenter runs, then focusout, undoing the focus a mission button set.
		select.animationback = Btn ("back_to_center", null, select.backtoCenter, focus.focusout).gameObject;
		Btn ("start", null, select.moveforward);
		Btn ("back", null, select.back);
		// Filled last so cameraanimation, missionbutton and animationback keep the objects made
		// above.
		Fill (select);
		Btn ("ads", null, select.adspanel_open);
		AdButtons (select.adspanel, select.noadsavailable, select.ViewAd, select.noads_available_close);
	}

	static void GameScene () {
		var game = Add<GameScene_controller> ("game");
		var player = game.sniperplayer = Obj ("player");
		// The camera sits 1.5 above the player's origin. The tween with id 1.3 ends at that same
		// local position, so playing it brings the camera back to where it was built.
		var eye = At ("camera", player, 0, 1.5f, 0);
		var camera = eye.AddComponent<Camera> ();
		// Added disabled, so no shake runs until a script enables it.
		eye.AddComponent<CameraShake> ().enabled = false;
		var back = eye.AddComponent<DOTweenAnimation> ();
		back.id = "1.3";
		back.endValue = eye.transform.localPosition;
		var gun = player.AddComponent<GunHanddle> ();
		var fps = player.AddComponent<FPSController> ();
		var zooming = player.AddComponent<GunZoming> ();
		zooming.gunZooom = player.AddComponent<Gun> ();
		zooming.fpsss = fps;
		gun.playerCamera = camera;
		gun.hitPoint = Obj ("hit_point").transform;
		gun.bullet = Bullet (gun.hitPoint, eye);

		var scope = Add<Image> ("scope", null, false).gameObject;
		// One inactive scope image is shared by the controller and both zoom fields, so showing or
		// hiding it through any of them acts on the same object.
		game.scope = zooming.scope = zooming.scopeee = scope;
		var controls = game.controls = Obj ("controls");
		Btn ("fire", controls, gun.Shoot);
		Btn ("pause", controls, game.pause);
		var slider = zooming.scroll = Add<Slider> ("zoom", controls);
		// Both listeners run on each value change, zooo before ZoomOnOff.
		slider.onValueChanged.AddListener (value => zooming.zooo ());
		slider.onValueChanged.AddListener (value => zooming.ZoomOnOff ());
		game.scrooool = slider.gameObject;
		game.zoomooos = Obj ("zoom_buttons", controls);
		game.coinsound = Add<AudioSource> ("coinsound").gameObject;
		game.sniperposition = new GameObject[10];
		game.levelofevets = new GameObject[10];
		for (int n = 1; n <= 10; n++) {
			// Sniper positions stand in a row at height 8 with x equal to n minus 5, from -4 for
			// mission 1 to 5 for mission 10.
			game.sniperposition[n - 1] = At ("sniperposition" + n, null, n - 5, 8, 0);
			game.levelofevets[n - 1] = Mission (n, game, eye.transform);
		}
		var stats = game.statspanel = Obj ("statspanel", game.gameObject, false);
		game.heads = Add<Text> ("heads", stats);
		game.enes = Add<Text> ("enes", stats);
		game.lebou = Add<Text> ("lebou", stats);
		game.totalbon = Add<Text> ("totalbon", stats);
		game.doubleyour_reward = Btn ("double_reward", stats, game.adspanel_open).gameObject;
		// These Fill calls must come before the buttons below. pausepanel, levelfailpanel,
		// adspanel and the other panels are blank GameObjects made here; before this they are
		// null, which would put the buttons at the top level and make SettingsPanel throw on a
		// null panel.
		Fill (zooming);
		Fill (game);

		Btn ("resume", game.pausepanel, game.resume);
		Btn ("settings", game.pausepanel, game.settingopen);
		Links (game.pausepanel, game.rate_us, game.More_by_us, game.privacy_policy);
		// Each of the three panels gets its own restart and main_menu buttons with the same names.
		// Find clicks whichever belongs to the active panel, or the earliest if several are
		// active.
		foreach (var panel in new[] { game.pausepanel, game.levelfailpanel, game.statspanel }) {
			Btn ("restart", panel, game.restart);
			Btn ("main_menu", panel, game.backtomain);
		}
		Btn ("next", game.statspanel, game.next);
		AdButtons (game.adspanel, game.noadsavailable, game.ViewAd, game.noads_available_close);
		SettingsPanel (game.settingpanel, game.settingback);
	}

	/// <summary>
	/// The bullet, inactive until the gun fires: it flies to the hit point, where the blood effect waits.
	/// </summary>
	static GameObject Bullet (Transform hitPoint, GameObject eye) {
		// Starts inactive at the top level; After_bullet_hit's parent is the bullet itself.
		var bullet = Obj ("bullet", null, false);
		Obj ("bullet_mesh", bullet).AddComponent<MeshRenderer> ();
		bullet.AddComponent<bulletGo> ().target = hitPoint;
		var hit = bullet.AddComponent<After_bullet_hit> ();
		hit.parent = bullet;
		hit.cameraas = eye;
		hit.dada = Obj ("dada", null, false);
		// The blood effect is a child of the hit point, so it sits wherever the hit point is, and
		// it starts inactive.
		hit.bloood_effects = Obj ("blood", hitPoint.gameObject, false);
		hit.bloood_effects.AddComponent<BulletEffect_positionSetting> ();
		Fill (hit);
		// A trigger of radius 0.1, so the physics here sends OnTriggerEnter rather than
		// OnCollisionEnter when it meets any other collider.
		var collider = bullet.AddComponent<Collider> ();
		collider.radius = 0.1f;
		collider.isTrigger = true;
		bullet.AddComponent<TrailRenderer> ();
		bullet.AddComponent<AudioSource> ();
		return bullet;
	}

	/// <summary>
	/// A mission group: its target walks to an escape point, two passers-by walk past, and each
	/// mission adds its own parts. The player looks from near the origin along z.
	/// </summary>
	static GameObject Mission (int n, GameScene_controller game, Transform eye) {
		var group = Obj ("mission" + n, null, false);
		// Mission 3 names its escape point trigger_point; in every mission it is a radius-1
		// collider at (20, 1, 40) in the group.
		var escape = Point (n == 3 ? "trigger_point" : "escape", group, 20, 1, 40, 1);
		// Mission 5's target starts straight ahead at (0, 0, 47); the others start at (-10, 0,
		// 40).
		var start = n == 5 ? new Vector3 (0, 0, 47) : new Vector3 (-10, 0, 40);
		// The target's last waypoint is the escape point one unit lower, (20, 0, 40). On arrival,
		// its body collider, 1 above its origin, sits at the point's centre. Mission 7's target
		// walks at 1, the others at 1.5.
		var target = Target (group, start, n == 7 ? 1 : 1.5f, escape);
		// Two civilians cross the view in opposite directions, at z 45 and at z 35.
		var walker1 = Walker ("walker1", group, -15, 45, 15, 45);
		Walker ("walker2", group, 15, 35, -15, 35);
		switch (n) {
		case 1:
			group.AddComponent<frdisapperaring> ().bodydisapera = target;
			// Mission 1's target carries a gun that turns toward the first walker.
			var aim = At ("gun", target, 0.3f, 1.3f, 0.3f).AddComponent<gunrotate> ();
			aim.target = walker1.transform;
			Fill (aim);
			break;
		case 3:
			game.levelexplosion3 = Obj ("explosion", group, false);
			break;
		case 5:
			// Mission 5 hides the target and drives a car from x -30 to 30 at speed 5. The
			// car_stop point at (0, 0, 50) knows both; its radius of 0.5 plus the car's 1.5 makes
			// them meet within 2 units.
			target.SetActive (false);
			var car = Character ("car", group, "car", new Vector3 (-30, 0, 50), 5, new Vector3 (30, 0, 50));
			car.AddComponent<Collider> ().radius = 1.5f;
			var stop = Point ("car_stop", group, 0, 0, 50, 0.5f).GetComponent<detectingcollisions> ();
			stop.level5enemy = target;
			stop.level5car = car;
			break;
		case 6:
			var captive = Character ("hostage", group, "Untagged", new Vector3 (-9, 0, 40), 1, new Vector3 (5, 0, 40));
			// In mission 6 both the hostage and the target stand still, and the hostage script
			// holds the target as bnda.
			captive.GetComponent<splineMove> ().enabled = false;
			target.GetComponent<splineMove> ().enabled = false;
			var holder = captive.AddComponent<hostage> ();
			holder.bnda = target;
			Fill (holder);
			break;
		case 7:
			game.level7enemy = target;
			game.level7explosion = Obj ("explosion", group, false);
			break;
		case 8:
			var witness = Walker ("witness", group, -6, 40, 10, 40);
			witness.AddComponent<Collider> ();
			// The kill point sits at the witness's end point, (10, 0, 40).
			Point ("kill_point", group, 10, 0, 40, 0.5f).GetComponent<detectingcollisions> ().level8enemy = target;
			break;
		case 9:
			var policeman = Walker ("policeman", group, 12, 42, -20, 42);
			policeman.AddComponent<Collider> ();
			// The policeman carries a visible briefcase and the target a hidden one. The meet
			// point at (6, 0.5, 41), radius 1.5, is within reach of both their paths.
			var briefcase1 = Obj ("briefcase1", policeman);
			var briefcase2 = Obj ("briefcase2", target, false);
			var meet = At ("meet", group, 6, 0.5f, 41);
			meet.AddComponent<Collider> ().radius = 1.5f;
			var handover = Fill (meet.AddComponent<enemybaheviourlevel9> ());
			handover.enemy9policeman1 = policeman;
			handover.level9enemy = target;
			handover.breifcase1 = briefcase1;
			handover.breifcase2 = briefcase2;
			break;
		case 10:
			var guard = target.AddComponent<EnemyPositioning> ();
			guard.firstshootingon = true;
			guard.Pos1 = At ("cover1", group, -10, 0, 37);
			guard.Pos2 = At ("cover2", group, -6, 0, 37);
			guard.Pos3 = At ("cover3", group, -2, 0, 37);
			// Child 1 is the body because Target adds the head first and the body second; any
			// child added to the target before them would shift this index.
			guard.hb = target.transform.GetChild (1).GetComponent<Hit_Body> ();
			guard.target = eye;
			guard.fpscamera = eye.GetComponent<Camera> ();
			guard.health = Add<Image> ("health", group);
			guard.greenarrow = Obj ("greenarrow", group);
			Fill (guard);
			break;
		}
		return group;
	}

	/// <summary>The mission's target, tagged Enemy, with a head and a body collider to shoot.</summary>
	static GameObject Target (GameObject group, Vector3 start, float speed, GameObject escape) {
		// Like every character, the target belongs to the group, and its waypoint objects sit in
		// the group too.
		var target = Character ("target", group, "Enemy", start, speed, escape.transform.position - new Vector3 (0, 1, 0));
		target.AddComponent<AudioSource> ();
		Fill (target.AddComponent<idletorun> ());
		var head = At ("head", target, 0, 1.7f, 0);
		head.tag = "Enemy";
		head.AddComponent<Collider> ().radius = 0.25f;
		head.AddComponent<Hit_Head> ().parent = target;
		var body = At ("body", target, 0, 1, 0);
		body.tag = "Enemy";
		body.AddComponent<Collider> ().radius = 0.45f;
		body.AddComponent<Hit_Body> ().parent = target;
		return target;
	}

	static GameObject Walker (string name, GameObject group, float x, float z, float toX, float toZ) {
		// Civilians walk at speed 1 from their start to a single waypoint.
		var walker = Character (name, group, "Civilian", new Vector3 (x, 0, z), 1, new Vector3 (toX, 0, toZ));
		Fill (walker.AddComponent<idletorun> ());
		return walker;
	}

	static GameObject Character (string name, GameObject group, string tag, Vector3 start, float speed, params Vector3[] path) {
		var character = At (name, group, start.x, start.y, start.z);
		character.tag = tag;
		character.AddComponent<Animator> ().runtimeAnimatorController = new RuntimeAnimatorController { name = "walk" };
		var move = character.AddComponent<splineMove> ();
		move.speed = speed;
		// Waypoints are made as their own objects under the group, not under the character, so
		// they stay put while it moves; they are named like target_waypoint0.
		move.waypoints = path.Select ((p, i) => At (name + "_waypoint" + i, group, p.x, p.y, p.z).transform).ToArray ();
		return character;
	}

	/// <summary>A spot where a walker's arrival counts: a collider with detectingcollisions.</summary>
	static GameObject Point (string name, GameObject group, float x, float y, float z, float radius) {
		var point = At (name, group, x, y, z);
		point.AddComponent<Collider> ().radius = radius;
		Fill (point.AddComponent<detectingcollisions> ());
		return point;
	}

	static void SettingsPanel (GameObject panel, Action back) {
		// The quality buttons and volume sliders are set on the script before Fill, so Fill makes
		// blanks only for its other fields; settings_back gets the scene's own back handler.
		var settings = panel.AddComponent<GraphicsSetings> ();
		settings.LButton = Btn ("low", panel, settings.LowQuality).gameObject;
		settings.MButton = Btn ("medium", panel, settings.MedQuality).gameObject;
		settings.HButton = Btn ("high", panel, settings.HighQuality).gameObject;
		settings.music = Add<Slider> ("music", panel);
		settings.music.onValueChanged.AddListener (value => settings.musicvolumechange ());
		settings.fxvolume = Add<Slider> ("effects", panel);
		settings.fxvolume.onValueChanged.AddListener (value => settings.fxvolumechange ());
		Fill (settings);
		Btn ("settings_back", panel, back);
	}

	static void AdButtons (GameObject adspanel, GameObject noadsavailable, Action<string> view, Action close) {
		// The watch button always asks for the rewardedVideo placement; both close buttons share
		// the name close and the same handler.
		Btn ("watch", adspanel, () => view ("rewardedVideo"));
		Btn ("close", adspanel, close);
		Btn ("close", noadsavailable, close);
	}

	static void Links (GameObject parent, Action rate, Action more, Action privacy) {
		Btn ("rate", parent, rate);
		Btn ("more", parent, more);
		Btn ("privacy", parent, privacy);
	}

	/// <summary>
	/// Every button gets an Image as its graphic. Its calls are added as listeners in the order
	/// given, and it is made active under parent, or at the top level when parent is null.
	/// </summary>
	static Button Btn (string name, GameObject parent, params Action[] calls) {
		var button = Add<Button> (name, parent);
		button.gameObject.AddComponent<Image> ();
		foreach (var call in calls) {
			button.onClick.AddListener (call);
		}
		return button;
	}

	static GameObject Obj (string name, GameObject parent = null, bool active = true) {
		var o = new GameObject (name);
		// parent?.transform gives null when there is no parent, which SetParent takes as the top
		// level.
		o.transform.SetParent (parent?.transform);
		o.SetActive (active);
		return o;
	}

	static GameObject At (string name, GameObject parent, float x, float y, float z) {
		var o = Obj (name, parent);
		// The position is local, relative to the parent; with no parent it is the world position.
		o.transform.localPosition = new Vector3 (x, y, z);
		return o;
	}

	static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component, new() {
		return Obj (name, parent, active).AddComponent<T> ();
	}

	/// <summary>
	/// Fills the script's unset public fields of the blank kinds with blank objects named after the
	/// field, under the script's object; GameObjects start inactive, and arrays hold ten.
	/// </summary>
	static T Fill<T> (T script) where T : Component {
		// For example, a null GameObject[] field named foes becomes ten inactive objects, foes[0]
		// to foes[9], under the script's object.
		foreach (var field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
			var type = field.FieldType.IsArray ? field.FieldType.GetElementType () : field.FieldType;
			// Set fields are left alone, so assignments a builder makes before Fill survive.
			if (field.GetValue (script) != null || !blanks.Contains (type)) {
				continue;
			}
			if (!field.FieldType.IsArray) {
				field.SetValue (script, Blank (type, field.Name, script.gameObject));
				continue;
			}
			var array = Array.CreateInstance (type, 10);
			for (int i = 0; i < 10; i++) {
				array.SetValue (Blank (type, field.Name + "[" + i + "]", script.gameObject), i);
			}
			field.SetValue (script, array);
		}
		return script;
	}

	static object Blank (Type type, string name, GameObject parent) {
		if (type == typeof (GameObject)) {
			return Obj (name, parent, false);
		}
		if (typeof (Component).IsAssignableFrom (type)) {
			// A component is added to a new active object named after the field; AddComponent is
			// called by reflection because the type is known only at run time.
			return typeof (GameObject).GetMethod ("AddComponent").MakeGenericMethod (type).Invoke (Obj (name, parent), null);
		}
		// Any other blank type must be a UnityEngine.Object with a public parameterless
		// constructor; the asset gets the field's name but no object in the scene.
		var asset = (UnityEngine.Object)Activator.CreateInstance (type);
		asset.name = name;
		return asset;
	}
}
