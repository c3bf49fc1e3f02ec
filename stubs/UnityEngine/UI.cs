// Stand-in for Unity's UI (UnityEngine.UI): the parts that src/ and the start call. Nothing is drawn.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}
