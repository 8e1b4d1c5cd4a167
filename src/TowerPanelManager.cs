using UnityEngine;

/// <summary>
/// Opens or closes a panel by flipping the animator's Open flag.
/// </summary>
public class TowerPanelManager : MonoBehaviour {
	private const string AnimKey = "Open";

	public void TogglePanel()
	{
		// Get reference to the Animator component
		Animator anim = GetComponent<Animator>();
		// Get our current state
		bool isOpen = anim.GetBool(AnimKey);
		// Flip it
		anim.SetBool(AnimKey, !isOpen);
		// Play a sound, if we have one
		if (audio != null)
		{
			audio.Play();
		}
	}
}
