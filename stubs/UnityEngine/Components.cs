// Stand-in for Unity's built-in components and 2D physics (Camera, Rigidbody2D, the 2D colliders,
// Physics2D, audio, sprites, TextMesh): the members the game's scripts call. An orthographic
// camera projects onto the Screen size; bodies are moved by the host each frame with gravity and
// no collision solving; a sound played or stopped is printed.
namespace UnityEngine {
	public class Camera : Component {
		public float orthographicSize = 5f;

		// The first active camera tagged "MainCamera".
		public static Camera main {
			get {
				GameObject o = GameObject.all.Find(c => c.tag == "MainCamera" && c.activeInHierarchy && c.GetComponent<Camera>() != null);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}

		public int pixelHeight { get { return Screen.height; } }

		public Vector3 WorldToViewportPoint(Vector3 p) {
			Vector3 c = transform.position;
			// Assumes an orthographic, unrotated camera; Unity also handles perspective cameras
			// and rotation.
			float height = 2 * orthographicSize, width = height * Screen.width / Screen.height;
			return new Vector3((p.x - c.x) / width + 0.5f, (p.y - c.y) / height + 0.5f, p.z - c.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p) {
			Vector3 v = WorldToViewportPoint(p);
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 c = transform.position;
			float unit = 2 * orthographicSize / Screen.height;
			return new Ray { origin = new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z) };
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float mass = 1f;
		public float gravityScale = 1f;

		public void AddForce(Vector2 force) {
			velocity = velocity + force * (Time.fixedDeltaTime / mass);
		}
	}

	public class Collider2D : Component {
		internal virtual bool contains(Vector2 p) { return false; }
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);

		internal override bool contains(Vector2 p) {
			// Ignores the collider's offset and the transform's rotation, which Unity takes into
			// account.
			Vector3 c = transform.position, s = transform.localScale;
			return Mathf.Abs(p.x - c.x) <= Mathf.Abs(size.x * s.x) / 2 && Mathf.Abs(p.y - c.y) <= Mathf.Abs(size.y * s.y) / 2;
		}
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;

		internal override bool contains(Vector2 p) {
			// Scales the radius by x alone; Unity uses the larger of the x and y scales.
			float dx = p.x - transform.position.x, dy = p.y - transform.position.y, r = radius * Mathf.Abs(transform.localScale.x);
			return dx * dx + dy * dy <= r * r;
		}
	}

	public class Collision2D {
		public Collider2D collider;
	}

	public struct RaycastHit2D {
		public Collider2D collider;
	}

	public static class Physics2D {
		public static Vector2 gravity = new Vector2(0, -9.81f);

		// The first active collider under the ray's point.
		public static RaycastHit2D GetRayIntersection(Ray ray) {
			// Unlike Unity, the ray's direction is ignored and creation order, not the nearest
			// hit, decides.
			foreach (GameObject o in GameObject.all) {
				Collider2D c = o.GetComponent<Collider2D>();
				if (c != null && o.activeInHierarchy && c.contains(ray.origin)) return new RaycastHit2D { collider = c };
			}
			return new RaycastHit2D();
		}
	}

	public class AudioClip : Object {}

	public class AudioSource : Component {
		public AudioClip clip;
		public float pitch = 1f;
		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
			Debug.Log("[sound] " + name + " plays " + (clip ? clip.name : "nothing") + " at pitch " + pitch);
		}

		public void Stop() {
			isPlaying = false;
			Debug.Log("[sound] " + name + " stops");
		}
	}

	public static class AudioListener {
		public static bool pause;
	}

	public class Sprite : Object {}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class TextMesh : Component {
		public string text = "";
	}
}
