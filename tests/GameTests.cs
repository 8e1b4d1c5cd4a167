/*
 * Drives the game end to end through its command interpreter and frame loop, with one xUnit fact
 * for each behaviour. Each fact builds a level with Level.Build, or with Program.Main for
 * start-up. It then feeds text commands such as press, click, drag, key and wait through Do, and
 * checks scene objects, component fields and UI text. Helpers find objects by name, tag or
 * component in Engine.scene, spawn enemies from the spawner's first monster prefab, and put a
 * tower's ammo straight onto an enemy.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One short test for each thing that the game does, through the example's level and commands.</summary>
public class GameTests {
	// Screen points of the level's left and right platforms and of the sell sign.
	const string Left = "click 300 350", Right = "click 500 350", SellSign = "click 650 150";

	/// <summary>
	/// Looked up on every read rather than cached, so a fact sees whichever object named player the
	/// scene holds at that moment.
	/// </summary>
	static Bilder Player { get { return GameObject.Find("player").GetComponent<Bilder>(); } }

	/// <summary>
	/// Filters the scene by exact tag match, and the array is a snapshot: objects spawned or
	/// destroyed later are not reflected in it.
	/// </summary>
	static GameObject[] Tagged(string tag) { return Engine.scene.Where(g => g.tag == tag).ToArray(); }

	/// <summary>
	/// A tower is any scene object with a tawer_1 or tawer_2 component, and the component's bool
	/// conversion tests for it. Facts that index the result assume it follows build order.
	/// </summary>
	static GameObject[] Towers() { return Engine.scene.Where(g => g.GetComponent<tawer_1>() || g.GetComponent<tawer_2>()).ToArray(); }

	static GameObject Find(string name) { return GameObject.Find(name); }

	/// <summary>
	/// Commands run in the given order, so press tower_1 followed by a click first chooses a tower
	/// and then places it.
	/// </summary>
	static void Do(params string[] lines) {
		foreach (string line in lines) { Program.Run(line); }
	}

	/// <summary>Plays frames until done, failing after the given seconds.</summary>
	static void Until(Func<bool> done, float seconds = 20) {
		// The condition is checked before each frame, so a condition that is already true plays no
		// frame. The limit counts frames times Engine.Step: if the step is 0.02, the default 20 s
		// allows frames 0 to 999, and the assertion fails at n = 1000.
		for (int n = 0; !done(); n++) {
			Assert.True(n * Engine.Step < seconds, "timed out");
			Engine.Play(Engine.Step);
		}
	}

	/// <summary>An enemy of the level's waves, put on the path's first leg.</summary>
	static Emenem Spawn(float x) {
		GameObject prefab = GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>().monsters[0];
		// Instantiate returns Object, hence the cast before fetching Emenem; every spawn sits at y
		// = 0.
		return ((GameObject)GameObject.Instantiate(prefab, new Vector3(x, 0, 0), Quaternion.identity)).GetComponent<Emenem>();
	}

	/// <summary>Puts shots of the given tower's kind on the enemy, and plays a frame.</summary>
	static void Shoot(int tower, Emenem enemy, float damage, int shots = 1) {
		// An entry without tawer_1 is taken to carry tawer_2, and the ammo prefab comes from
		// whichever one it has.
		GameObject t = Player.tower[tower];
		GameObject prefab = t.GetComponent<tawer_1>() ? t.GetComponent<tawer_1>().ammo : t.GetComponent<tawer_2>().ammo;
		// Each shot appears on the enemy's position with its Damage overridden, so it hits without
		// travelling, and several shots land in the same step.
		for (int n = 0; n < shots; n++) {
			((GameObject)GameObject.Instantiate(prefab, enemy.transform.position, Quaternion.identity)).GetComponent<ammo>().Damage = damage;
		}
		// One short wait lets the engine resolve the hits before the caller asserts.
		Do("wait 0.02");
	}

	static Button[] Buttons() {
		Bilder b = Player;
		// Index n here is tower button n + 1, which matches the order in the button assertions.
		return new[] { b.taver_1, b.taver_2, b.taver_3, b.taver_4, b.taver_5, b.taver_6 };
	}

	static TawerLevelPanel Panel { get { return GameObject.FindWithTag("level").GetComponent<TawerLevelPanel>(); } }

	/// <summary>
	/// The panel's open state is read from its Animator's Open bool.
	/// </summary>
	static bool Open(TawerLevelPanel panel) { return panel.GetComponent<Animator>().GetBool("Open"); }

	[Fact]
	public void StartLevel() {
		// Empty input gives Program.Main nothing to read. With no argument it builds level 1 with
		// the first help screen, and the argument 2 builds level 2 with level1 gone.
		Console.SetIn(new StringReader(""));
		Program.Main(new string[0]);
		Assert.NotNull(Find("level1"));
		Assert.Null(Find("level2"));
		Assert.NotNull(Find("help1"));
		Program.Main(new[] { "2" });
		Assert.NotNull(Find("level2"));
		Assert.Null(Find("level1"));
		// On level 2, pressing Help_1 leaves no help screen at all, while on level 1 it moves on
		// to help2.
		Do("press Help_1");
		Assert.True(new[] { "help1", "help2", "help3", "help4" }.All(h => Find(h) == null));
		Assert.Equal(new Vector2(-3, -1), (Vector2)Tagged("Platform")[0].transform.position);
	}

	[Fact]
	public void HelpScreens() {
		Level.Build(1);
		Do("press Help_1");
		Assert.Null(Find("help1"));
		Assert.NotNull(Find("help2"));
		Do("press Help_2");
		Assert.Null(Find("help2"));
		Assert.NotNull(Find("help3"));
		// Help 3 closes only once a tower is chosen and placed, and help4 then appears.
		Do("press tower_1", Left);
		Assert.Null(Find("help3"));
		Assert.NotNull(Find("help4"));
	}

	[Fact]
	public void ChooseTower() {
		Level.Build(1);
		Do("press tower_3");
		// Choosing tower 3 dims every other button to alpha 0.5 and sets the pending price to 40.
		Assert.Equal(new[] { 0.5f, 0.5f, 1, 0.5f, 0.5f, 0.5f }, Buttons().Select(b => b.GetComponent<Image>().color.a));
		Assert.Equal(40, Player.price);
	}

	[Fact]
	public void CoinsLivesAndAffordableButtons() {
		Level.Build(1);
		Assert.Equal("100", Player.LavleCoint.text);
		Assert.Equal("10", Player.livleb.text);
		Assert.Equal(new[] { true, true, true, true, true, false }, Buttons().Select(b => b.interactable));
		// A direct coin change shows on the next frame. At 59 the fifth button turns off as well.
		Player.coint = 59;
		Do("wait 0.02");
		Assert.Equal("59", Player.LavleCoint.text);
		Assert.Equal(new[] { true, true, true, true, false, false }, Buttons().Select(b => b.interactable));
	}

	[Fact]
	public void BuildTower() {
		Level.Build(1);
		// tower_2 builds a tawer_1 with pricet 30 at (-2, 1). The platform goes, a dirt clone
		// marks the spot, coins drop from 100 to 70 and the button alpha returns to 1.
		Do("press tower_2", Left);
		GameObject tower = Assert.Single(Towers());
		Assert.Equal(30, tower.GetComponent<tawer_1>().pricet);
		Assert.Equal(new Vector2(-2, 1), (Vector2)tower.transform.position);
		Assert.Equal((Vector2)tower.transform.position, (Vector2)GameObject.Find("dirt(Clone)").transform.position);
		Assert.Equal(new Vector2(2, 1), (Vector2)Assert.Single(Tagged("Platform")).transform.position);
		Assert.Equal(70, Player.coint);
		Assert.Equal(1, Player.taver_1.GetComponent<Image>().color.a);
		// The choice is used up, so the right platform gets nothing.
		Do(Right);
		Assert.Single(Towers());
	}

	[Fact]
	public void BuildRules() {
		Level.Build(1);
		Do(Left);
		Assert.Empty(Towers());
		// A click away from any platform cancels the choice and restores every button.
		Do("press tower_1", "click 600 400");
		Assert.All(Buttons(), b => Assert.Equal(1, b.GetComponent<Image>().color.a));
		Do(Left);
		Assert.Single(Towers());
		Do("press tower_1", Left);
		Assert.Single(Towers());
		// With 5 coins the tower cannot be paid for, so nothing is built and nothing is taken.
		Player.coint = 5;
		Do(Right);
		Assert.Single(Towers());
		Assert.Equal(5, Player.coint);
	}

	[Fact]
	public void SelectTower() {
		Level.Build(1);
		Do("press tower_1", Left, "press tower_2", Right, Left);
		GameObject[] t = Towers();
		TawerLevelPanel panel = Panel;
		Assert.True(t[0].GetComponent<tawer_1>().range.active);
		Assert.True(Open(panel));
		// The left tower, a tower_1, shows sell 6 and upgrade 10. The right one, a tower_2, shows
		// sell 26. In each case in these facts the sell figure is pricet minus 4: 10 to 6, 30 to
		// 26, 20 to 16.
		Assert.Equal(new[] { "6", "10", "LEVEL 1", "Damage: 10", "Range: 1.5" },
			new[] { panel.priceSell, panel.levelPrice, panel.level, panel.Damage, panel.radius }.Select(x => x.text));
		Do(Right);
		Assert.False(t[0].GetComponent<tawer_1>().range.active);
		Assert.True(t[1].GetComponent<tawer_1>().range.active);
		Assert.Equal("26", panel.priceSell.text);
	}

	[Fact]
	public void UpgradeTower() {
		Level.Build(1);
		Do("press tower_1", Left, Left, "press level_up");
		tawer_1 t = Towers()[0].GetComponent<tawer_1>();
		// From 90 coins the upgrade costs 10. Damage goes from 10 to 11, pricet from 10 to 20, and
		// coins drop to 80.
		Assert.Equal(new float[] { 11, 20, 2, 80 }, new[] { t.Damage, t.pricet, t.Level, Player.coint });
		Assert.Equal(1.8f, t.GetComponent<CircleCollider2D>().radius, 4);
		Assert.Equal(0.25f, t.range.transform.localScale.x, 4);
		Assert.Equal(new[] { "16", "30", "LEVEL 2", "Damage: 11", "Range: 2.5" },
			new[] { Panel.priceSell, Panel.levelPrice, Panel.level, Panel.Damage, Panel.radius }.Select(x => x.text));
		// With 29 coins the 30-coin upgrade is refused and nothing changes.
		Player.coint = 29;
		Do("press level_up");
		Assert.Equal(new float[] { 11, 20, 2, 29 }, new[] { t.Damage, t.pricet, t.Level, Player.coint });
		Player.coint = 200;
		// The wait applies the new coin count. Building and upgrading tower_4 then spends 140,
		// leaving 60 of 200.
		Do("wait 0.02", "press tower_4", Right, Right, "press level_up");
		tawer_2 t2 = Towers()[1].GetComponent<tawer_2>();
		Assert.Equal(15.3f, t2.Damage, 4);
		Assert.Equal(new float[] { 60, 2 }, new[] { Player.coint, t2.Level });
	}

	[Fact]
	public void SellFromPanel() {
		Level.Build(1);
		// 100 - 10 for the tower + 6 for the sale = 96.
		Do("press tower_1", Left, Left, "press sell");
		Assert.Empty(Towers());
		Assert.Equal(96, Player.coint);
		Assert.Contains(new Vector2(-2, 1), Tagged("Platform").Select(p => (Vector2)p.transform.position));
		Assert.False(Open(Panel));
	}

	[Fact]
	public void SellWithSign() {
		Level.Build(1);
		// Same end state through the sign: 100 - 30 + 26 = 96.
		Do("press tower_2", Left, Left, SellSign);
		Assert.Empty(Towers());
		Assert.Equal(96, Player.coint);
		Assert.Contains(new Vector2(-2, 1), Tagged("Platform").Select(p => (Vector2)p.transform.position));
		Assert.False(Open(Panel));
	}

	[Fact]
	public void ClosePanel() {
		Level.Build(1);
		Do("press tower_1", Left, Left, "press close");
		Assert.False(Open(Panel));
		// Close also hides the selected tower's range.
		Assert.False(Towers()[0].GetComponent<tawer_1>().range.active);
	}

	[Fact]
	public void WavesAndStars() {
		Level.Build(1);
		ResPoint spawner = GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>();
		Do("press nextWave");
		Assert.Null(Find("wave"));
		Assert.Equal(new Vector2(-5, 0), (Vector2)Assert.Single(Tagged("emenem")).transform.position, new Near(0.1f));
		// A second enemy follows about 4 s after the first. Eleven seconds later both are gone and
		// WaveIndex is still 0, and about 5.5 s after that it becomes 1 with one new enemy.
		Do("wait 4.1");
		Assert.Equal(2, Tagged("emenem").Length);
		Do("wait 11");
		Assert.Empty(Tagged("emenem"));
		Assert.Equal(0, spawner.WaveIndex);
		Do("wait 5.5");
		Assert.Equal(1, spawner.WaveIndex);
		Assert.Single(Tagged("emenem"));
		Do("wait 11");
		// Lives fall from 10 to 7, and the win screen shows two of three stars.
		Assert.Equal("7", Player.livleb.text);
		Assert.Equal(new[] { true, true, true, false }, new[] { "win", "star1", "star2", "star3" }.Select(n => Find(n) != null));
	}

	[Fact]
	public void EnemiesWalkThePath() {
		Level.Build(1);
		Do("press nextWave", "wait 1");
		Emenem e = Assert.Single(Tagged("emenem")).GetComponent<Emenem>();
		// After 1 s the enemy has moved from x -5 to x -4 and faces 0 degrees.
		Assert.Equal(new Vector2(-4, 0), (Vector2)e.transform.position, new Near(0.1f));
		Assert.Equal(0, e.transform.rotation.angle % 360, 1);
		Do("wait 5.5");
		// Near (0, 1.6) it has turned to about 90 degrees, so it is heading up.
		Assert.Equal(new Vector2(0, 1.6f), (Vector2)e.transform.position, new Near(0.2f));
		Assert.InRange(e.transform.rotation.angle, 80, 100);
		e.hitpoint = 14;
		Do("wait 0.02");
		MSlider bar = e.GetComponentInChildren<MSlider>();
		// 14 hit points give 0.4, as 14 / 35, and the fill width of 40 is in the same proportion.
		Assert.Equal(0.4f, bar.value, 4);
		Assert.Equal(40, bar.fill.sprite.rect.width, 3);
		// With no castle at the path's end, the enemy stays at the last waypoint.
		GameObject.FindWithTag("castle").active = false;
		Do("wait 4");
		// Holding at index Path.Length - 1 while standing at Path[2] means the path here has three
		// points.
		Assert.Equal(Level.Path.Length - 1, e.GetComponent<WayPointController>().i);
		Assert.Equal(Level.Path[2], (Vector2)e.transform.position, new Near(0.2f));
	}

	[Fact]
	public void TowersShoot() {
		Level.Build(1);
		Do("press tower_1", Left, "press nextWave");
		tawer_1 tower = Towers()[0].GetComponent<tawer_1>();
		Animator top = tower.tower_top.GetComponent<Animator>();
		Until(() => Find("shot1(Clone)"));
		GameObject shot = Find("shot1(Clone)");
		Emenem enemy = Tagged("emenem")[0].GetComponent<Emenem>();
		Assert.Equal(10, shot.GetComponent<ammo>().Damage);
		Assert.True(top.GetBool("piu"));
		Vector2 toEnemy = enemy.transform.position - tower.transform.position;
		// The shot's velocity must be within about 26 degrees of the enemy's direction, since cos
		// 26° ≈ 0.9.
		Assert.True(Vector2Dot(shot.rigidbody2D.velocity, toEnemy) > 0.9f * toEnemy.magnitude * shot.rigidbody2D.velocity.magnitude);
		// The top lies along the line to the enemy.
		float line = Mathf.Atan2(toEnemy.y, toEnemy.x) * 180 / Mathf.PI;
		// Adding 720 keeps the value positive before the modulo. Modulo 180 accepts the top facing
		// either way along the line, so an offset near 0 or near 180 passes.
		float off = (tower.tower_top.transform.rotation.angle - line + 720) % 180;
		Assert.True(off < 3 || off > 177);
		// The top's animAnd and the tower's AnimAnd each clear piu.
		tower.tower_top.GetComponent<anim>().animAnd();
		Assert.False(top.GetBool("piu"));
		top.SetBool("piu", true);
		tower.AnimAnd();
		Assert.False(top.GetBool("piu"));
		Until(() => enemy.hitpoint < 35, 1);
	}

	static float Vector2Dot(Vector2 a, Vector2 b) { return a.x * b.x + a.y * b.y; }

	static object Target(tawer_1 tower) {
		// Reads tawer_1's non-public instance field target through reflection.
		return typeof(tawer_1).GetField("target", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tower);
	}

	[Fact]
	public void TargetLock() {
		Level.Build(1);
		Do("press tower_1", Left);
		tawer_1 tower = Towers()[0].GetComponent<tawer_1>();
		// With zero damage nothing dies, so only targeting is observed. The tower keeps a after b
		// arrives at -3.2, and turns to b only later, within 3 s.
		tower.Damage = 0;
		GameObject a = Spawn(-2).gameObject;
		Do("wait 0.1");
		GameObject b = Spawn(-3.2f).gameObject;
		Do("wait 0.1");
		Assert.Same(a, Target(tower));
		Until(() => Target(tower) == (object)b, 3);
		tower.Damage = 100;
		Until(() => !b, 2);
		// After b dies, a newly spawned c becomes the target within a second.
		GameObject c = Spawn(-2.5f).gameObject;
		Until(() => Target(tower) == (object)c, 1);
	}

	[Fact]
	public void HitsAndKills() {
		Level.Build(1);
		Do("press tower_1", Left, "press nextWave");
		Until(() => Player.coint > 90);
		// 100 - 10 for the tower + 5 for the kill = 95.
		Assert.Equal(95, Player.coint);
		Assert.NotNull(Find("explosion(Clone)"));
		Assert.Equal(1, GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>().MonsterCol);
	}

	[Fact]
	public void HitRules() {
		Level.Build(1);
		Emenem e = Spawn(-9);
		Do("wait 0.1");
		Shoot(0, e, 10);
		Shoot(1, e, 5);
		Shoot(3, e, 2);
		// Three hits totalling 17 leave 18, and no shot object is left afterwards.
		Assert.Equal(18, e.hitpoint);
		Assert.Empty(Tagged("ammo").Concat(Tagged("ammo_2")).Concat(Tagged("ammo_3")));
		// Index 5 slows the enemy: down is set and it turns bluish. The slow ends between 2.9 s
		// and 3.1 s later, and the colour returns to white.
		Shoot(5, e, 1);
		Assert.True(e.GetComponent<WayPointController>().down);
		Assert.Equal(new Color(0.5f, 0.5f, 1, 0.9f), e.GetComponent<SpriteRenderer>().color);
		Do("wait 2.9");
		Assert.True(e.GetComponent<WayPointController>().down);
		Do("wait 0.2");
		Assert.False(e.GetComponent<WayPointController>().down);
		Assert.Equal(new Color(1, 1, 1), e.GetComponent<SpriteRenderer>().color);
		e.hitpoint = 1;
		// Index 2 with zero damage still kills an enemy at 1 hit point. It leaves a flame rather
		// than an explosion, pays 5 for 105 coins, and the flame is gone 3 s later.
		Shoot(2, e, 0);
		Assert.NotNull(Find("flame(Clone)"));
		Until(() => !e, 0.2f);
		Assert.Equal(105, Player.coint);
		Assert.Null(Find("explosion(Clone)"));
		Do("wait 3");
		Assert.Null(Find("flame(Clone)"));
		Emenem e2 = Spawn(-9);
		Do("wait 0.1");
		e2.hitpoint = 10;
		Shoot(0, e2, 10);
		// A lethal index-0 shot destroys the enemy within the one frame Shoot plays, raising coins
		// to 110.
		Assert.False(e2);
		Assert.NotNull(Find("explosion(Clone)"));
		// Two shots that reach a dying enemy in the same step kill it once.
		ResPoint spawner = GameObject.FindWithTag("ResPoint").GetComponent<ResPoint>();
		int left = spawner.MonsterCol;
		Emenem e3 = Spawn(-9);
		Do("wait 0.1");
		e3.hitpoint = 10;
		// Coins rise by 5 to 115, not 120.
		Shoot(0, e3, 10, 2);
		Assert.Equal(new float[] { 115, left - 1 }, new[] { Player.coint, spawner.MonsterCol });
	}

	[Fact]
	public void CastleLost() {
		Level.Build(1);
		// With the castle at 1 hit point, the lose screen shows, one life is lost and the enemy
		// left on the map stops moving.
		GameObject.FindWithTag("castle").GetComponent<castl>().hitpint = 1;
		Do("press nextWave", "wait 11");
		Assert.NotNull(Find("lose"));
		Assert.Null(Find("win"));
		Assert.Equal("9", Player.livleb.text);
		GameObject left = Assert.Single(Tagged("emenem"));
		Vector3 at = left.transform.position;
		Do("wait 2");
		Assert.Equal(at, left.transform.position);
	}

	[Fact]
	public void EndScreen() {
		Level.Build(1);
		UIGame ui = Find("UI").GetComponent<UIGame>();
		ui.Complete(true, 1);
		// The later loss with three stars is ignored, so the first result stands.
		ui.Complete(false, 3);
		Assert.Equal(new[] { true, true, false, false, false }, new[] { "win", "star1", "star2", "star3", "lose" }.Select(n => Find(n) != null));
		Do("press nextWave", "wait 2");
		// After the end a wave still spawns, but its enemy stays at (-5, 0).
		Assert.Equal(new Vector2(-5, 0), (Vector2)Assert.Single(Tagged("emenem")).transform.position);
	}

	[Fact]
	public void GameSpeed() {
		Level.Build(1);
		MapScroller scroller = Player.c.GetComponent<MapScroller>();
		Do("press SpeedUp");
		// SpeedUp sets the time scale to 3 and divides the scroller speed by 3, from 2 to 2/3. At
		// that scale one second moves the enemy from -5 to -2.
		Assert.Equal(3, Time.timeScale);
		Assert.Equal(2 / 3f, scroller.speed, 4);
		Do("press nextWave", "wait 1");
		Assert.Equal(-2, Tagged("emenem")[0].transform.position.x, 1);
		// A second press restores a time scale of 1 and a scroller speed of 2.
		Do("press SpeedUp");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(2, scroller.speed, 4);
	}

	[Fact]
	public void ScrollTheMap() {
		Level.Build(1);
		Transform camera = Player.c.transform;
		Do("drag 500 300 400 300");
		// The drag leaves the camera at x 4 with no velocity.
		Assert.Equal(new Vector2(4, 0), (Vector2)camera.position, new Near(0.01f));
		Assert.Equal(0, camera.rigidbody2D.velocity.magnitude);
		Do("press tower_1", Left);
		// The Left click maps through the moved camera: -2 + 4 gives (2, 1).
		Assert.Equal(new Vector2(2, 1), (Vector2)Towers()[0].transform.position);
		Do("key up 1");
		// Holding up for 1 s lifts the camera by about 0.98, and holding left gives a velocity of
		// (-10, 0).
		Assert.Equal(0.98f, camera.position.y, 2);
		Do("key left 0.5");
		Assert.Equal(new Vector2(-10, 0), camera.rigidbody2D.velocity);
	}

	[Fact]
	public void PanelToggleAndSellLog() {
		Level.Build(1);
		Animator panel = Find("tower panel").GetComponent<Animator>();
		Do("press TogglePanel");
		Assert.True(panel.GetBool("Open"));
		Do("press TogglePanel");
		Assert.False(panel.GetBool("Open"));
		// Output is redirected to capture what pressing popa prints, and finally restores it even
		// if the press throws.
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try {
			Do("press popa");
		} finally {
			Console.SetOut(console);
		}
		Assert.Contains("че кого", log.ToString());
	}

	/// <summary>Compares 2D points to within a distance.</summary>
	class Near : System.Collections.Generic.IEqualityComparer<Vector2> {
		readonly float d;
		public Near(float d) { this.d = d; }
		/// <summary>
		/// Points are equal when their distance is at most d, so the bound itself counts.
		/// </summary>
		public bool Equals(Vector2 a, Vector2 b) { return (a - b).magnitude <= d; }
		/// <summary>
		/// A constant hash keeps nearby points out of different buckets and leaves the decision to
		/// Equals.
		/// </summary>
		public int GetHashCode(Vector2 v) { return 0; }
	}
}
