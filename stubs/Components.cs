// Stand-in for the Unity engine: the components the scripts use (GUI, animation, sound, camera,
// physics). Nothing is drawn or heard: each keeps the state the scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Screen {
		public static int width = 800, height = 480;
	}

	/// <summary>Its screen rect is its transform's position (0 to 1 of the screen) plus pixelInset.</summary>
	public class GUITexture : Behaviour {
		public Rect pixelInset;
		public Rect GetScreenRect(){
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
		public bool HitTest(Vector3 screenPosition){ return GetScreenRect().Contains(screenPosition); }
	}

	public class GUIStyle {
	}

	public static class GUI {
		/// <summary>True in the frame the mouse goes down inside the rect; GUI y counts from the top.</summary>
		public static bool Button(Rect position, string text, GUIStyle style){
			return Input.GetMouseButtonDown(0) && position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
	}

	public enum WrapMode { Default, Once, Loop, ClampForever }

	public class AnimationState {
		public string name;
		public float speed = 1;
		public WrapMode wrapMode;
		public int layer;
		public bool enabled;
	}

	/// <summary>States are made on first use; playing one stops the others on its layer.</summary>
	public class Animation : Behaviour {
		public WrapMode wrapMode;
		public readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationState this[string name] {
			get {
				AnimationState s;
				if(!states.TryGetValue(name, out s)) states[name] = s = new AnimationState { name = name };
				return s;
			}
		}
		public void Play(string animation){
			AnimationState played = this[animation];
			foreach(AnimationState s in states.Values)
				if(s.layer == played.layer) s.enabled = false;
			played.enabled = true;
		}
		public void CrossFade(string animation){ Play(animation); }
		public void CrossFade(string animation, float fadeLength){ Play(animation); }
		public void Stop(string name){ this[name].enabled = false; }
	}

	/// <summary>Plays only on an active object, as Unity does.</summary>
	public class AudioSource : Behaviour {
		public bool isPlaying;
		bool paused;
		public void Play(){ isPlaying = enabled && gameObject.activeInHierarchy; paused = false; }
		public void Pause(){ paused = paused || isPlaying; isPlaying = false; }
		/// <summary>Plays on only what Pause stopped.</summary>
		public void UnPause(){ if(paused) Play(); }
	}

	public class Camera : Behaviour {
	}

	/// <summary>A sphere around its transform's position.</summary>
	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
		public bool enabled = true;
	}

	public class Collision {
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {
		internal static readonly HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> Colliders(){
			List<Collider> all = new List<Collider>();
			foreach(GameObject o in Engine.objects)
				if(o.activeInHierarchy)
					foreach(Collider c in o.GetComponents<Collider>())
						if(c.enabled) all.Add(c);
			return all;
		}

		static void Tell(Collider to, Collider other){
			foreach(MonoBehaviour b in to.gameObject.GetComponents<MonoBehaviour>())
				if(b.enabled && to.gameObject.activeInHierarchy){
					if(to.isTrigger || other.isTrigger) Engine.Send(b, "OnTriggerEnter", other);
					else Engine.Send(b, "OnCollisionEnter", new Collision { collider = other });
				}
		}

		/// <summary>Two colliders that begin to overlap tell the scripts on both objects.</summary>
		internal static void Step(){
			List<Collider> all = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for(int i = 0; i < all.Count; i++){
				Vector3 p = all[i].transform.position;
				for(int j = i + 1; j < all.Count; j++){
					float reach = all[i].radius + all[j].radius;
					Vector3 d = all[j].transform.position - p;
					if(Vector3.Dot(d, d) < reach * reach) now.Add((all[i], all[j]));
				}
			}
			foreach((Collider, Collider) pair in now)
				if(!touching.Contains(pair)){
					Tell(pair.Item1, pair.Item2);
					Tell(pair.Item2, pair.Item1);
				}
			touching.Clear();
			touching.UnionWith(now);
		}

		/// <summary>The nearest collider along the ray within maxDistance; one the ray starts inside is passed over.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance){
			hitInfo = new RaycastHit();
			Vector3 dir = direction.normalized;
			float best = maxDistance;
			foreach(Collider c in Colliders()){
				Vector3 oc = c.transform.position - origin;
				float r2 = c.radius * c.radius, along = Vector3.Dot(oc, dir), off = Vector3.Dot(oc, oc) - along * along;
				if(Vector3.Dot(oc, oc) <= r2 || along < 0 || off > r2) continue;
				float at = along - (float)Math.Sqrt(r2 - off);
				if(at <= best){
					best = at;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}

// The scripts import these namespaces; nothing in them is called.
namespace UnityEngine.UI { class Namespace { } }
namespace UnityEngine.SocialPlatforms { class Namespace { } }
