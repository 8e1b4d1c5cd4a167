using UnityEngine;

/// <summary>
/// The level's end screens. Complete shows the win screen with as many stars as it is given, or
/// the lose screen, and stops game time; a later call changes nothing.
/// </summary>
public class UIGame : MonoBehaviour {
	public GameObject win;
	public GameObject lose;
	public GameObject[] stars;

	private bool complete;

	public void Complete(bool won, int starCount){
		if(complete)
		{return;}
		complete = true;
		win.active = won;
		lose.active = !won;
		for (int i = 0; i < stars.Length; i++)
		{
			stars[i].active = i < starCount;
		}
		Time.timeScale = 0;
	}
}
