// Stand-in for Unity's UI components (UnityEngine.UI Image and Text): they hold what is drawn. Not
// Unity itself.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Color color = Color.white;
		public float fillAmount = 1;
	}

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}
}
