using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Build controls. Coins and castle health are copied once in Start, and building and selling
/// change only this copy.
/// </summary>
public class Bilder : MonoBehaviour {
	public Ray m;
	public RaycastHit hit;
	public Camera c;
	public Text LavleCoint; // монетки
	public Text livleb; // жезнь
	int  towerIndex= 1; // Тавер
	public float pricet1 = 10f;
	public float pricet2 = 100f;
	public float pricet3 = 80f;
	public float pricet4 = 100f;
	public GameObject[] tower; // Массив тавров
	GameObject livob;
	GameObject levelPanel; // панель уровня башни (прокачка)
	public GameObject sell;
	public GameObject sellClone;
	public GameObject dirt; // грязь после постройки башни
	public GameObject platform; // платформа
	public GameObject wavetxt;
	public GameObject TwerSell; // проданная Башня
	public GameObject SellBut; // Кнопка продать
	public Button taver_1; // Кнопка обычная башня
	public Button taver_2; // Кнопка снайпер башня
	public Button taver_3; // Кнопка Замедлитель башня
	public Button taver_4; // Кнопка Мортира башня
	public Button taver_5; // Кнопка банан башня
	public Button taver_6; // Кнопка Ледяные сопли башня
	private bool towerChosen = false; // можно постравить башню
	private float dimAlpha = 0.5f; // прозрачность доступной башни 
	private bool sellB = false; // для продажи
	public float coint;
	public float price;
	public float pricet5; // цена банана
	public float pricet6; // цена башни - ледяной сопли
	public float liv;
	private int presses = 0; // для подсчёта нажатий на кнопки покупки башени
	
	
	
	// Use this for initialization
	void Start () {
		coint = GameObject.Find("way").GetComponent<PointArray>().coint;
		liv = GameObject.FindWithTag ("castle").GetComponent<castl> ().hitpint;
		levelPanel=GameObject.FindWithTag ("level");
		// The tower array must follow the button order, because each button uses a fixed index
		// into it.
		pricet1 = tower [0].GetComponent<tawer_1> ().pricet;
		pricet2 = tower [1].GetComponent<tawer_1> ().pricet;
		pricet3 = tower [2].GetComponent<tawer_1> ().pricet;
		// The fourth tower carries tawer_2 and the rest carry tawer_1, so selecting and selling
		// check both.
		pricet4 = tower [3].GetComponent<tawer_2> ().pricet;
		pricet5 = tower [4].GetComponent<tawer_1> ().pricet;
		pricet6 = tower [5].GetComponent<tawer_1> ().pricet;
	}
	
	
	public void nextWave() 
	{
		// Sets the label from the current WaveIndex, then hides it.
		wavetxt.GetComponent<Text> ().text = "Wave " + GameObject.FindWithTag ("ResPoint").GetComponent<ResPoint> ().WaveIndex;
		GameObject.FindWithTag ("ResPoint").GetComponent<ResPoint> ().STRAT = true;
		wavetxt.active=false;
	}
	
	/// <summary>
	/// Each tower_N picks one prefab index and price, makes its button opaque and dims the others
	/// to dimAlpha. towerChosen lets the next platform click build, and presses counts the
	/// button presses.
	/// </summary>
	public void tower_1() // покупка обычной башни
	{
		towerChosen = true;towerIndex =0;
		taver_2.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_3.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_1.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		taver_4.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_5.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_6.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		price = pricet1; presses++; 
		
        
	}
	public void tower_2() // покупка башни Пукалвка
	{
		towerChosen = true; 
		towerIndex = 1;  
		taver_1.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_3.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_2.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		taver_4.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_5.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_6.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		price = pricet2; presses++; 
		
        
	}
	public void tower_3() // покупка башни Молотый перец
	{
		towerChosen = true; 
		towerIndex = 2;presses++; 
		taver_1.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_2.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_3.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		taver_4.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_5.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_6.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		price = pricet3;
       
	}
	public void tower_4() // покупка башни Мартира
	{
		towerChosen = true; 
		towerIndex = 3; presses++; 
		taver_1.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_2.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_3.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_4.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		taver_5.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_6.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
        price = pricet4;
        
	}
	
	public void tower_5() // покупка башни банан
	{
		towerChosen = true; 
		towerIndex = 4; presses++; 
		taver_1.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_2.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_3.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_4.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_5.GetComponent<Image>().color = new Color(1, 1, 1, 1);
		taver_6.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
        price = pricet5;
        
	}
	public void tower_6() // покупка башни Ледяные сопли
	{
		towerChosen = true; 
		towerIndex = 5; presses++; 
		taver_1.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_2.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_3.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_4.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_5.GetComponent<Image>().color = new Color(1, 1, 1, dimAlpha);
		taver_6.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        price = pricet6;
        
	}
	void restoreButtons()// Панель открыта когда жмакнуто 2 раза
	{ 
		
		// After two or more presses, all buttons return to full opacity and the count restarts.
		if (presses > 1) 
		{
			taver_1.GetComponent<Image>().color = new Color(1, 1, 1, 1);
			taver_2.GetComponent<Image>().color = new Color(1, 1, 1, 1);
			taver_3.GetComponent<Image>().color = new Color(1, 1, 1, 1);
			taver_4.GetComponent<Image>().color = new Color(1, 1, 1, 1);
			taver_5.GetComponent<Image>().color = new Color(1, 1, 1, 1);
			taver_6.GetComponent<Image>().color = new Color(1, 1, 1, 1);
			presses = 0;
		}
		
	}
	
	

	
	public void popa() // продать башню
	{
	Debug.Log("че кого");
	
	}
	
	// Update is called once per frame
	void Update () {

		// Affordability is rechecked every frame, so a build or sale changes the buttons on the
		// next frame.
		if (coint < pricet1) 
		 {
		taver_1.GetComponent<Button> ().interactable = false;
		 }
		 else {
		taver_1.GetComponent<Button>().interactable = true;
		 }

		if (coint < pricet2) 
		 {
		taver_2 .GetComponent<Button> ().interactable = false;
		 }
		 else {
		taver_2 .GetComponent<Button> ().interactable = true;
		 }

		if (coint < pricet3) 
		 {
		taver_3.GetComponent<Button> ().interactable = false;
		 }
		 else {
		taver_3 .GetComponent<Button> ().interactable = true;
		 }

		if (coint < pricet4) 
		 {
		taver_4.GetComponent<Button> ().interactable = false;
		 }
		 else {
		taver_4 .GetComponent<Button> ().interactable = true;
		 }

		if (coint < pricet5) 
		 {
		taver_5.GetComponent<Button> ().interactable = false;
		 }
		 else {
		taver_5 .GetComponent<Button> ().interactable = true;
		 }

		if (coint < pricet6) 
		 {
		taver_6.GetComponent<Button> ().interactable = false;
		 }
		 else {
		taver_6 .GetComponent<Button> ().interactable = true;
		 }

		 LavleCoint.text = coint.ToString (); // Количество денег
		 livleb.text = liv.ToString (); // Кол-во жизни

		if (Input.GetMouseButtonDown(0)) 
		{
			Ray ray = c.ScreenPointToRay(Input.mousePosition); // мышь (для андройд комментировать)
			// A RaycastHit2D converts to true only when something was hit.
			if(Physics2D.Raycast (ray.origin,ray.direction))
			{//луч пущенный камерой
			RaycastHit2D hit=Physics2D.Raycast (ray.origin,ray.direction);
			//приблизительные координаты области столкновения первого луча
				Vector3 newOriginPos=new Vector3(hit.collider.transform.position.x, hit.collider.transform.position.y ,0.1f);
				Vector3 oldOriginPos=hit.collider.transform.position;
				//пускаем из этих приближенне координат луч на платформу, зная пересечение
				//с 1 объекта, мы знаем второй объект
				Ray rayForPlatform=new Ray(newOriginPos , newOriginPos-oldOriginPos);
				// The second ray starts at the hit object's position with z 0.1, and its result
				// below is only logged.
				Debug.DrawRay (ray.origin,ray.direction,Color.blue , 100);//отрисовка 1
				Debug.DrawRay (rayForPlatform.origin, rayForPlatform.direction,Color.yellow , 100);//отрисовка второго
				//Дальше без маски второй луч нам выдает сразу 2 объекта здоровья нам(платформу и врага)
				if(Physics2D.Raycast (rayForPlatform.origin,rayForPlatform.direction)) {//второй луч белдинг 2д
				       RaycastHit2D platformHit = Physics2D.Raycast(rayForPlatform.origin,rayForPlatform.direction,10,11);
					if(platformHit.collider){
						Debug.Log("hit1: "+platformHit.collider.name);
						Debug.Log("hit2: "+hit.collider.name);
					}
				}

				if (hit.collider.gameObject.tag != null) 
				{


				// Building needs a Platform hit, enough coins and a selected tower. The price is
				// the one stored when the button was pressed.
				if (hit.collider.gameObject.tag.Equals ("Platform") && price <= coint && towerChosen) {
						gameObject.GetComponent<Game>().Help_3();
					Vector3 buildPosition = new Vector3 (hit.collider.gameObject.transform.position.x, hit.collider.gameObject.transform.position.y, 0);
					// The tower and the dirt go at the platform's x and y with z 0.
					Instantiate (tower [towerIndex], buildPosition, hit.collider.gameObject.transform.rotation); // Тавер

					Instantiate (dirt, buildPosition, hit.collider.gameObject.transform.rotation); // грязь на платформе
					// Removing the platform stops a second tower on the same spot.
					Destroy (hit.collider.gameObject); // удаление платформы
					// дальше обнуление всех картинок кнопок башен, обнуления количества кликов 2 раза, или 1 на кнопку
					taver_1.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_2.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_3.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_4.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_5.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_6.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					presses = 0;
						Debug.Log(gameObject.name);
					towerChosen = false; // запрещаем постройку тавера
					// Coins drop only after a build, and with towerChosen false the next build needs a
					// new selection.
					coint -= price; // цена тавера

				} else {
					// A click that builds nothing restores the buttons but keeps the selection, so
					// a later platform click still builds the chosen tower.
					taver_1.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_2.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_3.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_4.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_5.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
					taver_6.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
				}

							// level
				if (hit.collider.gameObject.tag.Equals ("TawerT")) {

							// Hides the previous tower's range before showing the new one. A
							// destroyed tower compares equal to null here.
							if((TwerSell != hit.collider.gameObject) && (TwerSell != null))
							{
							if(TwerSell.GetComponent<tawer_1>())
							{
									TwerSell.GetComponent<tawer_1>().range.active=false;
							}
							if(TwerSell.GetComponent<tawer_2>())
							{
								TwerSell.GetComponent<tawer_2>().range.active=false;
							}
							}

							// The clicked collider belongs to a trigger object, and its Tawer
							// field holds the tower itself.
							TwerSell = hit.collider.gameObject.GetComponent<trigger>().Tawer;
							if(TwerSell.GetComponent<tawer_1>())
							{
								TwerSell.GetComponent<tawer_1>().range.active=true;
							}
							if(TwerSell.GetComponent<tawer_2>())
							{
								TwerSell.GetComponent<tawer_2>().range.active=true;
							}
						levelPanel.GetComponent<TawerLevelPanel> ().TogglePanel (true, TwerSell);
				
				}

				if (hit.collider.gameObject.tag.Equals ("sell")) {// можно продать тавер
							// Sells the tower last chosen through a TawerT click.
							if(TwerSell.GetComponent<tawer_1>())
							{
								// The refund is the component's price minus 4, so a tower priced
								// 10 returns 6.
								coint += TwerSell.GetComponent<tawer_1>().pricet - 4f;
							}
							if(TwerSell.GetComponent<tawer_2>())
							{
								coint += TwerSell.GetComponent<tawer_2>().pricet - 4f;
							}
							
							// A new platform goes where the tower stood, so the spot can be built
							// on again.
							Instantiate (platform, TwerSell.transform.position , hit.collider.gameObject.transform.rotation);
							// The panel is closed while the tower still exists, before Destroy.
							levelPanel.GetComponent<TawerLevelPanel> ().TogglePanel (false, TwerSell);
					Destroy (TwerSell); // удаляем тавер
					sellB = false;
				}
			 }
		} 
	}
  }
}
