using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One short test a job of ../shared/JOBS.md, through the example's level and commands.</summary>
public class JobTests {
	// Screen points of the level's left and right platforms and of the sell sign.
	const string Left = "click 300 350", Right = "click 500 350", SellSign = "click 650 150";

	static Bilder Player { get { return GameObject.Find("player").GetComponent<Bilder>(); } }

	static GameObject[] Tagged(string tag) { return Engine.scene.Where(g => g.tag == tag).ToArray(); }

	static GameObject[] Towers() { return Engine.scene.Where(g => g.GetComponent<tawer_1>() || g.GetComponent<tawer_2>()).ToArray(); }

	static void Do(params string[] lines) {
		foreach (string line in lines) { Program.Run(line); }
	}

	[Fact]
	public void J05_BuildTower() {
		Level.Build(1);
		Do("press tower_2", Left);
		GameObject tower = Assert.Single(Towers());
		Assert.Equal(30, tower.GetComponent<tawer_1>().pricet);
		Assert.Equal(new Vector2(-2, 1), (Vector2)tower.transform.position);
		Assert.Equal((Vector2)tower.transform.position, (Vector2)GameObject.Find("dirt(Clone)").transform.position);
		Assert.Equal(new Vector2(2, 1), (Vector2)Assert.Single(Tagged("Platform")).transform.position);
		Assert.Equal(70, Player.coint);
		Assert.Equal(1, Player.taver_1.GetComponent<Image>().color.a);
		Do(Right);
		Assert.Single(Towers());
	}
}
