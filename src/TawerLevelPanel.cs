using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrade and sell panel for the selected tower. Sell returns pricet - 4; an upgrade costs
/// pricet*2 - 10.
/// </summary>
public class TawerLevelPanel : MonoBehaviour {
	private const string AnimKey = "Open";
	private GameObject tawer;
	
	public GameObject platform;

	public Text priceSell;
	public Text levelPrice;
	public Text level;
	public Text Damage;
	public Text radius;

	private GameObject bILD;

	private GameObject range;
	void Start () {
	bILD = GameObject.Find("player");	
	}

	void Update () {
	 if(tawer){
	 	if(tawer == null)
			{return;}
			if(tawer.GetComponent<tawer_1>())
			{	
				priceSell.text = (tawer.GetComponent<tawer_1>().pricet - 4).ToString();
				// For example, pricet 30 gives an upgrade cost of 50 and a sell value of 26.
				levelPrice.text = (tawer.GetComponent<tawer_1>().pricet*2 - 10).ToString();
				level.text = "LEVEL " + tawer.GetComponent<tawer_1>().Level.ToString();
				Damage.text = "Damage: " + tawer.GetComponent<tawer_1>().Damage.ToString();
				// The range ring's scale times 10 is shown as the range. Each upgrade adds 0.1 to
				// the scale, which shows as +1.
				radius.text = "Range: " + string.Format("{0:0.##}",(tawer.GetComponent<tawer_1>().range.transform.localScale.x*10));
			}
			if(tawer.GetComponent<tawer_2>())
			{
				priceSell.text = (tawer.GetComponent<tawer_2>().pricet - 4).ToString();
				levelPrice.text = (tawer.GetComponent<tawer_2>().pricet*2 - 10).ToString();
				level.text = "LEVEL " + tawer.GetComponent<tawer_2>().Level.ToString();
				Damage.text = "Damage: " + tawer.GetComponent<tawer_2>().Damage.ToString();
				radius.text = "Range: " + (tawer.GetComponent<tawer_2>().range.transform.localScale.x*10).ToString();
			}
		}
}
	public void close(){
		TogglePanel(false, tawer);
		if(tawer.GetComponent<tawer_1>())
		{
		tawer.GetComponent<tawer_1>().range.active = false;}
		if(tawer.GetComponent<tawer_2>())
		{
		tawer.GetComponent<tawer_2>().range.active = false;}
	}


	/// <summary>
	/// Stores g as the selected tower and caches its range ring. The later calls rely on both, so
	/// this must run first.
	/// </summary>
	public void TogglePanel(bool b, GameObject g){
	tawer =g;
		if(tawer.GetComponent<tawer_1>())
		{	
			priceSell.text = (tawer.GetComponent<tawer_1>().pricet - 4).ToString();
			levelPrice.text = (tawer.GetComponent<tawer_1>().pricet*2 - 10).ToString();
			range = tawer.GetComponent<tawer_1>().range;
		}
		if(tawer.GetComponent<tawer_2>())
		{
			priceSell.text = (tawer.GetComponent<tawer_2>().pricet - 4).ToString();
			levelPrice.text = (tawer.GetComponent<tawer_2>().pricet*2 - 10).ToString();
			range = tawer.GetComponent<tawer_2>().range;

		}

		// Get reference to the Animator component
		Animator anim = GetComponent<Animator>();
		bool isOpen = anim.GetBool(AnimKey);
		// Set the requested state
		anim.SetBool(AnimKey,b);
		// Play a sound, if we have one
		if (audio != null)
		{
			audio.Play();
		}
	}

	public void sell(){
		Vector3 circlePosition = new Vector3 (tawer.transform.position.x,tawer.transform.position.y,-0.1f);
		// Destroy is deferred until the end of the frame, so tawer can still be read below.
		Destroy(tawer);
		if(tawer.GetComponent<tawer_1>())
		{	
			bILD.GetComponent<Bilder>().coint+= tawer.GetComponent<tawer_1>().pricet - 4;
		}
		if(tawer.GetComponent<tawer_2>())
		{
			bILD.GetComponent<Bilder>().coint+= tawer.GetComponent<tawer_2>().pricet - 4;
		}
		Instantiate (platform,circlePosition, tawer.transform.rotation );
		TogglePanel(false, tawer);	
	}
	
	public void level_up()
	{	
		if(tawer.GetComponent<tawer_1>() && bILD.GetComponent<Bilder>().coint >= tawer.GetComponent<tawer_1>().pricet*2-10)
		{
		tawer.GetComponent<tawer_1>().Damage += 1;
		bILD.GetComponent<Bilder>().coint-= tawer.GetComponent<tawer_1>().pricet*2 - 10;
		// Each level raises pricet by 10, which makes the next upgrade cost 20 more.
		tawer.GetComponent<tawer_1>().pricet += 10;
		// The trigger radius that detects enemies grows together with the visible ring.
		tawer.GetComponent<CircleCollider2D>().radius += 0.3f;
		range.transform.localScale+=new Vector3(0.1f, 0.1f, 0.1f);
		tawer.GetComponent<tawer_1>().Level ++;}
		if(tawer.GetComponent<tawer_2>() && bILD.GetComponent<Bilder>().coint >= tawer.GetComponent<tawer_2>().pricet*2-10)
		{
			tawer.GetComponent<tawer_2>().Damage += 0.3f;
			bILD.GetComponent<Bilder>().coint-= tawer.GetComponent<tawer_2>().pricet*2 - 10;
			tawer.GetComponent<tawer_2>().pricet += 10;
			tawer.GetComponent<CircleCollider2D>().radius += 0.3f;
			range.transform.localScale+=new Vector3(0.1f, 0.1f, 0.1f);
			tawer.GetComponent<tawer_2>().Level ++;
		}
	Debug.Log("Level_up");
	}
}
