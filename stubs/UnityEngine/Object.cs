// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform, with the life cycle (Awake, OnEnable, Start, OnDisable) and coroutines as Unity runs them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		/// <summary>
		/// Only this bool conversion treats a destroyed object as missing. Unlike Unity, == is not
		/// overridden, so a destroyed object still compares unequal to null.
		/// </summary>
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target is Component c ? c.gameObject : (GameObject)target;
			go.kept = true;
		}

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Component> found = Engine.Active().SelectMany(g => g.components).Where(type.IsInstanceOfType).ToList();
			Array result = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) result.SetValue(found[i], i);
			return (Object[])result;
		}

		/// <summary>Clones the whole hierarchy; references into it are pointed at the clones.</summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original is Component c ? c.gameObject : (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject clone = source.Clone(map, null);
			foreach (Component component in map.Values.OfType<Component>())
				for (Type t = component.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(component);
						if (value is Object o && map.ContainsKey(o))
							f.SetValue(component, map[o]);
						else if (value is Object[] array)
						{
							Object[] copy = (Object[])array.Clone();
							for (int i = 0; i < copy.Length; i++)
								if (copy[i] != null && map.ContainsKey(copy[i])) copy[i] = map[copy[i]];
							f.SetValue(component, copy);
						}
					}
			clone.name = source.name + "(Clone)";
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			if (clone.activeInHierarchy) Engine.Activate(clone, true);
			return original is Component ? map[original] : clone;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		public string tag = "Untagged";
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		GameObject() { Engine.objects.Add(this); }

		internal GameObject Clone(Dictionary<Object, Object> map, Transform parent)
		{
			GameObject clone = new GameObject { name = name, tag = tag, activeSelf = activeSelf };
			map[this] = clone;
			foreach (Component c in components)
			{
				Component copy = c.Copy();
				copy.gameObject = clone;
				clone.components.Add(copy);
				map[c] = copy;
			}
			clone.transform = (Transform)map[transform];
			clone.transform.parent = parent;
			foreach (Transform child in transform.children.ToList())
				child.gameObject.Clone(map, clone.transform);
			return clone;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			if (component is MonoBehaviour) Engine.FillSerialized(component, 0);
			components.Add(component);
			if (transform != null && activeInHierarchy) Engine.Enable(component);
			return component;
		}

		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activate(this, value);
		}

		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
		/// <summary>
		/// Any tag is accepted, and an unknown one just finds nothing. Unity throws for a tag that
		/// is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Engine.Active().FirstOrDefault(g => g.tag == tag); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		/// <summary>
		/// MemberwiseClone copies every field, private and non-serialized ones included. Unity's
		/// Instantiate carries over only serialized fields.
		/// </summary>
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awake, onEnabled;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (gameObject.activeInHierarchy && !Engine.loading)
				{
					if (value) Engine.Enable(this);
					else Engine.Disable(this);
				}
			}
		}

		internal override Component Copy()
		{
			Behaviour copy = (Behaviour)base.Copy();
			copy.awake = copy.onEnabled = false;
			return copy;
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double until;
		internal int frame;
		internal bool done;

		/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
		internal bool Step()
		{
			frame = Engine.frame;
			try
			{
				if (done || !routine.MoveNext()) return !(done = true);
				// Any yield other than WaitForSeconds, including a Coroutine or an IEnumerator,
				// waits just one frame. Unity waits for a yielded coroutine to finish.
				until = routine.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
			}
			catch (Exception e)
			{
				Engine.LogException(e);
				done = true;
			}
			return !done;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal List<Coroutine> coroutines = new List<Coroutine>();

		internal override Component Copy()
		{
			MonoBehaviour copy = (MonoBehaviour)base.Copy();
			copy.started = false;
			copy.coroutines = new List<Coroutine>();
			return copy;
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine coroutine = new Coroutine { owner = this, routine = routine };
			if (coroutine.Step())
			{
				coroutines.Add(coroutine);
				Engine.coroutines.Add(coroutine);
			}
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }

		/// <summary>Calls the method of that name; what returns an IEnumerator goes on as a coroutine.</summary>
		public Coroutine StartCoroutine(string methodName, object value)
		{
			object[] args = value == null ? new object[0] : new[] { value };
			if (!gameObject.activeInHierarchy)
				return StartCoroutine((IEnumerator)null); // logs that the object is inactive
			IEnumerator routine = Engine.Send(this, methodName, args) as IEnumerator;
			return routine == null ? null : StartCoroutine(routine);
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine c in coroutines) c.done = true;
			coroutines.Clear();
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// eulerAngles and rotation are separate fields that never update each other, whereas in
		/// Unity both are views of one rotation.
		/// </summary>
		public Vector3 eulerAngles;
		public Quaternion rotation = Quaternion.identity;

		internal override Component Copy()
		{
			Transform copy = (Transform)base.Copy();
			copy.parentTransform = null;
			copy.children = new List<Transform>();
			return copy;
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				// Reparenting keeps localPosition, so the world position moves. Unity's parent
				// setter keeps the world position instead.
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		internal Vector3 lossyScale
		{
			get
			{
				return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
			}
		}

		public Vector3 position
		{
			get
			{
				// The world position applies the parents' scale but not their rotation, which
				// Unity applies too.
				return parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
			}
			set
			{
				if (parent == null) { localPosition = value; return; }
				Vector3 s = parent.lossyScale, d = value - parent.position;
				localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			}
		}

		/// <summary>
		/// Translate adds in world space. Unity's default Translate moves along the object's own
		/// axes.
		/// </summary>
		public void Translate(Vector3 translation) { position += translation; }
		public void Rotate(Vector3 angles) { eulerAngles += angles; }
	}
}
