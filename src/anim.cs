using UnityEngine;

/// <summary>
/// Animation event target that resets the firing flag.
/// </summary>
public class anim : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	
	public void animAnd(){
		Animator anim = GetComponent<Animator>();
		anim.SetBool ("piu", false);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
