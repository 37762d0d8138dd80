// Stand-in for UnityEngine.UI: the components hold what the screen would show.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text;
	}


	public class Image : Behaviour {
		public Sprite sprite;
	}


	public class Slider : Behaviour {
		public float value;
	}
}
