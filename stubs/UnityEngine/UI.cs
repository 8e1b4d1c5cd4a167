// A plain stand-in for the engine's UI, written from the scripts' calls: the values that the
// scripts set and the start shows; nothing is drawn.
namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Image : Component {
		public Color color = Color.white;
	}

	public class Button : Component {
		public bool interactable = true;
	}
}
