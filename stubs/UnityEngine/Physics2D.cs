// Stand-in for the Unity engine's 2D physics and renderers: a Rigidbody2D moves its object by its
// velocity each fixed step; OnTriggerEnter2D comes from overlapping collider bounds and
// OnMouseEnter/OnMouseExit from the mouse position inside them. Renderers draw nothing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity { get; set; }
		public bool simulated { get; set; } = true;
	}

	public class Collider2D : Behaviour
	{
		static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
		static readonly HashSet<Collider2D> underMouse = new HashSet<Collider2D>();
		public Vector2 size { get; set; } = new Vector2(1f, 1f);

		static Collider2D()
		{
			Runtime.fixedUpdaters.Add(Step);
			Runtime.frameUpdaters.Add(MouseOver);
			Runtime.resetters.Add(() => { touching.Clear(); underMouse.Clear(); });
		}

		Rect Bounds()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			// Bounds ignore rotation here, unlike Unity's colliders, which turn with the
			// transform.
			return new Rect(p.x - size.x * s.x / 2f, p.y - size.y * s.y / 2f, size.x * s.x, size.y * s.y);
		}

		static List<Collider2D> Live()
		{
			var list = new List<Collider2D>();
			foreach (GameObject root in Runtime.Roots())
				foreach (GameObject go in Runtime.Walk(root))
					if (go.activeInHierarchy)
						list.AddRange(go.components.OfType<Collider2D>().Where(c => c.enabled && !c.destroyed));
			return list;
		}

		static void Step()
		{
			foreach (GameObject root in Runtime.Roots())
				foreach (GameObject go in Runtime.Walk(root))
				{
					Rigidbody2D body = go.Peek<Rigidbody2D>();
					if (body != null && body.simulated && go.activeInHierarchy)
						go.transform.position = go.transform.position + (Vector3)(body.velocity * Time.deltaTime);
				}
			List<Collider2D> live = Live();
			foreach (Collider2D a in live)
			{
				Rigidbody2D body = a.gameObject.Peek<Rigidbody2D>();
				if (body == null || !body.simulated) continue;
				foreach (Collider2D b in live)
				{
					if (a.gameObject == b.gameObject) continue;
					bool overlaps = a.Bounds().Overlaps(b.Bounds());
					// Only overlap counts here: isTrigger is never checked and parting sends no
					// OnTriggerExit2D, while Unity needs a trigger collider and sends
					// OnTriggerExit2D on separation.
					if (!overlaps) { touching.Remove((a, b)); continue; }
					if (!touching.Add((a, b))) continue;
					Notify(a.gameObject, "OnTriggerEnter2D", b);
					Notify(b.gameObject, "OnTriggerEnter2D", a);
				}
			}
		}

		static void MouseOver()
		{
			foreach (Collider2D c in Live())
			{
				// Input.mousePosition is tested straight against world-space bounds here, while
				// Unity casts from the camera to find what is under the mouse.
				bool inside = c.Bounds().Contains(Input.mousePosition);
				if (inside && underMouse.Add(c)) Notify(c.gameObject, "OnMouseEnter", null);
				else if (!inside && underMouse.Remove(c)) Notify(c.gameObject, "OnMouseExit", null);
			}
		}

		static void Notify(GameObject go, string message, object arg)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.enabled && !mb.destroyed)
				{
					var m = Runtime.FindMessage(mb.GetType(), message, arg);
					if (m != null) Runtime.Call(() => m.Invoke(mb, m.GetParameters().Length == 0 ? null : new[] { arg }));
				}
		}
	}

	public class Renderer : Component
	{
		public string sortingLayerName { get; set; } = "Default";
		public int sortingOrder { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Color color { get; set; } = Color.white;
	}

	public class TrailRenderer : Renderer
	{
		public float startWidth { get; set; } = 1f;
		public float endWidth { get; set; } = 1f;
	}

	// No audio device: the source keeps its clip, volume and playing state.
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public bool loop { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
	}
}

namespace UnityEngine
{
	public struct Ray { }

	public struct RaycastHit { }
}
