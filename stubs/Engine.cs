// Stand-in for the Unity engine: objects, components and the frame loop that runs the scripts.
// The host (example/) fills Engine.scenes, loads one, sets Input and calls Frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o){ return !ReferenceEquals(o, null) && !o.destroyed; }
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public readonly Transform transform;
		public readonly List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name){
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			transform.name = name;
			components.Add(transform);
			Engine.objects.Add(this);
		}
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value){
			active = value;
			Engine.Wake(this);
		}
		public T AddComponent<T>() where T : Component, new(){
			T c = new T();
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			Engine.Wake(this);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach(Component c in components)
				if(c is T) return (T)c;
			return null;
		}
		public T[] GetComponents<T>() where T : Component {
			List<T> found = new List<T>();
			foreach(Component c in components)
				if(c is T) found.Add((T)c);
			return found.ToArray();
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() where T : Component { return gameObject.GetComponents<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;
		public void Invoke(string methodName, float time){
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time, repeat = -1 });
		}
		public void InvokeRepeating(string methodName, float time, float repeatRate){
			Engine.invokes.Add(new Engine.Call { target = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}
	}

	public class Transform : Component {
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}
		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}
		public void Translate(Vector3 translation){ position = position + rotation * translation; }
		public void Translate(float x, float y, float z){ Translate(new Vector3(x, y, z)); }
		public void Rotate(Vector3 eulerAngles){ localRotation = localRotation * Quaternion.Euler(eulerAngles); }
		public Vector3 TransformDirection(Vector3 direction){ return rotation * direction; }
	}

	/// <summary>
	/// The host's side of the stand-in: the scenes by index, the frame loop, and what the game asked of
	/// the device (quit, URLs).
	/// </summary>
	public static class Engine {
		public class Call { public MonoBehaviour target; public string method; public float due, repeat; }

		public static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static readonly List<string> urls = new List<string>();
		public static bool quit;
		public static int loadedLevel;
		internal static readonly List<Call> invokes = new List<Call>();
		internal static int nextLevel = -1;
		static bool loading;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Forgets all that a game run left: objects, prefs, time, input and the device's records.</summary>
		public static void Reset(){
			Unload();
			PlayerPrefs.values.Clear();
			urls.Clear();
			quit = false;
			nextLevel = -1;
			Time.time = 0;
			Time.timeScale = 1;
			// Reseeds with 1 on every Reset, so each run repeats the same draws; Unity seeds its
			// generator randomly at startup.
			Random.generator = new System.Random(1);
			Input.touches = new Touch[0];
			Input.acceleration = new Vector3();
			Input.buttonDown = Input.buttonUp = false;
			Input.keyDown = Input.keyUp = KeyCode.None;
		}

		static void Unload(){
			foreach(GameObject o in objects.ToArray())
				foreach(Component c in o.components){
					MonoBehaviour b = c as MonoBehaviour;
					if(b != null && b.awoken) Send(b, "OnDestroy");
					c.destroyed = true;
				}
			foreach(GameObject o in objects) o.destroyed = true;
			objects.Clear();
			invokes.Clear();
			Physics.touching.Clear();
		}

		/// <summary>Destroys the scene's objects, runs the builder of scene index, then wakes what it built.</summary>
		public static void Load(int index){
			Unload();
			loadedLevel = index;
			loading = true;
			scenes[index].Value();
			loading = false;
			foreach(GameObject o in objects.ToArray())
				if(o.transform.parent == null) Wake(o);
		}

		/// <summary>
		/// Sends only Awake; this stub never sends OnEnable or OnDisable, which Unity sends when an
		/// object or script is activated or deactivated.
		/// </summary>
		internal static void Wake(GameObject o){
			if(loading || !o.activeInHierarchy) return;
			foreach(Component c in o.components.ToArray()){
				MonoBehaviour b = c as MonoBehaviour;
				if(b != null && !b.awoken){
					b.awoken = true;
					Send(b, "Awake");
				}
			}
			foreach(GameObject child in objects.ToArray())
				if(child.transform.parent == o.transform) Wake(child);
		}

		static bool Live(MonoBehaviour b){
			return !b.destroyed && b.awoken && b.enabled && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Scripts(){
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach(GameObject o in objects)
				foreach(Component c in o.components)
					if(c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		/// <summary>Calls a script's method by name, private or not, as Unity does; does nothing where it has none.</summary>
		internal static void Send(MonoBehaviour b, string method, params object[] args){
			MethodInfo m;
			if(!methods.TryGetValue((b.GetType(), method), out m)){
				m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(b.GetType(), method)] = m;
			}
			if(m == null) return;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : args);
			}
			catch(TargetInvocationException e){
				Console.WriteLine("Exception in " + b.GetType().Name + "." + method + ": " + e.InnerException);
			}
		}

		static void SendAll(string method){
			foreach(MonoBehaviour b in Scripts())
				if(Live(b)) Send(b, method);
		}

		/// <summary>One frame: Start where due, FixedUpdate and the physics step, Update, due Invokes, OnGUI, then a pending load.</summary>
		public static void Frame(){
			// deltaTime is fixed at 0.02 times timeScale, and FixedUpdate runs exactly once per
			// frame whenever timeScale is above 0; in Unity, deltaTime follows real frame time and
			// FixedUpdate may run zero or several times per frame.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach(MonoBehaviour b in Scripts())
				if(Live(b) && !b.started){
					b.started = true;
					Send(b, "Start");
				}
			if(Time.timeScale > 0){
				SendAll("FixedUpdate");
				Physics.Step();
			}
			SendAll("Update");
			foreach(Call call in invokes.ToArray()){
				if(call.due > Time.time || call.target.destroyed || !call.target.gameObject.activeInHierarchy) continue;
				if(call.repeat < 0) invokes.Remove(call);
				else call.due += call.repeat;
				Send(call.target, call.method);
			}
			SendAll("OnGUI");
			if(nextLevel >= 0){
				int level = nextLevel;
				nextLevel = -1;
				Load(level);
			}
		}
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None, C, Escape }

	public struct Touch {
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>What the player does in this frame, set by the host before each frame.</summary>
	public static class Input {
		public static Touch[] touches = new Touch[0];
		public static Vector3 mousePosition, acceleration;
		public static bool buttonDown, buttonUp;
		public static KeyCode keyDown, keyUp;
		public static bool GetMouseButtonDown(int button){ return button == 0 && buttonDown; }
		public static bool GetMouseButtonUp(int button){ return button == 0 && buttonUp; }
		public static bool GetKeyDown(KeyCode key){ return keyDown == key; }
		public static bool GetKeyUp(KeyCode key){ return keyUp == key; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();
		public static void SetInt(string key, int value){ values[key] = value; }
		public static void SetFloat(string key, float value){ values[key] = value; }
		public static int GetInt(string key){ object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key){ object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		/// <summary>
		/// Does nothing: values live only in memory and Reset clears them, whereas Unity writes
		/// them to disk.
		/// </summary>
		public static void Save(){ }
	}

	public static class Debug {
		public static void Log(object message){ Console.WriteLine(message); }
	}

	public static class Random {
		internal static System.Random generator = new System.Random(1);
		public static int Range(int min, int max){ return generator.Next(min, max); }
	}

	public static class Application {
		public static int loadedLevel { get { return Engine.loadedLevel; } }
		public static void LoadLevel(int index){ Engine.nextLevel = index; }
		public static void LoadLevel(string name){
			for(int i = 0; i < Engine.scenes.Count; i++)
				if(Engine.scenes[i].Key == name) Engine.nextLevel = i;
		}
		/// <summary>
		/// Only sets Engine.quit, which the host checks between frames; Unity's Application.Quit
		/// closes the player.
		/// </summary>
		public static void Quit(){ Engine.quit = true; }
		/// <summary>
		/// Records the URL for the host to print instead of opening it, as Unity would.
		/// </summary>
		public static void OpenURL(string url){ Engine.urls.Add(url); }
	}
}
