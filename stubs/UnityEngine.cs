// Stand-in for the Unity engine (namespace UnityEngine): objects, components, the life cycle,
// frames of simulated time, coroutines, input, cameras and raycasts. Plain, but it really runs the
// scripts; Engine is the part that the host drives in place of the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		/// <summary>A destroyed object tests false, as in Unity.</summary>
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b)
				return !a && !b;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public override bool Equals(object o) { return ReferenceEquals(this, o); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be copied in this stub; a component throws
			// InvalidCastException, where Unity copies its GameObject and returns the matching
			// component.
			GameObject g = (GameObject)original;
			return Engine.Clone(g, g.transform.position, g.transform.rotation);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Engine.Clone((GameObject)original, position, rotation);
		}

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).FirstOrDefault(); }

		/// <summary>Live components of the type on active objects, in the order made.</summary>
		public static Object[] FindObjectsOfType(Type type)
		{
			return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		Transform mTransform;

		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			mTransform = new Transform();
			Engine.Attach(this, mTransform);
			Engine.objects.Add(this);
		}

		public Transform transform { get { return mTransform; } }

		public bool active { get { return activeSelf; } set { SetActive(value); } }

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (mTransform.parent == null || mTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value) { Engine.ChangeActive(this, () => activeSelf = value); }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			Engine.Attach(this, component);
			if (activeInHierarchy && !Engine.loading)
				Engine.Awaken(component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default(T);
		}

		/// <summary>Calls the method of that name, private or public, on each script of the object.</summary>
		public void SendMessage(string methodName)
		{
			// A method that no script has is skipped silently, where Unity's SendMessage logs an
			// error by default; this stub also passes no argument.
			foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
				Engine.Call(m, methodName);
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
	}

	public enum Space { World, Self }

	/// <summary>World position is the parent's world position plus localPosition; rotation and
	/// scale do not carry to children.</summary>
	public class Transform : Component
	{
		Transform mParent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public Quaternion rotation { get { return localRotation; } set { localRotation = value; } }

		/// <summary>Keeps the world position; the object is appended to the new parent's children.</summary>
		public Transform parent
		{
			get { return mParent; }
			set { Engine.ChangeActive(gameObject, () => SetParent(value)); }
		}

		internal void SetParent(Transform value)
		{
			Vector3 world = position;
			if (mParent != null)
				mParent.children.Remove(this);
			mParent = value;
			if (value != null)
				value.children.Add(this);
			position = world;
		}

		public Transform root { get { return mParent == null ? this : mParent.root; } }

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) { return children[index]; }

		public void LookAt(Transform target, Vector3 worldUp)
		{
			rotation = Quaternion.LookRotation(target.position - position, worldUp);
		}

		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion turn = Quaternion.Euler(xAngle, yAngle, zAngle);
			rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			return position + rotation * new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
		}

		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken;
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }

		public Coroutine StartCoroutine(string methodName)
		{
			return Engine.StartCoroutine(this, (IEnumerator)Engine.Call(this, methodName), methodName);
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Engine.coroutines)
				if (c.owner == this && c.methodName == methodName)
					c.done = true;
		}

		public void StopAllCoroutines() { Engine.Stop(this); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class ScriptableObject : Object { }

	public class Texture2D : Object { }

	public class AudioClip : Object { }

	/// <summary>No sound device here: a one-shot plays nothing.</summary>
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip) { }
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string methodName;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		/// <summary>
		/// Every frame here is exactly a sixtieth of a second, so Time.time is the frame count over
		/// 60; in Unity both follow real time.
		/// </summary>
		public static float deltaTime { get { return 1f / 60; } }
		public static float smoothDeltaTime { get { return 1f / 60; } }
	}

	public static class Application
	{
		public static void LoadLevel(string name) { Engine.pendingScene = name; }
		/// <summary>
		/// Loads the same way as LoadLevel, at the end of the current frame, and returns nothing,
		/// where Unity returns an AsyncOperation.
		/// </summary>
		public static void LoadLevelAsync(string name) { Engine.pendingScene = name; }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>The host sets the input; all but mousePosition last one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseButtonDown;
		public static bool mouseButtonUp;
		public static bool escapeUp;
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }

		/// <summary>
		/// Only button 0 is ever down in this stub, where Unity also reports the other mouse
		/// buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseButtonUp; }

		public static bool GetKeyUp(KeyCode key) { return key == KeyCode.Escape && escapeUp; }

		internal static void EndFrame()
		{
			mouseButtonDown = mouseButtonUp = escapeUp = false;
			touches = new Touch[0];
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }

		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;

		public Transform transform { get { return collider.transform; } }
	}

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }
	}

	/// <summary>Orthographic: screen x,y are world x,y; the ray starts at the camera's z and runs along +z.</summary>
	public class Camera : Component
	{
		public static Camera[] allCameras { get { return FindObjectsOfType(typeof(Camera)).Cast<Camera>().ToArray(); } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, transform.position.z), Vector3.forward);
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box on a live object of a masked layer that holds the ray's x,y.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float nearest = distance;
			foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
			{
				Vector3 p = box.transform.position;
				float along = p.z - ray.origin.z;
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0 || along < 0 || along > nearest)
					continue;
				if (Math.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Math.Abs(ray.origin.y - p.y) <= box.size.y / 2)
				{
					nearest = along;
					hitInfo.collider = box;
				}
			}
			return hitInfo.collider != null;
		}
	}

	/// <summary>
	/// The Unity player's part: scenes, frames, the life cycle and coroutines. The host registers
	/// the scenes, loads the first with Application.LoadLevel and calls Frame.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static string pendingScene;
		internal static bool loading;
		static int frameCount;
		static Dictionary<Tuple<Type, string>, MethodInfo> methods = new Dictionary<Tuple<Type, string>, MethodInfo>();

		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static bool quit;

		/// <summary>Start where due, Update, coroutines; then destroys and a pending scene load.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.time = frameCount / 60f;
			foreach (MonoBehaviour m in Live())
				if (!m.started && IsLive(m))
				{
					m.started = true;
					Call(m, "Start");
				}
			foreach (MonoBehaviour m in Live())
				if (m.started && IsLive(m))
					Call(m, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (!c.done && c.frame < frameCount && Ready(c))
					Step(c);
			coroutines.RemoveAll(c => c.done);
			Input.EndFrame();
			while (destroyQueue.Count > 0)
			{
				Object[] batch = destroyQueue.ToArray();
				destroyQueue.Clear();
				foreach (Object o in batch)
					Kill(o);
			}
			if (pendingScene != null)
				Load();
		}

		static void Load()
		{
			string scene = pendingScene;
			pendingScene = null;
			foreach (GameObject g in objects.ToArray())
				Kill(g);
			coroutines.Clear();
			loading = true;
			scenes[scene]();
			loading = false;
			foreach (GameObject g in objects.ToArray())
				foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
					if (g.activeInHierarchy)
						Awaken(m);
		}

		static MonoBehaviour[] Live()
		{
			return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(IsLive).ToArray();
		}

		static bool IsLive(MonoBehaviour m) { return m && m.awoken && m.gameObject.activeInHierarchy; }

		internal static void Attach(GameObject g, Component c)
		{
			c.owner = g;
			g.components.Add(c);
		}

		internal static void Awaken(MonoBehaviour m)
		{
			if (m == null || m.awoken)
				return;
			m.awoken = true;
			Call(m, "Awake");
			if (m.gameObject.activeInHierarchy)
				Call(m, "OnEnable");
		}

		/// <summary>Runs a change of activity or parent, then wakes, enables or disables what it turned on or off.</summary>
		internal static void ChangeActive(GameObject g, Action change)
		{
			List<GameObject> tree = Subtree(g);
			bool[] before = tree.Select(o => o.activeInHierarchy).ToArray();
			change();
			if (loading)
				return;
			for (int i = 0; i < tree.Count; i++)
			{
				if (tree[i].activeInHierarchy == before[i])
					continue;
				foreach (MonoBehaviour m in tree[i].components.OfType<MonoBehaviour>().ToArray())
				{
					if (before[i])
					{
						Call(m, "OnDisable");
						Stop(m);
					}
					else if (!m.awoken)
						Awaken(m);
					else
						Call(m, "OnEnable");
				}
			}
		}

		static List<GameObject> Subtree(GameObject g)
		{
			List<GameObject> tree = new List<GameObject> { g };
			foreach (Transform child in g.transform.children)
				tree.AddRange(Subtree(child.gameObject));
			return tree;
		}

		internal static void Stop(MonoBehaviour m)
		{
			foreach (Coroutine c in coroutines)
				if (c.owner == m)
					c.done = true;
		}

		static void Kill(Object o)
		{
			if (!o)
				return;
			GameObject g = o as GameObject;
			if (g == null)
			{
				KillComponent((Component)o);
				return;
			}
			List<GameObject> tree = Subtree(g);
			foreach (GameObject x in tree)
				foreach (Component c in x.components.ToArray())
					KillComponent(c);
			foreach (GameObject x in tree)
			{
				x.destroyed = true;
				objects.Remove(x);
			}
			if (g.transform.parent != null)
				g.transform.parent.children.Remove(g.transform);
		}

		static void KillComponent(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m != null && m.awoken)
			{
				if (m.gameObject.activeInHierarchy)
					Call(m, "OnDisable");
				Call(m, "OnDestroy");
				Stop(m);
			}
			c.destroyed = true;
			if (!(c is Transform))
				c.owner.components.Remove(c);
		}

		/// <summary>Calls a method by name, private or public; an exception is logged, as the Unity console would.</summary>
		internal static object Call(MonoBehaviour m, string methodName)
		{
			Tuple<Type, string> key = Tuple.Create(m.GetType(), methodName);
			MethodInfo method;
			if (!methods.TryGetValue(key, out method))
				methods[key] = method = key.Item1.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (method == null)
				return null;
			try
			{
				return method.Invoke(m, null);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException);
				return null;
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			Coroutine c = new Coroutine { owner = owner, routine = routine, methodName = methodName };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static bool Ready(Coroutine c)
		{
			if (c.wait is WaitForSeconds)
				return Time.time >= c.until;
			if (c.wait is Coroutine)
				return ((Coroutine)c.wait).done;
			return true;
		}

		static void Step(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext())
				{
					c.done = true;
					return;
				}
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				c.done = true;
				return;
			}
			c.wait = c.routine.Current;
			c.frame = frameCount;
			if (c.wait is WaitForSeconds)
				c.until = Time.time + ((WaitForSeconds)c.wait).seconds;
		}

		/// <summary>Copies the whole hierarchy with every script's fields; references into it point at the copies.</summary>
		internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CopyTree(original, null, map);
			foreach (KeyValuePair<Object, Object> pair in map)
				if (pair.Key is Component && !(pair.Key is Transform))
					CopyFields(pair.Key, pair.Value, map);
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (!loading)
				foreach (GameObject g in map.Values.OfType<GameObject>())
					foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
						if (g.activeInHierarchy)
							Awaken(m);
			return copy;
		}

		static GameObject CopyTree(GameObject g, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(g.name) { tag = g.tag, layer = g.layer, activeSelf = g.activeSelf };
			map[g] = copy;
			map[g.transform] = copy.transform;
			copy.transform.SetParent(parent);
			copy.transform.localPosition = g.transform.localPosition;
			copy.transform.localRotation = g.transform.localRotation;
			copy.transform.localScale = g.transform.localScale;
			foreach (Component c in g.components)
				if (!(c is Transform))
				{
					Component n = (Component)Activator.CreateInstance(c.GetType());
					Attach(copy, n);
					map[c] = n;
				}
			foreach (Transform child in g.transform.children)
				CopyTree(child.gameObject, copy.transform, map);
			return copy;
		}

		static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
		{
			// Every field is copied, private and unserialized ones too, where Unity's copy carries
			// only serialized fields. A List field stays shared with the original, since only
			// arrays are cloned.
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue(to, Remap(f.GetValue(from), map));
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			if (!ReferenceEquals(o, null) && map.ContainsKey(o))
				return map[o];
			Array array = value as Array;
			if (array == null)
				return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++)
				copy.SetValue(Remap(array.GetValue(i), map), i);
			return copy;
		}
	}
}
