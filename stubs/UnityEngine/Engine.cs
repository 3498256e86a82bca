// Stand-in only (no such class in Unity): the host's handle on the engine stand-in. It holds the
// scene builders, runs frames in Unity's order, feeds input and keeps count of logged exceptions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>The scene builders by name, as Application.LoadLevel finds them.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static int Exceptions { get; private set; }
		public static IEnumerable<GameObject> Objects { get { return objects.ToList(); } }

		public static string PlayerPrefsFile
		{
			get { return PlayerPrefs.file; }
			set { PlayerPrefs.file = value; PlayerPrefs.Load(); }
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool loading;
		internal static string pendingLevel;
		internal static int frame;
		internal static double realTime;
		static double gameTime, fixedTime;
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		/// <summary>A fresh launch: every object gone, time 0, timeScale 1, no input.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects.ToList()) Destroy(g);
			coroutines.Clear();
			touching.Clear();
			Input.held.Clear();
			Input.pressed.Clear();
			Input.finger = null;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			gameTime = fixedTime = realTime = 0;
			frame = Exceptions = 0;
			pendingLevel = null;
			loading = false;
			Social.Active = null;
			PlayerPrefs.Load();
		}

		/// <summary>Destroys what is not kept by DontDestroyOnLoad and builds the scene; Awake and
		/// OnEnable follow once the builder has returned.</summary>
		public static void Load(string scene)
		{
			foreach (GameObject g in objects.ToList())
			{
				Transform root = g.transform;
				while (root.parent != null) root = root.parent;
				if (!root.gameObject.kept) Destroy(g);
			}
			loading = true;
			try { Scenes[scene](); }
			finally { loading = false; }
			foreach (GameObject g in objects.ToList())
				foreach (Component c in g.components.ToList()) Enable(c);
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / 0.02); i > 0; i--) Frame();
		}

		/// <summary>One frame of 0.02 s: Starts, fixed steps with 2D physics, Update, coroutines,
		/// LateUpdate, then a pending LoadLevel.</summary>
		public static void Frame()
		{
			frame++;
			realTime += 0.02;
			// Every frame is exactly 0.02 s, so deltaTime is always 0.02 times timeScale. Unity
			// measures each frame, so its deltaTime varies.
			float delta = 0.02f * Time.timeScale;
			gameTime += delta;
			Time.time = (float)gameTime;
			Time.deltaTime = delta;
			foreach (MonoBehaviour m in Behaviours())
				if (m.onEnabled && !m.started && m.gameObject.activeInHierarchy)
				{
					m.started = true;
					Send(m, "Start");
				}
			Time.deltaTime = 0.02f;
			while (Time.timeScale > 0 && fixedTime + 0.02 <= gameTime + 1e-6)
			{
				fixedTime += 0.02;
				Time.time = (float)fixedTime;
				Message("FixedUpdate");
				Physics2D();
			}
			Time.time = (float)gameTime;
			Time.deltaTime = delta;
			Message("Update");
			foreach (Coroutine c in coroutines.ToList())
			{
				bool alive = !c.done && !c.owner.destroyed && c.owner.gameObject.activeInHierarchy;
				if (alive && (c.frame == frame || Time.time + 1e-4 < c.until)) continue;
				if (!alive || !c.Step())
				{
					coroutines.Remove(c);
					c.owner.coroutines.Remove(c);
				}
			}
			Message("LateUpdate");
			Input.pressed.Clear();
			if (Input.finger != null)
				Input.finger = Input.finger.Value.phase == TouchPhase.Ended ? (Touch?)null
					: new Touch { position = Input.finger.Value.position, phase = TouchPhase.Stationary };
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		/// <summary>A finger down at, or moved to, a screen point.</summary>
		public static void Touch(float x, float y)
		{
			Vector2 p = new Vector2(x, y);
			TouchPhase phase = Input.finger == null ? TouchPhase.Began : Input.finger.Value.position == p ? TouchPhase.Stationary : TouchPhase.Moved;
			Input.finger = new Touch { position = p, phase = phase };
		}

		public static void Release()
		{
			if (Input.finger != null) Input.finger = new Touch { position = Input.finger.Value.position, phase = TouchPhase.Ended };
		}

		public static void KeyDown(KeyCode key)
		{
			if (Input.held.Add(key)) Input.pressed.Add(key);
		}

		public static void KeyUp(KeyCode key) { Input.held.Remove(key); }

		public static void ApplicationPause(bool paused)
		{
			foreach (MonoBehaviour m in Behaviours().Where(m => m.onEnabled)) Send(m, "OnApplicationPause", paused);
		}

		internal static IEnumerable<GameObject> Active() { return objects.Where(g => g.activeInHierarchy); }

		static List<MonoBehaviour> Behaviours() { return Active().SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }

		static void Message(string name)
		{
			foreach (MonoBehaviour m in Behaviours())
				if (m.onEnabled && m.started && m.gameObject.activeInHierarchy) Send(m, name);
		}

		/// <summary>
		/// Objects removed here get no OnDisable or OnDestroy, while Unity sends both to the
		/// scripts that a scene load destroys.
		/// </summary>
		static void Destroy(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
			{
				c.destroyed = true;
				if (c is MonoBehaviour m) m.StopAllCoroutines();
			}
			objects.Remove(g);
		}

		internal static void Activate(GameObject g, bool active)
		{
			foreach (Component c in g.components.ToList())
			{
				if (active) Enable(c);
				else
				{
					Disable(c);
					if (c is MonoBehaviour m) m.StopAllCoroutines();
					if (c is BoxCollider2D) touching.RemoveWhere(pair => pair.Item1 == c || pair.Item2 == c);
				}
			}
			foreach (Transform child in g.transform.children.ToList())
				if (child.gameObject.activeSelf) Activate(child.gameObject, active);
		}

		internal static void Enable(Component c)
		{
			if (loading || !(c is Behaviour b) || !c.gameObject.activeInHierarchy) return;
			if (!b.awake)
			{
				b.awake = true;
				Send(b, "Awake");
			}
			if (b.enabled && !b.onEnabled && b.gameObject.activeInHierarchy)
			{
				b.onEnabled = true;
				Send(b, "OnEnable");
			}
		}

		internal static void Disable(Component c)
		{
			if (c is Behaviour b && b.onEnabled)
			{
				b.onEnabled = false;
				Send(b, "OnDisable");
			}
		}

		/// <summary>Calls the method of that name, on any visibility; an exception is logged and
		/// counted, as Unity does, and the caller goes on.</summary>
		internal static object Send(Behaviour target, string name, params object[] args)
		{
			(Type, string, int) key = (target.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = key.Item1; method == null && t != typeof(Object); t = t.BaseType)
					method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == args.Length);
				methods[key] = method;
			}
			if (method == null) return null;
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
			return null;
		}

		internal static void LogException(Exception e)
		{
			Exceptions++;
			Console.WriteLine(e);
		}

		/// <summary>Fills a fresh script's fields as Unity's serializer would: arrays empty, strings "",
		/// curves and [Serializable] classes new.</summary>
		internal static void FillSerialized(object target, int depth)
		{
			foreach (FieldInfo f in target.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type t = f.FieldType;
				if (f.IsInitOnly || f.GetValue(target) != null) continue;
				if (t.IsArray) f.SetValue(target, Array.CreateInstance(t.GetElementType(), 0));
				else if (t == typeof(string)) f.SetValue(target, "");
				else if (t == typeof(AnimationCurve)) f.SetValue(target, new AnimationCurve());
				else if (t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && depth < 7)
				{
					f.SetValue(target, Activator.CreateInstance(t));
					FillSerialized(f.GetValue(target), depth + 1);
				}
			}
		}

		static Rigidbody2D Body(Component c)
		{
			for (Transform t = c.transform; t != null; t = t.parent)
				if (t.GetComponent<Rigidbody2D>() != null) return t.GetComponent<Rigidbody2D>();
			return null;
		}

		/// <summary>Bodies fall and move; pairs of colliders that now overlap, and did not before,
		/// get OnTriggerEnter2D or OnCollisionEnter2D; a body on a solid collider with no body rests.</summary>
		static void Physics2D()
		{
			List<Rigidbody2D> bodies = Active().SelectMany(g => g.components).OfType<Rigidbody2D>().ToList();
			foreach (Rigidbody2D b in bodies.Where(b => !b.isKinematic && !b.resting))
			{
				b.velocity.y -= 9.81f * b.gravityScale * 0.02f;
				b.transform.position += (Vector3)b.velocity * 0.02f;
				b.transform.eulerAngles += new Vector3(0, 0, b.angularVelocity * 0.02f);
			}
			foreach (Rigidbody2D b in bodies) b.resting = false;
			List<BoxCollider2D> colliders = Active().SelectMany(g => g.components).OfType<BoxCollider2D>().Where(c => c.enabled).ToList();
			List<Rigidbody2D> bodyOf = colliders.Select(Body).ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider2D a = colliders[i], b = colliders[j];
					Rigidbody2D ba = bodyOf[i], bb = bodyOf[j];
					if (ba == bb || !a.Overlaps(b)) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					// Overlaps are never pushed apart. A body that touches a solid collider with
					// no body just stops, with velocity zeroed, and does not move at all while it
					// rests, where Unity would separate it and let it slide.
					Rigidbody2D resting = trigger ? null : ba == null ? bb : bb == null ? ba : null;
					if (resting != null && !resting.isKinematic)
					{
						resting.resting = true;
						resting.velocity = Vector2.zero;
					}
					// Only the first step of an overlap sends a message. There is no Stay or Exit
					// message for triggers or collisions, both of which Unity also sends.
					if (touching.Contains((a, b))) continue;
					Collide(a, b, trigger);
					Collide(b, a, trigger);
				}
			touching = now;
		}

		static void Collide(Collider2D self, Collider2D other, bool trigger)
		{
			foreach (MonoBehaviour m in self.gameObject.components.OfType<MonoBehaviour>().ToList())
				if (self.gameObject.activeInHierarchy)
					Send(m, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger ? other : (object)new Collision2D { collider = other });
		}
	}
}
