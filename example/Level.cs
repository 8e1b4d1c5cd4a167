// The start's level: an example that does the engine's part. It lays out one small level in code,
// from the real scripts, where the engine would load a scene. Screen points map to the world as
// the stand-in camera says: 50 pixels a unit, (400, 300) over the camera.
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Level {
	/// <summary>The path's corners; the castle stands at the last.</summary>
	public static readonly Vector2[] Path = { new Vector2(0, 0), new Vector2(0, 2), new Vector2(4, 2) };
	public static readonly Vector2 Spawn = new Vector2(-5, 0);
	public static readonly Vector2 SellSign = new Vector2(5, -3);
	/// <summary>Each level object's platforms.</summary>
	public static readonly Vector2[][] Platforms = {
		new[] { new Vector2(-2, 1), new Vector2(2, 1) },
		new[] { new Vector2(-3, -1), new Vector2(3, 3) },
	};
	/// <summary>The six towers: price, damage and the tag of their shot; the fourth has tawer_2.</summary>
	static readonly float[] Prices = { 10, 30, 40, 50, 60, 120 };
	/// <summary>
	/// Prices, Damages and AmmoTags are all read by the same index i in Tower, so each needs one
	/// entry per tower, six here. For example, index 3, the fourth tower, costs 50 and deals 15.
	/// </summary>
	static readonly float[] Damages = { 10, 8, 5, 15, 12, 4 };
	static readonly string[] AmmoTags = { "ammo", "ammo_2", "ammo_6", "ammo_3", "ammo", "ammo_4" };

	/// <summary>Empties the scene, lays the level out and plays its first frame; the level number
	/// picks the level object that Game shows.</summary>
	public static void Build(int level) {
		// Both the current and the default thread culture are set to invariant, so number text and
		// parsing use a dot whatever the machine's locale.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// Reset must come before any object is made. Each GameObject constructor adds itself to
		// Engine.all, and Reset clears that list, so anything made earlier would be lost.
		Engine.Reset();
		MApplication.CurrentLevel = level;

		// The camera sits at z -10 over the origin. So, for example, screen pixel (450, 400) maps
		// to world ((450 - 400) / 50, (400 - 300) / 50) = (1, 2).
		GameObject camera = Make("camera", null, 0, 0, -10);
		Camera c = camera.AddComponent<Camera>();
		camera.AddComponent<MapScroller>();
		camera.AddComponent<Rigidbody2D>();

		PointArray way = Make("way", null, 0, 0).AddComponent<PointArray>();
		// Each corner becomes its own root object named Point, and WayPoints keeps their
		// transforms in Path's order.
		way.WayPoints = Path.Select(p => Make("Point", null, p.x, p.y).transform).ToArray();
		// The castle stands on Path[2]. That is the last corner only while Path has three entries,
		// so a longer Path needs this index changed too.
		GameObject castle = Make("castle", null, Path[2].x, Path[2].y, 0, "castle");
		castle.AddComponent<castl>();
		// The engine sends trigger messages only when one of the two colliders is a trigger and at
		// least one has a Rigidbody2D on it or a parent. The castle has no body, so it only meets
		// objects that do, such as enemies.
		castle.AddComponent<CircleCollider2D>().isTrigger = true;

		GameObject ui = Make("UI", null, 0, 0);
		UIGame end = ui.AddComponent<UIGame>();
		// Both end screens start inactive. The stars are children of win, so they count as active
		// only while win is active too.
		end.win = Make("win", ui, 0, 0, 0, "Untagged", false);
		end.lose = Make("lose", ui, 0, 0, 0, "Untagged", false);
		end.stars = new[] { 1, 2, 3 }.Select(i => Make("star" + i, end.win, 0, 0, 0, "Untagged", false)).ToArray();

		GameObject explosion = Make("explosion", null, 0, 0);
		// A root marked prefab stays out of Engine.scene and gets no messages. Instantiate builds
		// its copies as new objects with prefab unset, so the copies join the scene.
		explosion.prefab = true;
		GameObject flame = Make("flame", null, 0, 0, 0, "flame");
		flame.prefab = true;
		flame.AddComponent<SpriteRenderer>();
		flame.AddComponent<Flame>().Damage = 0.2f;
		CircleCollider2D burn = flame.AddComponent<CircleCollider2D>();
		burn.isTrigger = true;
		burn.radius = 0.6f;
		GameObject enemy = Make("enemy", null, 0, 0, 0, "emenem");
		enemy.prefab = true;
		enemy.AddComponent<SpriteRenderer>();
		enemy.AddComponent<Rigidbody2D>();
		enemy.AddComponent<CircleCollider2D>();
		enemy.AddComponent<WayPointController>().speed = 60;
		Emenem e = enemy.AddComponent<Emenem>();
		e.coints = 5;
		// Instantiate remaps only references that point inside the copied hierarchy, so every
		// enemy copy keeps these same shared flame and explosion prefabs.
		e.flame = flame;
		e.explosion = explosion;
		// The health bar is a child 0.6 above the enemy, so it is copied with the enemy and
		// follows its position.
		GameObject bar = Make("health", enemy, 0, 0.6f);
		MSlider slider = bar.AddComponent<MSlider>();
		slider.fill = Make("fill", bar, 0, 0).AddComponent<SpriteRenderer>();
		slider.fill.sprite = Sprite.Create(new Texture2D(100, 10), new Rect(0, 0, 100, 10), new Vector2(0.5f, 0.5f));

		GameObject waves = Make("waves", null, 0, 0);
		// { 2, 1 } gives wave 1 two enemies and wave 2 one. Each Wave's array repeats the same
		// prefab reference n times.
		waves.AddComponent<waves>().Waves = new[] { 2, 1 }.Select((n, i) => {
			GameObject w = Make("wave " + (i + 1), waves, 0, 0);
			w.AddComponent<Wave>().wave = Enumerable.Repeat(enemy, n).ToArray();
			return w;
		}).ToArray();
		GameObject spawner = Make("spawner", null, Spawn.x, Spawn.y, 0, "ResPoint");
		spawner.AddComponent<ResPoint>().timer = 5;

		GameObject platform = Platform(null, 0, 0);
		platform.prefab = true;
		GameObject dirt = Make("dirt", null, 0, 0);
		dirt.prefab = true;

		// The tag level is how Program.Show finds this panel with FindWithTag.
		GameObject panel = Make("panel", null, 0, 0, 0, "level");
		panel.AddComponent<Animator>();
		TawerLevelPanel levelPanel = panel.AddComponent<TawerLevelPanel>();
		levelPanel.platform = platform;
		levelPanel.priceSell = Label("sell price", panel);
		levelPanel.levelPrice = Label("upgrade price", panel);
		levelPanel.level = Label("level", panel);
		levelPanel.Damage = Label("damage", panel);
		levelPanel.radius = Label("range", panel);
		GameObject towerPanel = Make("tower panel", null, 0, 0);
		towerPanel.AddComponent<Animator>();
		towerPanel.AddComponent<TowerPanelManager>();

		GameObject player = Make("player", null, 0, 0);
		Bilder b = player.AddComponent<Bilder>();
		b.c = c;
		b.LavleCoint = Label("coins", null);
		b.livleb = Label("lives", null);
		b.wavetxt = Label("wave", null, "Wave").gameObject;
		b.dirt = dirt;
		b.platform = platform;
		b.tower = Enumerable.Range(0, 6).Select(Tower).ToArray();
		// The buttons are named tower_1 to tower_6, so a press command with that name finds the
		// button and checks whether it is interactable.
		Button[] buttons = Enumerable.Range(1, 6).Select(i => {
			GameObject button = Make("tower_" + i, null, 0, 0);
			button.AddComponent<Image>();
			return button.AddComponent<Button>();
		}).ToArray();
		b.taver_1 = buttons[0];
		b.taver_2 = buttons[1];
		b.taver_3 = buttons[2];
		b.taver_4 = buttons[3];
		b.taver_5 = buttons[4];
		b.taver_6 = buttons[5];
		Game g = player.AddComponent<Game>();
		// One inactive level object is made per Platforms entry, each holding its platforms;
		// level1, for example, gets platforms at (-2, 1) and (2, 1).
		g.levels = Platforms.Select((spots, i) => {
			GameObject l = Make("level" + (i + 1), null, 0, 0, 0, "Untagged", false);
			foreach (Vector2 s in spots) { Platform(l, s.x, s.y); }
			return l;
		}).ToArray();
		g.help1 = Make("help1", null, 0, 0, 0, "Untagged", false);
		g.help2 = Make("help2", null, 0, 0, 0, "Untagged", false);
		g.help3 = Make("help3", null, 0, 0, 0, "Untagged", false);
		g.help4 = Make("help4", null, 0, 0, 0, "Untagged", false);
		// The sell sign's collider is no trigger and has no body, so it never gets trigger
		// messages, but Under can still find it beneath a point.
		Make("sell", null, SellSign.x, SellSign.y, 0, "sell").AddComponent<CircleCollider2D>();
		// Playing one frame runs Awake and Start on the active behaviours before the first command
		// is read.
		Engine.Play(Engine.Step);
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z = 0, string tag = "Untagged", bool active = true) {
		var g = new GameObject(name) { tag = tag, active = active };
		// parent converts to false when it is null or destroyed, and then the object becomes a
		// root. The position set next is local, so for a child x and y are offsets from its
		// parent.
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static Text Label(string name, GameObject parent, string text = "") {
		Text t = Make(name, parent, 0, 0).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static GameObject Platform(GameObject parent, float x, float y) {
		GameObject p = Make("platform", parent, x, y, 0, "Platform");
		p.AddComponent<platform>();
		p.AddComponent<CircleCollider2D>();
		return p;
	}

	/// <summary>A tower prefab: its range trigger, the ring, the turning top, the clickable child
	/// and the shot it fires.</summary>
	static GameObject Tower(int i) {
		GameObject t = Make("tower" + (i + 1), null, 0, 0);
		t.prefab = true;
		CircleCollider2D range = t.AddComponent<CircleCollider2D>();
		range.isTrigger = true;
		range.radius = 1.5f;
		GameObject ring = Make("range", t, 0, 0);
		ring.transform.localScale = new Vector3(0.15f, 0.15f, 0.15f);
		GameObject top = Make("top", t, 0, 0);
		top.AddComponent<Animator>();
		top.AddComponent<anim>();
		// The click child sits at z -0.2. Where it and the tower's own range trigger both cover a
		// point, Under, which picks the smallest z, returns the click child.
		GameObject click = Make("click", t, 0, 0, -0.2f, "TawerT");
		click.AddComponent<CircleCollider2D>().radius = 0.4f;
		click.AddComponent<trigger>().Tawer = t;
		// The shot is a separate root prefab, not a child of the tower; for i = 1, for example, it
		// is shot2, tagged ammo_2.
		GameObject shot = Make("shot" + (i + 1), null, 0, 0, 0, AmmoTags[i]);
		shot.prefab = true;
		shot.AddComponent<ammo>();
		shot.AddComponent<Rigidbody2D>();
		CircleCollider2D hit = shot.AddComponent<CircleCollider2D>();
		hit.isTrigger = true;
		hit.radius = 0.2f;
		// dynamic lets the assignments below serve either script type, binding the field names
		// only when the code runs; the cast gives the conditional one type. i == 3 is the fourth
		// tower.
		dynamic tawer = i == 3 ? (MonoBehaviour)t.AddComponent<tawer_2>() : t.AddComponent<tawer_1>();
		tawer.range = ring;
		tawer.tower_top = top;
		tawer.ammo = shot;
		tawer.pricet = Prices[i];
		tawer.Damage = Damages[i];
		return t;
	}
}
