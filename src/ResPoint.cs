/*
 * Spawns enemy waves and decides when the level is won. MonsterCol counts the enemies in the
 * current wave that are still unspawned or alive. Emenem deaths and castle hits lower it. When
 * every enemy of a wave has spawned and MonsterCol reaches zero, a countdown of the initial timer
 * value starts, and then the next wave loads.
 */
using UnityEngine;

public class ResPoint : MonoBehaviour {
public GameObject[] monsters;
public GameObject[] Monsterwaves;
 
	public float timer = 10;

	public int b;
	public int MonsterCol;
	public float time;
	public UIGame UIGame;
	public int WaveIndex;
	public bool STRAT;
	public bool waveEndet;

	private float startHitpoint;
	private GameObject castle;

	void Start () {
		time = timer;
		UIGame = GameObject.Find("UI").GetComponent<UIGame>();
		Monsterwaves = GameObject.Find("waves").GetComponent<waves>().Waves;
		monsters = Monsterwaves[WaveIndex].GetComponent<Wave>().wave;
		MonsterCol =monsters.Length;
		castle = GameObject.FindWithTag("castle");
		startHitpoint = castle.GetComponent<castl>().hitpint;
		}
	
	void Update () {
		// On the last wave, once its enemies are gone, stars scale with castle health. For
		// example, 7 of 10 hitpoints gives 7*3/10 = 2.1, which truncates to 2. This check runs
		// every frame while the condition holds.
		if(Monsterwaves.Length == WaveIndex+1 && MonsterCol <= 0)
		{
			float stars = castle.GetComponent<castl>().hitpint*3/startHitpoint;
			UIGame.Complete(true, (int)stars);
		}
		else{
		// The first wave starts only when STRAT is true. Inside this class, STRAT is set only when
		// moving to a later wave.
		if(STRAT)
		{
		for (int i =0 ; i< monsters.Length ; i++)
		{	
			// Spawns are spaced four seconds apart in scaled time, and the first one is immediate.
			Invoke("Bug_0", i*4);
			STRAT = false;
		}
		}
		
		 if(waveEndet  && MonsterCol<= 0)
		{
		  	if(timer <= 0)
			{  
				WaveIndex = WaveIndex + 1;
				if(Monsterwaves.Length > WaveIndex)
				{	
					monsters = Monsterwaves[WaveIndex].GetComponent<Wave>().wave;
				}
				else{
					// If the index has passed the last wave, the level ends with three stars.
					UIGame.Complete(true, 3);
					return;
				}
				Debug.Log (WaveIndex);
				STRAT = true;
				waveEndet = false;
				b=0;
				MonsterCol =monsters.Length;
				// Restores the countdown to the value captured in Start.
				timer = time;
			}
		    timer = timer -Time.deltaTime;
		}
		
			}}
	
	/// <summary>
	/// Spawns the next enemy of the wave in order. After the last one it sets waveEndet, which lets
	/// the wave end once MonsterCol reaches zero.
	/// </summary>
	public void Bug_0(){
			Instantiate(monsters[b], transform.position, transform.rotation);
	  		b = b+1;
			if(b == monsters.Length)
			{waveEndet = true;}}


	public void Bug_1(){
		Instantiate(monsters[0], transform.position, transform.rotation);
	}
}
