// Stand-in for Unity's UnityEngine.UI: the two UI components that the scripts use; nothing is drawn.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Behaviour { }
}
