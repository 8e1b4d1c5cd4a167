using UnityEngine;

/// <summary>
/// Sits on a tower's clickable child, tagged "TawerT", and names the tower it belongs to.
/// </summary>
public class trigger : MonoBehaviour {
	public GameObject Tawer;
}
