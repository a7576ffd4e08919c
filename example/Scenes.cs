/*
 * Lays out each scene as the scripts expect to find it and registers the builders with the engine.
 * Register pairs each name with its builder by position, so a scene's index in names is the number
 * Application.loadedLevel reports and the one Game.Load looks up. Builders run inside Engine.Load
 * while its loading flag is set, so nothing made here gets Awake until the builder returns. Race
 * places waypoints, obstacles, checkpoints and racers on a course measured by OnLane and Lane, and
 * wires every racer to one shared rank component.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds each scene that the scripts load by name, as the editor would have laid it out: plain
/// objects carrying the scripts, their public fields set. Art is blank: a button is a GUITexture
/// rect, a horse an object with an Animation and a Collider.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The order must match the builders in Register: "game_hurdles" is index 4 and builds Race(2).
	/// </summary>
	public static readonly string[] names = { "menu", "help", "horseselection", "game_normal", "game_hurdles", "time_trial", "game_training" };
	/// <summary>The course: two straights of this length joined by half circles, a lane of waypoints for each racer.</summary>
	public const float straight = 180;
	const int waypointsPerLane = 36;

	public static void Register(){
		Engine.scenes.Clear();
		Action[] builders = { Menu, Help, HorseSelection, () => Race(1), () => Race(2), () => Race(3), () => Race(5) };
		for(int i = 0; i < names.Length; i++){
			// The name and builder are copied into locals on each pass so that each lambda keeps
			// its own; if the lambda captured i directly, it would read names.Length by the time a
			// scene loads.
			string name = names[i];
			Action build = builders[i];
			Engine.scenes.Add(new KeyValuePair<string, Action>(name, () => { Console.WriteLine("scene " + name); build(); }));
		}
	}

	static GameObject Make(string name, float x, float y, float z, Transform parent = null){
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	/// <summary>A 120 x 40 pixel button centred on (x, y), in parts of the screen from the bottom left.</summary>
	static GUITexture Button(string name, float x, float y, Transform parent = null){
		GUITexture t = Make(name, x, y, 0, parent).AddComponent<GUITexture>();
		t.pixelInset = new Rect(-60, -20, 120, 40);
		return t;
	}

	/// <summary>
	/// Not a trigger, so when it meets another solid collider, both objects get OnCollisionEnter;
	/// when the other collider is a trigger, they get OnTriggerEnter instead.
	/// </summary>
	static GameObject Horse(string name, string tag, float x, float z, float radius = 0.5f){
		GameObject o = Make(name, x, 0, z);
		o.tag = tag;
		o.AddComponent<Animation>();
		o.AddComponent<Collider>().radius = radius;
		return o;
	}

	static Collider Trigger(string name, string tag, Vector3 at, float radius){
		GameObject o = Make(name, at.x, at.y, at.z);
		o.tag = tag;
		Collider c = o.AddComponent<Collider>();
		c.radius = radius;
		c.isTrigger = true;
		return c;
	}

	static void Obstacle(string name, float x, float z){
		GameObject o = Make(name, x, 0, z);
		o.tag = "obstacle";
		o.AddComponent<Collider>().radius = 0.7f;
	}

	static GameObject[] Objects(string name, int count, bool active){
		GameObject[] all = new GameObject[count];
		for(int i = 0; i < count; i++){
			all[i] = Make(name + i, 0, 0, 0);
			all[i].SetActive(active);
		}
		return all;
	}

	static void BackKey(){
		Make("backkey", 0, 0, 0).AddComponent<StartAppBackPlugin>();
	}

	static void Menu(){
		GameObject[] menu = new GameObject[4];
		for(int i = 0; i < 4; i++)
			menu[i] = Make("menu" + i, -2, 0, 0);
		cameracontrol control = Make("cameracontrol", 0, 0, 0).AddComponent<cameracontrol>();
		control.gameObject.AddComponent<AudioSource>();
		control.menu = menu;
		// Slots 1 to 4 share one spot, and sound_on and sound_off share another, so the rects
		// within each group are identical.
		control.mainmenu = new GUITexture[10];
		control.mainmenu[0] = Button("play", 0.8f, 0.5f, menu[0].transform);
		for(int i = 1; i < 5; i++)
			control.mainmenu[i] = Button("mainmenu" + i, 0.5f, 0.95f);
		control.mainmenu[5] = Button("store", 0.95f, 0.75f);
		control.mainmenu[6] = Button("sound_on", 0.95f, 0.9f);
		control.mainmenu[7] = Button("sound_off", 0.95f, 0.9f);
		control.mainmenu[8] = Button("quit", 0.95f, 0.6f);
		control.mainmenu[9] = Button("help", 0.95f, 0.45f);
		control.type = new GUITexture[] { Button("normal", 0.8f, 0.7f, menu[1].transform), Button("hurdles", 0.8f, 0.55f, menu[1].transform),
			Button("timetrial", 0.8f, 0.4f, menu[1].transform), Button("training", 0.8f, 0.25f, menu[1].transform) };
		control.back = new GUITexture[3];
		for(int i = 0; i < 3; i++)
			control.back[i] = Button("back" + (i + 1), 0.45f, 0.1f, menu[i + 1].transform);
		control.levels = new GUITexture[3];
		// Level buttons step down 0.15 from 0.7 (0.7, 0.55, 0.4); the five track buttons below
		// step down 0.13 from 0.8.
		for(int i = 0; i < 3; i++)
			control.levels[i] = Button("level" + (i + 1), 0.8f, 0.7f - 0.15f * i, menu[2].transform);
		control.timetriallevel = new GUITexture[5];
		for(int i = 0; i < 5; i++)
			control.timetriallevel[i] = Button("track" + (i + 1), 0.8f, 0.8f - 0.13f * i, menu[3].transform);
		control.locks = new GUITexture[0];
		control.cameras = new Camera[4];
		for(int i = 0; i < 4; i++)
			control.cameras[i] = Make("camera" + i, 0, 5, -10).AddComponent<Camera>();
		control.maincamera = Make("maincamera", 0, 5, -10);
		control.maincamera.AddComponent<Animation>();
		// The showcase: free-running horses circling a ring of markers.
		Transform[] ring = new Transform[8];
		for(int i = 0; i < 8; i++)
			ring[i] = Trigger("ring" + i, "Untagged", new Vector3(20 * (float)Math.Sin(i * Math.PI / 4), 0, 200 + 20 * (float)Math.Cos(i * Math.PI / 4)), 1).transform;
		for(int i = 0; i < 3; i++)
			Horse("runner" + (i + 1), "Untagged", 4 * i, 170).AddComponent<automove1>().waypoints = ring;
		BackKey();
	}

	static void Help(){
		BackKey();
	}

	static void HorseSelection(){
		shophorses shop = Make("shop", 0, 0, 0).AddComponent<shophorses>();
		shop.gameObject.AddComponent<AudioSource>();
		shop.horses = new GameObject[6];
		for(int i = 0; i < 6; i++){
			shop.horses[i] = Horse("shophorse" + i, "Untagged", 0, 0);
			shop.horses[i].SetActive(i == 0);
		}
		shop.shopgui = new GUITexture[] { Button("left", 0.2f, 0.5f), Button("right", 0.8f, 0.5f), Button("shopgui2", 0.5f, 0.9f), Button("back", 0.1f, 0.1f), Button("play", 0.9f, 0.1f) };
		lapchange laps = Make("laps", 0, 0, 0).AddComponent<lapchange>();
		string[] labels = { "lap1", "lap2", "lap3", "lap5", "lap10" };
		laps.lapgui = new GUITexture[7];
		for(int i = 0; i < 5; i++){
			laps.lapgui[i] = Button(labels[i], 0.5f, 0.3f);
			// The five lap labels share one spot and only lap2 starts enabled; lapgui keeps two
			// more slots for the arrows.
			laps.lapgui[i].enabled = i == 1;
		}
		laps.lapgui[5] = Button("lapback", 0.35f, 0.3f);
		laps.lapgui[6] = Button("lapforward", 0.65f, 0.3f);
		BackKey();
	}

	/// <summary>Where a racer in a lane of this radius is after running s along the course from the start line.</summary>
	public static Vector3 OnLane(float radius, float s){
		// A lap is two straights plus two half circles of length pi r. The racer starts at (-r, 0,
		// 0), runs up the left straight in +z, bends round the far end to (r, 0, straight), comes
		// back down in -z, then bends round the near end to the start. With r 20, the lap is 360 +
		// 2 * 62.83 = 485.66, and s 200 lies 20 into the far bend at 1 radian: (-10.81, 0,
		// 196.83).
		float bend = (float)Math.PI * radius, lap = 2 * straight + 2 * bend;
		// % keeps the sign of s, so the second pass maps negative values into [0, lap): s -10
		// becomes lap - 10, which is on the near bend.
		s = ((s % lap) + lap) % lap;
		if(s < straight) return new Vector3(-radius, 0, s);
		s -= straight;
		if(s < bend) return new Vector3(-radius * (float)Math.Cos(s / radius), 0, straight + radius * (float)Math.Sin(s / radius));
		s -= bend;
		if(s < straight) return new Vector3(radius, 0, straight - s);
		s -= straight;
		return new Vector3(radius * (float)Math.Cos(s / radius), 0, -radius * (float)Math.Sin(s / radius));
	}

	public static float Lane(int n){
		// Lane radii run 4 apart: lane 1 is 24, and lane 8, the player's, is 52.
		return 20 + 4 * n;
	}

	/// <summary>A race scene; type is the "type" that leads to it: 1 normal, 2 hurdles, 3 time trial, 5 training.</summary>
	static void Race(int type){
		rank data = Make("rank", 0, 0, 0).AddComponent<rank>();
		GameObject result = Make("result", 0, 0, 0);
		GameObject[] health = new GameObject[5];
		for(int i = 0; i < 5; i++)
			health[i] = Button("health" + i, 0.3f + 0.05f * i, 0.95f).gameObject;
		GUITexture jump = Button("jump", 0.1f, 0.15f), run = Button("run", 0.9f, 0.15f);
		List<finishline> finishLines = new List<finishline>();
		if(type == 3)
			finishLines.Add(Trigger("finishline", "Untagged", OnLane(Lane(8), straight), 3).gameObject.AddComponent<finishline>());
		// The lanes: wp1 to wp7 for the rivals, wp8 for the player.
		Transform[][] lanes = new Transform[9][];
		for(int n = 1; n <= 8; n++){
			// Spaces 36 waypoints evenly by distance, so the gap grows with the lane: lane 8's lap
			// is 360 + 2 pi 52 = 686.7, giving about 19.1 between waypoints.
			float lap = 2 * straight + 2 * (float)Math.PI * Lane(n);
			lanes[n] = new Transform[waypointsPerLane];
			for(int k = 0; k < waypointsPerLane; k++)
				lanes[n][k] = Trigger("wp" + n + "_" + k, "wp" + n, OnLane(Lane(n), k * lap / waypointsPerLane), 1).transform;
		}
		if(type == 2 || type == 5)
			for(int n = 1; n <= 8; n++)
				for(int k = 1; k <= 5; k++){
					// Each lane gets five obstacles up one straight at z 35 to 175 and five down
					// the other, 80 in all for the hurdles and training races.
					Obstacle("obstacle" + n + "_" + k, -Lane(n), 35 * k);
					Obstacle("obstacle" + n + "_" + (k + 5), Lane(n), 35 * k);
				}
		AudioSource hooves = Make("horses", 0, 0, 0).AddComponent<AudioSource>();
		horses chosen = hooves.gameObject.AddComponent<horses>();
		chosen.HorseSounds = new AudioSource[] { hooves };
		chosen.horse = new GameObject[6];
		// Holds the hoof sound plus two sources for each player horse: 13 in all, handed to the
		// pause menu.
		List<AudioSource> sounds = new List<AudioSource> { hooves };
		for(int i = 0; i < 6; i++){
			// Six player horses are stacked at the start of lane 8, all inactive, so Wake skips
			// them at load; they share the race's rank, health buttons, finish lines and result.
			GameObject o = chosen.horse[i] = Horse("horse" + i, "head", -Lane(8), -3);
			sounds.Add(o.AddComponent<AudioSource>());
			sounds.Add(o.AddComponent<AudioSource>());
			HorseMover mover = o.AddComponent<HorseMover>();
			mover.rankings = data;
			mover.health = health;
			mover.finishLines = finishLines.ToArray();
			mover.result = result;
			mover.buttons = new GUITexture[] { jump, run };
			o.AddComponent<RankingCalculator>().rankData = data;
			o.SetActive(false);
		}
		for(int n = 1; n <= 7; n++){
			GameObject o = Horse("rival" + n, "head" + n, -Lane(n), -3);
			automove mover = o.AddComponent<automove>();
			mover.waypoints = lanes[n];
			// WaypointTrigger1 to 7 are separate types, so the one for lane n is found by name in
			// the scripts' assembly and added through reflection; its targetMover is then set to
			// this rival's automove.
			object trigger = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(automove).Assembly.GetType("WaypointTrigger" + n)).Invoke(o, null);
			trigger.GetType().GetField("targetMover").SetValue(trigger, mover);
			o.AddComponent<RankingCalculator>().rankData = data;
		}
		// The four checkpoints span all lanes: halfway up the first straight, the far bend, halfway down the second, the near bend.
		checkpoint laps = Make("checkpoints", 0, 0, 0).AddComponent<checkpoint>();
		laps.RankData = data;
		laps.CheckpointMarker = Make("marker", 0, 0, 0);
		// middle is 38, halfway across the lanes. A checkpoint of radius 16 placed 38 out meets a
		// racer of radius 0.5 in lane 1 (14 away) and in lane 8 (also 14 away), since an overlap
		// needs a distance below 16.5.
		float middle = Lane(4) + 2;
		laps.cp1_obj = Trigger("checkpoint1", "Untagged", new Vector3(-middle, 0, straight / 2), 16).gameObject.AddComponent<CheckpointOne>();
		laps.cp2_obj = Trigger("checkpoint2", "Untagged", new Vector3(0, 0, straight + middle), 16).gameObject.AddComponent<CheckpointTwo>();
		laps.cp3_obj = Trigger("checkpoint3", "Untagged", new Vector3(middle, 0, straight / 2), 16).gameObject.AddComponent<CheckpointThree>();
		laps.cp4_obj = Trigger("checkpoint4", "Untagged", new Vector3(0, 0, -middle), 16).gameObject.AddComponent<CheckpointFour>();
		cameraview view = Make("cameraview", 0, 0, 0).AddComponent<cameraview>();
		view.cameras = Objects("view", 5, false);
		view.cameras[0].SetActive(true);
		foreach(GameObject o in view.cameras)
			o.AddComponent<Camera>();
		view.player = Make("rider", 0, 0, 0);
		view.tag = Make("nametag", 0, 0, 0);
		view.button = Button("camera", 0.9f, 0.9f);
		pause menu = Make("pause", 0, 0, 0).AddComponent<pause>();
		menu.paus = new GUIStyle();
		menu.resume = new GUIStyle();
		menu.restart = new GUIStyle();
		menu.home = new GUIStyle();
		menu.audioSources = sounds.ToArray();
		if(type == 3){
			levelselection tracks = Make("tracks", 0, 0, 0).AddComponent<levelselection>();
			tracks.tracks = Objects("track", 5, false);
		}
		if(type == 5){
			Make("training", 0, 0, 0).AddComponent<training>();
			string[] characters = { "carl", "jack" };
			foreach(string name in characters){
				// Training only: carl and jack stand 3 beyond the player lane at x -55, each
				// playing its own idle and sharing the run button.
				GameObject o = Make(name, -Lane(8) - 3, 0, 0);
				o.AddComponent<Animation>().Play(name == "carl" ? "player_idlei" : "player_idle");
				o.AddComponent<playercontrol>().run = run;
			}
		}
		BackKey();
	}
}
