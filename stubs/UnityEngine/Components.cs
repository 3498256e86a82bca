// Stand-in for Unity's built-in components: Camera, colliders and 3D raycast, 2D physics, Animation,
// AudioSource, ParticleSystem, TextMesh and Renderer. Nothing is drawn or heard; each keeps the
// state that the scripts read back, with animation and audio timing.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public float aspect { get { return Screen.width / (float)Screen.height; } }

		public static Camera main
		{
			get { return Engine.Active().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}

		/// <summary>World units per screen pixel.</summary>
		float unit { get { return orthographicSize / (Screen.height / 2f); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 p = transform.position;
			return new Ray(new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 d = position - transform.position;
			return new Vector3(Screen.width / 2f + d.x / unit, Screen.height / 2f + d.y / unit, d.z);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public static class Physics
	{
		/// <summary>The nearest active box collider that the ray (along +z) passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			float nearest = float.MaxValue;
			// Unlike Unity, which casts along the ray's direction, this stub ignores direction and
			// rotation: it tests each enabled box as axis-aligned, straddling the ray's x and y
			// and reaching its origin's z.
			foreach (BoxCollider box in Engine.Active().SelectMany(g => g.components).OfType<BoxCollider>().Where(b => b.enabled))
			{
				Vector3 s = box.transform.lossyScale, c = box.transform.position + Vector3.Scale(box.center, s), size = Vector3.Scale(box.size, s);
				Vector3 half = new Vector3(System.Math.Abs(size.x), System.Math.Abs(size.y), System.Math.Abs(size.z)) / 2;
				float front = c.z - half.z;
				if (System.Math.Abs(ray.origin.x - c.x) <= half.x && System.Math.Abs(ray.origin.y - c.y) <= half.y
					&& c.z + half.z >= ray.origin.z && front < nearest)
				{
					nearest = front;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(BoxCollider2D other)
		{
			Vector3 a = Center(out Vector2 ha), b = other.Center(out Vector2 hb);
			return System.Math.Abs(a.x - b.x) < ha.x + hb.x && System.Math.Abs(a.y - b.y) < ha.y + hb.y;
		}

		Vector3 Center(out Vector2 half)
		{
			Vector3 s = transform.lossyScale;
			half = new Vector2(System.Math.Abs(size.x * s.x) / 2, System.Math.Abs(size.y * s.y) / 2);
			return transform.position + Vector3.Scale(offset, s);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float angularVelocity;
		public float gravityScale = 1;
		public bool isKinematic;
		internal bool resting;
	}

	public class Collision2D
	{
		public Collider2D collider;
	}

	public enum WrapMode { Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
		public float length { get; set; }
		public WrapMode wrapMode = WrapMode.Once;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		public AnimationClip clip;
		public bool playAutomatically = true;
		internal string playing;
		float started;

		void OnEnable()
		{
			if (playAutomatically && clip != null) Play(clip.name);
		}

		public void AddClip(AnimationClip clip, string newName) { clips[newName] = clip; }

		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation))
			{
				Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
				return false;
			}
			playing = animation;
			started = Time.time;
			return true;
		}

		/// <summary>
		/// This stub starts the clip at once and ignores fadeLength, unlike Unity, which blends
		/// into it over fadeLength seconds.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }

		public bool IsPlaying(string name) { return playing == name && isPlaying; }

		public bool isPlaying
		{
			get { return playing != null && (clips[playing].wrapMode == WrapMode.Loop || Time.time - started < clips[playing].length); }
		}
	}

	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake;
		bool playing;
		double started;

		void OnEnable()
		{
			if (playOnAwake) Play();
		}

		public void Play() { playing = true; started = Engine.realTime; }
		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing && clip != null && (loop || Engine.realTime - started < clip.length); } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		/// <summary>
		/// withChildren is ignored here; Unity's Play(true) also starts child particle systems.
		/// </summary>
		public void Play(bool withChildren) { Play(); }
		public void Stop() { isPlaying = false; }
	}

	public class TextMesh : Component
	{
		public string text = "";
		public Color color;
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public void SetFloat(string name, float value) { floats[name] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}
}
