/*
 * Activates the level chosen in MApplication.CurrentLevel, runs a one-way chain of four help
 * panels on level 1, and toggles triple game speed. For example, level 1 activates levels[0].
 */
using UnityEngine;

public class Game : MonoBehaviour {
	public GameObject[] levels;
	public GameObject help1;
	public GameObject help2;
	public GameObject help3;
	public GameObject help4;
	public bool h1;
	public bool h2;
	public bool h3;
	public bool h4;

	private int speedMode;

	void Awake () {
		levels[MApplication.CurrentLevel-1].active = true;
	}

	// Use this for initialization
	void Start () {
	levels[MApplication.CurrentLevel-1].active = true;
		// Only level 1 arms the help chain. On other levels the flags stay false, so the Help_
		// methods do nothing.
		if(MApplication.CurrentLevel == 1)
		{
			help1.active = true;
			h1 = true;
			h2 = true;
			h3 = true;
			h4 = true;
		}else
		{	
			h1 = false;
			h2 = false;
			h3 = false;
			h4 = false;
		}
	}

	public void Help_1(){
		// Each step fires once. Its flag is cleared afterwards, so a repeated call leaves the
		// panels as they are.
		if(h2)
		{
			help1.active = false;
			help2.active = true;
		}h2 = false;
	}

	public void Help_2(){
		if(h3)
		{
			help2.active = false;
			help3.active = true;
		}
		h3 = false;
	}
	public void Help_3(){
		if(h4)
		{
			help3.active = false;
			help4.active = true;
		}h4 = false;
	}

	/// <summary>
	/// At 3x timeScale, physics velocities are applied three times as fast. Dividing the scroller
	/// speed by 3 keeps the map's drag speed the same in real time, and multiplying by 3 restores
	/// it.
	/// </summary>
	public void SpeedUp(){
		if(speedMode == 0)
		{
			Time.timeScale = 3;
			GetComponent<Bilder>().c.GetComponent<MapScroller>().speed = GetComponent<Bilder>().c.GetComponent<MapScroller>().speed/3;
			speedMode =1;
		}else{
			Time.timeScale = 1;
			speedMode = 0;
			GetComponent<Bilder>().c.GetComponent<MapScroller>().speed = GetComponent<Bilder>().c.GetComponent<MapScroller>().speed*3;
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
