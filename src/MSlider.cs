/*
 * Crops a fill sprite to a fraction of its measured width: Awake copies sorting settings, records
 * the full width once, and applies DefaultValue if positive; each value set rebuilds the sprite
 * and destroys the previous one.
 */
using UnityEngine;

public class MSlider : MonoBehaviour {

	public delegate void Func( MSlider target );
	public Func onUpdate;
	
	public SpriteRenderer fill;
	private float fillWidth;
	private float fillHeight;
	
	private float _value;
	private Sprite made;
	public float DefaultValue = -1f;
	// Use this for initialization
	void Awake() {
		setUp();
	}
	
	void Start () {
	
	}
	
	void setUp () {
		{//костыль
			if(renderer!=null) {
				fill.renderer.sortingLayerName=renderer.sortingLayerName;
				fill.renderer.sortingOrder=renderer.sortingOrder+7;
			}
		}
		fillWidth = fill.sprite.rect.width;
		fillHeight = fill.sprite.rect.height;
		if(DefaultValue>0f)value = DefaultValue;
	}
	
	
	public float value {
		get { return _value; }
		set {
			_value = value;
			Rect rect = new Rect(0f,0f, Mathf.Max(1, _value * fillWidth) , fillHeight);
			if(made!=null) Destroy(made);
			// Pivot x of 0.5/_value keeps the left edge fixed, e.g. value 0.5 gives pivot 1, half
			// a full width.
			fill.sprite = Sprite.Create(fill.sprite.texture, rect, new Vector2( _value>0f ? 0.5f/_value : 0f ,0.5f));
			made = fill.sprite;
		}
	}
}
