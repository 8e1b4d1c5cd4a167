/*
 * Shows and edits the stats of the tower that TogglePanel selects, for either tawer_1 or tawer_2.
 * The sell price is pricet - 4 and the upgrade cost is pricet*2 - 10. For example, pricet 20 gives
 * a sell price of 16 and an upgrade cost of 30. Update refreshes the texts every frame while a
 * tower is selected. sell refunds coins and puts a platform where the tower stood. level_up
 * charges the player's Bilder coins and raises damage, price and range together.
 */
using UnityEngine;
using UnityEngine.UI;

public class TawerLevelPanel : MonoBehaviour {
	private const string AnimKey = "Open";
	/// <summary>
	/// The selected tower. Update, close, sell and level_up all read it.
	/// </summary>
	private GameObject tower;
	
	public GameObject platform;

	public Text priceSell;
	public Text levelPrice;
	public Text level;
	public Text Damage;
	public Text radius;

	private GameObject player;

	/// <summary>
	/// The range ring of the selected tower. level_up enlarges it together with the collider.
	/// </summary>
	private GameObject range;
	void Start () {
	player = GameObject.Find("player");	
	}

	void Update () {
	 if(tower){
	 	if(tower == null)
			{return;}
			if(tower.GetComponent<tawer_1>())
			{	
				priceSell.text = (tower.GetComponent<tawer_1>().pricet - 4).ToString();
				levelPrice.text = (tower.GetComponent<tawer_1>().pricet*2 - 10).ToString();
				level.text = "LEVEL " + tower.GetComponent<tawer_1>().Level.ToString();
				Damage.text = "Damage: " + tower.GetComponent<tawer_1>().Damage.ToString();
				// The displayed range is the ring scale times 10, so a scale of 0.3 shows "3".
				// tawer_1 rounds to two decimals.
				radius.text = "Range: " + string.Format("{0:0.##}",(tower.GetComponent<tawer_1>().range.transform.localScale.x*10));
			}
			if(tower.GetComponent<tawer_2>())
			{
				priceSell.text = (tower.GetComponent<tawer_2>().pricet - 4).ToString();
				levelPrice.text = (tower.GetComponent<tawer_2>().pricet*2 - 10).ToString();
				level.text = "LEVEL " + tower.GetComponent<tawer_2>().Level.ToString();
				Damage.text = "Damage: " + tower.GetComponent<tawer_2>().Damage.ToString();
				// For tawer_2 the value is shown without rounding.
				radius.text = "Range: " + (tower.GetComponent<tawer_2>().range.transform.localScale.x*10).ToString();
			}
		}
}
	/// <summary>
	/// Hides the panel first and then hides the range ring of the selected tower.
	/// </summary>
	public void close(){
		TogglePanel(false, tower);
		if(tower.GetComponent<tawer_1>())
		{
		tower.GetComponent<tawer_1>().range.active = false;}
		if(tower.GetComponent<tawer_2>())
		{
		tower.GetComponent<tawer_2>().range.active = false;}
	}


	/// <summary>
	/// Stores the selected tower and caches its range ring. The later calls rely on both, so
	/// this must run first.
	/// </summary>
	public void TogglePanel(bool open, GameObject selected){
	tower =selected;
		if(tower.GetComponent<tawer_1>())
		{	
			priceSell.text = (tower.GetComponent<tawer_1>().pricet - 4).ToString();
			levelPrice.text = (tower.GetComponent<tawer_1>().pricet*2 - 10).ToString();
			range = tower.GetComponent<tawer_1>().range;
		}
		if(tower.GetComponent<tawer_2>())
		{
			priceSell.text = (tower.GetComponent<tawer_2>().pricet - 4).ToString();
			levelPrice.text = (tower.GetComponent<tawer_2>().pricet*2 - 10).ToString();
			range = tower.GetComponent<tawer_2>().range;

		}

		// Get reference to the Animator component
		Animator anim = GetComponent<Animator>();
		// Set the requested state
		anim.SetBool(AnimKey,open);
		// Play a sound, if we have one
		if (audio != null)
		{
			audio.Play();
		}
	}

	public void sell(){
		// The platform goes at the tower's x and y with z fixed at -0.1, which matches
		// platform.Start.
		Vector3 platformPosition = new Vector3 (tower.transform.position.x,tower.transform.position.y,-0.1f);
		// Destroy is deferred until the end of the frame, so tower can still be read below.
		Destroy(tower);
		if(tower.GetComponent<tawer_1>())
		{	
			player.GetComponent<Bilder>().coint+= tower.GetComponent<tawer_1>().pricet - 4;
		}
		if(tower.GetComponent<tawer_2>())
		{
			player.GetComponent<Bilder>().coint+= tower.GetComponent<tawer_2>().pricet - 4;
		}
		// The replacement platform takes the tower's rotation.
		Instantiate (platform,platformPosition, tower.transform.rotation );
		TogglePanel(false, tower);	
	}
	
	public void level_up()
	{	
		// The upgrade needs coins at least equal to the cost. If a tower carries both components,
		// both branches run and charge separately.
		if(tower.GetComponent<tawer_1>() && player.GetComponent<Bilder>().coint >= tower.GetComponent<tawer_1>().pricet*2-10)
		{
		tower.GetComponent<tawer_1>().Damage += 1;
		// Coins are charged before pricet rises, so the cost uses the old price. For example,
		// pricet 20 costs 30 and becomes 30, so the next upgrade costs 50.
		player.GetComponent<Bilder>().coint-= tower.GetComponent<tawer_1>().pricet*2 - 10;
		tower.GetComponent<tawer_1>().pricet += 10;
		// The collider grows by 0.3 and the ring scale by 0.1 on every upgrade, so the displayed
		// range rises by 1.
		tower.GetComponent<CircleCollider2D>().radius += 0.3f;
		range.transform.localScale+=new Vector3(0.1f, 0.1f, 0.1f);
		tower.GetComponent<tawer_1>().Level ++;}
		if(tower.GetComponent<tawer_2>() && player.GetComponent<Bilder>().coint >= tower.GetComponent<tawer_2>().pricet*2-10)
		{
			// A tawer_2 upgrade adds 0.3 damage, where tawer_1 adds 1.
			tower.GetComponent<tawer_2>().Damage += 0.3f;
			player.GetComponent<Bilder>().coint-= tower.GetComponent<tawer_2>().pricet*2 - 10;
			tower.GetComponent<tawer_2>().pricet += 10;
			tower.GetComponent<CircleCollider2D>().radius += 0.3f;
			range.transform.localScale+=new Vector3(0.1f, 0.1f, 0.1f);
			tower.GetComponent<tawer_2>().Level ++;
		}
	Debug.Log("Level_up");
	}
}
