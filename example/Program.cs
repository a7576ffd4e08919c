/*
 * Runs the game scripts from the console. Main starts a fresh run in "menu", then passes each
 * input line to Run until input ends or the scripts call Application.Quit. Run turns a command
 * into the Input state the scripts read, holds it for the frames the action needs, then clears it,
 * so tilt is the only input that outlasts its command. Frames advances the engine one frame at a
 * time and prints each opened URL and a quit as they happen. urlsShown counts the Engine.urls
 * entries already printed, and Start resets it together with Engine.Reset.
 */
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the engine's part: loads "menu", then reads one command a line and runs the frames it takes.
/// </summary>
public static class Game {
	/// <summary>
	/// Converts seconds to frames. Engine.Frame advances Time.time by 0.02 times timeScale, so
	/// "wait 1.5" runs round(1.5 / 0.02) = 75 frames, which is 1.5 game seconds only while
	/// timeScale is 1.
	/// </summary>
	const float frame = 0.02f;
	static int urlsShown;

	public static void Main(){
		Start();
		string line;
		while(!Engine.quit && (line = Console.ReadLine()) != null)
			Run(line);
	}

	/// <summary>A fresh run of the game, in the given scene.</summary>
	public static void Start(string scene = "menu"){
		Engine.Reset();
		Scenes.Register();
		urlsShown = 0;
		Load(scene);
	}

	public static void Load(string scene){
		Engine.Load(Array.IndexOf(Scenes.names, scene));
	}

	/// <summary>
	/// Searches every object of the loaded scene, active or not, in creation order; where names
	/// repeat, the first one made wins.
	/// </summary>
	public static GameObject Find(string name){
		foreach(GameObject o in Engine.objects)
			if(o.name == name) return o;
		return null;
	}

	static float Number(string word){
		return float.Parse(word, CultureInfo.InvariantCulture);
	}

	static void Frames(int count){
		for(int i = 0; i < count && !Engine.quit; i++){
			Engine.Frame();
			for(; urlsShown < Engine.urls.Count; urlsShown++)
				Console.WriteLine("open URL " + Engine.urls[urlsShown]);
			if(Engine.quit) Console.WriteLine("quit");
		}
	}

	static void Touch(TouchPhase phase, Vector2 position, int frames){
		Input.touches = new Touch[] { new Touch { phase = phase, position = position } };
		Frames(frames);
		Input.touches = new Touch[0];
	}

	public static void Run(string line){
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if(w.Length == 0) return;
		GameObject target = w.Length > 1 ? Find(w[1]) : null;
		GUITexture button = target != null ? target.GetComponent<GUITexture>() : null;
		// A command that names an object needs that object to exist, and every such command except
		// show also needs it to carry a GUITexture to aim at; "click X Y" skips the lookup and
		// uses the given screen point.
		bool named = w[0] == "show" || w[0] == "touch" || w[0] == "tap" || (w[0] == "click" && w.Length == 2);
		if(named && (target == null || (w[0] != "show" && button == null))){
			Console.WriteLine("no such object: " + line);
			return;
		}
		Vector3 centre = new Vector3();
		if(button != null){
			// Screen rects count pixels from the bottom left of the 800 x 480 screen: "store" at
			// (0.95, 0.75) with its -60, -20 inset gives x 700, y 340, size 120 x 40, so its
			// centre is (760, 360).
			Rect r = button.GetScreenRect();
			centre = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		}
		switch(w[0]){
		case "click":
			Input.mousePosition = w.Length > 2 ? new Vector3(Number(w[1]), Number(w[2]), 0) : centre;
			Input.buttonDown = true;
			Frames(1);
			Input.buttonDown = false;
			Input.buttonUp = true;
			Frames(1);
			Input.buttonUp = false;
			break;
		case "touch":
		case "tap":
			Touch(TouchPhase.Began, centre, 1);
			// A touch lasts one Began frame, the held frames and one Ended frame: "touch run 0.5"
			// takes 1 + 25 + 1 = 27 frames, and a tap takes 2.
			if(w[0] == "touch") Touch(TouchPhase.Stationary, centre, (int)Math.Round(Number(w[2]) / frame));
			Touch(TouchPhase.Ended, centre, 1);
			break;
		case "key":
			Input.keyDown = Enum.Parse<KeyCode>(w[1]);
			Frames(1);
			Input.keyDown = KeyCode.None;
			Input.keyUp = Enum.Parse<KeyCode>(w[1]);
			Frames(1);
			Input.keyUp = KeyCode.None;
			break;
		case "tilt":
			Input.acceleration = new Vector3(Number(w[1]), 0, 0);
			break;
		case "wait":
			Frames((int)Math.Round(Number(w[1]) / frame));
			break;
		case "show":
			Show(target);
			break;
		case "prefs":
			foreach(var pref in PlayerPrefs.values)
				Console.WriteLine(pref.Key + " = " + Format(pref.Value));
			break;
		default:
			Console.WriteLine("commands: click NAME | click X Y | touch NAME SECONDS | tap NAME | key C | key Escape | tilt X | wait SECONDS | show NAME | prefs");
			break;
		}
	}

	static string Format(object value){
		if(value == null) return "none";
		// A destroyed object tests false through the implicit bool and prints as none, the same as
		// null.
		if(value is UnityEngine.Object) return ((UnityEngine.Object)value) ? ((UnityEngine.Object)value).name ?? value.GetType().Name : "none";
		if(value is float) return ((float)value).ToString("0.###", CultureInfo.InvariantCulture);
		if(value is Array){
			string all = "";
			foreach(object item in (Array)value)
				all += (all == "" ? "" : ", ") + Format(item);
			return "[" + all + "]";
		}
		return value.ToString();
	}

	/// <summary>The object's state, each component's, and the public fields of its scripts.</summary>
	static void Show(GameObject o){
		Vector3 forward = o.transform.rotation * Vector3.forward;
		Console.WriteLine(o.name + (o.activeInHierarchy ? " active" : " inactive") + " at " + o.transform.position + " heading " + Format((float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI)));
		foreach(Component c in o.components){
			if(c is Transform) continue;
			string state = "  " + c.GetType().Name;
			if(c is Behaviour) state += ((Behaviour)c).enabled ? " enabled" : " disabled";
			if(c is Animation){
				state += " playing";
				foreach(AnimationState s in ((Animation)c).states.Values)
					if(s.enabled) state += " " + s.name;
			}
			if(c is AudioSource) state += ((AudioSource)c).isPlaying ? " playing" : " silent";
			Console.WriteLine(state);
			// Fields declared in the assembly of Component are skipped, so inherited ones such as
			// Behaviour.enabled are not listed.
			foreach(FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				if(f.DeclaringType.Assembly != typeof(Component).Assembly)
					Console.WriteLine("    " + f.Name + " = " + Format(f.GetValue(c)));
		}
	}
}
