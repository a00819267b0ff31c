// Stand-in for the Unity engine, which can't be had here: the scene's objects and the frame loop,
// with only the members that the game's scripts use. Host does the engine's part for a start or a test.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		public string name { get; set; }

		internal virtual bool isGone => destroyed;

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aGone = (object)a == null || a.isGone, bGone = (object)b == null || b.isGone;
			return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
		}
		public static bool operator != (Object a, Object b) => !(a == b);
		public override bool Equals (object other) => ReferenceEquals(this, other);
		public override int GetHashCode () => base.GetHashCode();

		public static T Instantiate<T> (T original) where T : Object {
			var source = original as GameObject;
			var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear();
			foreach (var component in source.components) {
				var clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.parent = null;
			return copy as T;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			var copy = Instantiate(original);
			(copy as GameObject).transform.position = position;
			(copy as GameObject).transform.rotation = rotation;
			return copy;
		}

		// The object goes at the end of the frame, with its children.
		public static void Destroy (Object obj) {
			if (obj is GameObject gameObject)
				Host.doomed.Add(gameObject);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject (string name) : this(name, true) {
		}

		internal GameObject (string name, bool inScene) {
			this.name = name;
			AddComponent<Transform>();
			if (inScene)
				Host.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the named method on each script of the object, as the engine does for a trigger contact.
		public void SendMessage (string methodName, object value) {
			foreach (var script in components.OfType<MonoBehaviour>().ToList())
				script.Call(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		internal override bool isGone => gameObject.destroyed;

		public T GetComponent<T> () => gameObject.components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T> () => gameObject.components.OfType<T>().ToArray();
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Transform parent;
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) {
			Host.Resume(new Host.Routine { owner = this, body = routine });
		}

		public void Invoke (string methodName, float time) {
			StartCoroutine(InvokeLater(methodName, time));
		}

		IEnumerator InvokeLater (string methodName, float time) {
			yield return new WaitForSeconds(time);
			Call(methodName);
		}

		public static void print (object message) {
			Debug.Log(message);
		}

		internal void Call (string methodName, params object[] args) {
			GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The engine's part: it holds the scene and runs its frames. A WaitForSeconds or an Invoke counts
	/// scaled time, so nothing waits out while Time.timeScale is 0.
	/// </summary>
	public static class Host {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float due;
			public int frame;
		}

		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static float clock;
		static int frame;

		// Runs one frame of the given length. Objects made during a frame start on the next.
		public static void Frame (float seconds) {
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			frame++;
			var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (var script in scripts)
				if (started.Add(script))
					script.Call("Start");
			foreach (var script in scripts)
				script.Call("FixedUpdate");
			foreach (var script in scripts)
				script.Call("Update");
			foreach (var routine in routines.ToList())
				if (routine.frame < frame && routine.due <= clock)
					Resume(routine);
			foreach (var script in scripts)
				script.Call("OnGUI");
			foreach (var gone in objects.Where(o => IsDoomed(o.transform)).Concat(doomed).ToList()) {
				gone.destroyed = true;
				objects.Remove(gone);
			}
			doomed.Clear();
			routines.RemoveAll(r => r.owner.isGone);
			started.RemoveWhere(s => s.isGone);
			Input.EndFrame();
		}

		// Empties the scene at once, as a new start does.
		public static void Clear () {
			foreach (var gone in objects)
				gone.destroyed = true;
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			started.Clear();
			Time.timeScale = 1;
			Input.SetMouse(new Vector3(), false);
			Input.EndFrame();
		}

		static bool IsDoomed (Transform transform) {
			return (object)transform != null && (doomed.Contains(transform.gameObject) || IsDoomed(transform.parent));
		}

		internal static void Resume (Routine routine) {
			routines.Remove(routine);
			if (!routine.body.MoveNext())
				return;
			routine.due = clock + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
			routine.frame = frame;
			routines.Add(routine);
		}
	}
}
