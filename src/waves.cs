using UnityEngine;

/// <summary>
/// The level's Wave objects, in the order they are played.
/// </summary>
public class waves : MonoBehaviour {
	public GameObject[] Waves;
}
