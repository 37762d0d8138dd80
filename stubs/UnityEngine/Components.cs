// Stand-in for UnityEngine's built-in components and assets. Clips and textures are blank
// placeholders; a clip carries its length.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Canvas : Behaviour {
	}


	public class Camera : Behaviour {

		/// <summary>
		/// The camera on the object tagged MainCamera.
		/// </summary>
		public static Camera main {
			get { return Engine.objects.Where (o => o.tag == "MainCamera").Select (o => o.GetComponent<Camera> ()).FirstOrDefault (); }
		}

		/// <summary>
		/// The screen is 1600 x 900 pixels, 90 to a unit, centred on the camera; z is the distance
		/// in front of it.
		/// </summary>
		public Vector3 ScreenToWorldPoint (Vector3 point) {
			return transform.position + new Vector3 ((point.x - 800) / 90, (point.y - 450) / 90, point.z);
		}
	}


	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
	}


	public class Collider2D : Behaviour {
		public float radius = 0.5f;
	}


	public class Animator : Behaviour {

		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) {
			bools[name] = value;
		}
	}


	public class AudioClip : Object {
		public float length;
	}


	/// <summary>
	/// Plays for the clip's length of unscaled time.
	/// </summary>
	public class AudioSource : Behaviour {

		public AudioClip clip;
		float end;

		public bool isPlaying {
			get { return Engine.realTime < end; }
		}

		public void Play () {
			end = Engine.realTime + clip.length;
		}
	}


	public enum TextureFormat { ARGB32 }


	public class Texture2D : Object {

		public Texture2D (int width, int height, TextureFormat format, bool mipmap) {
			name = width + "x" + height;
		}
	}


	public class Sprite : Object {

		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { name = texture.name };
		}
	}
}
