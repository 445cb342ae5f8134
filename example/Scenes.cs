// Does Unity's part for the scenes: builds each scene's objects in code, with the components and
// fields that its scripts look up, as the editor's scene files would. Prefabs are built outside the
// scene. Clips are empty AudioClips named after their field.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Scenes {
	internal static void Register() {
		Engine.scenes["Menuutama"] = Menuutama;
		Engine.scenes["Menuchar"] = Menuchar;
		Engine.scenes["Menusetting"] = Menusetting;
		Engine.scenes["Menucredits"] = () => script<sc_credits>(make("credits"));
		Engine.scenes["gameplay"] = gameplay;
	}

	static void Menuutama() {
		script<sc_menuutama_camera>(camera());
		script<sc_menuutama_music>(make("obj_music"));
		script<sc_menuutama>(make("menu"));
		text("txtDiamond");
		canvas("Canvas_rateus");
		script<sc_cvs_quit>(canvas("Canvas_quit"));
		foreach (var name in new[] { "judul_game", "btnSetting", "btnCredits", "btnFb", "btnTwitter", "btnPlay", "btnRate" }) make(name);
	}

	static void Menuchar() {
		script<sc_menuutama_char>(make("char_select")).prePlayer = characters();
		text("txtDiamond");
		for (int i = 1; i <= 3; i++) text("txtSkill" + i, make("box_skill" + i).transform);
		text("txtPlay");
		make("lampu").AddComponent<Light>();
		make("icoDiamond").AddComponent<Image>();
		canvas("cvs_beli");
		make("ball_temp_physic").AddComponent<MeshRenderer>();
	}

	static void Menusetting() {
		script<sc_setting>(make("setting"));
		make("btnMusic").AddComponent<Image>();
		make("btnSfx").AddComponent<Image>();
		text("txtMusic").color = new Color32(249, 189, 47, 255);
		text("txtSfx").color = new Color32(249, 189, 47, 255);
	}

	// The court: the ball starts at tempat_bola1 + (-0.8, -1, 0); a throw of power 1, straight,
	// crosses point_detector on its way down, a longer one hits the rim's box beyond it.
	static void gameplay() {
		script<sc_camera>(camera());
		script<sc_board>(make("cvs_board")).gameObject.AddComponent<Canvas>();
		script<sc_admob>(make("obj_admob"));
		script<sc_cvs_begin>(make("cvs_begin")).gameObject.AddComponent<Canvas>();
		text("txtBeginning");
		canvas("cvs_ui");
		foreach (var name in new[] { "txtScore", "txtTarget", "txtLevel", "txtTime" }) text(name);
		make("bar_isi").AddComponent<Image>();
		make("ball_temp_physic").AddComponent<MeshRenderer>();
		make("Net");
		box("tanah", new Vector3(-20, -4, 0), new Vector3(80, 2, 20));
		box("point_detector", new Vector3(-20.2f, 7, 0), new Vector3(1, 0.4f, 1)).GetComponent<BoxCollider>().isTrigger = true;
		var ring = script<sc_ring_effect>(box("ring_lingkar1", new Vector3(-23, 10, 0), new Vector3(1, 8, 2)));
		ring.preFireRing = Engine.prefab(make("fire_ring")).transform;
		ring.preExplosion = Engine.prefab(make("explosion")).transform;
		var place = script<sc_tempat_bola>(make("tempat_bola1"));
		place.preBola = ball();
		place.prePlayer = characters();
		var win = canvas("cvs_ending_win").transform;
		make("box_ending_win", win);
		foreach (var name in new[] { "txtScoreHasilWin", "txtMaxCombo", "txtDiamond" }) text(name, win);
		var lose = canvas("cvs_ending_lose").transform;
		make("box_ending_lose", lose);
		foreach (var name in new[] { "txtScoreHasil", "txtTargetScore" }) text(name, lose);
		script<sc_cvs_over>(make("cvs_over"));
	}

	static Transform ball() {
		var ball = make("bola");
		ball.AddComponent<Rigidbody>();
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<AudioSource>();
		script<sc_bola>(ball);
		make("ball", ball.transform).AddComponent<MeshRenderer>();
		make("trail", ball.transform).AddComponent<TrailRenderer>();
		return Engine.prefab(ball).transform;
	}

	static Transform[] characters() => Enumerable.Range(1, 5).Select(i => {
		var player = make("player" + i);
		player.tag = "pemain";
		player.AddComponent<Animator>().transitions["anim_shoot"] = "grab_and_shoot";
		player.AddComponent<sc_human_act>();
		return Engine.prefab(player).transform;
	}).ToArray();

	static GameObject camera() {
		var camera = make("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static GameObject make(string name, Transform parent = null) {
		var go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	static Text text(string name, Transform parent = null) => make(name, parent).AddComponent<Text>();

	static GameObject canvas(string name) {
		var go = make(name);
		go.AddComponent<Canvas>().enabled = false;
		return go;
	}

	static GameObject box(string name, Vector3 position, Vector3 size) {
		var go = make(name);
		go.transform.position = position;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	// Wires a script as the inspector would: an empty clip for each clip field, five for a clip
	// list, and an AudioSource of the object's own for each source field.
	static T script<T>(GameObject go) where T : MonoBehaviour, new() {
		var script = go.AddComponent<T>();
		foreach (var f in typeof(T).GetFields()) {
			if (f.FieldType == typeof(AudioClip)) f.SetValue(script, new AudioClip { name = f.Name });
			if (f.FieldType == typeof(AudioClip[])) f.SetValue(script, Enumerable.Range(0, 5).Select(i => new AudioClip { name = f.Name + i }).ToArray());
			if (f.FieldType == typeof(AudioSource)) f.SetValue(script, go.AddComponent<AudioSource>());
		}
		return script;
	}
}
