/*
 * These xUnit tests play the game through text commands passed to Game.Run: waits, clicks,
 * touches, tilts, taps and key presses, with Game.Start and Game.Load to open scenes. The Play
 * helper wraps the lookups and sets up races by writing the PlayerPrefs keys that the menu and the
 * shop would leave. Those keys are the state that carries between scenes, and the assertions read
 * them back along with object positions, active flags, animations and audio. Every test works on
 * the same static engine state, including PlayerPrefs, Time, Input.touches and Console.Out. That
 * is why parallel test runs are turned off.
 */
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example as a player would: its scenes, its typed commands.</summary>
static class Play {
	/// <summary>
	/// The commands run one after another, so a click followed by a wait lets the click's effects
	/// play out before the next step.
	/// </summary>
	public static void Run(params string[] commands){
		foreach(string command in commands) Game.Run(command);
	}
	public static T Get<T>(string name) where T : Component {
		return Game.Find(name).GetComponent<T>();
	}
	/// <summary>
	/// Application.loadedLevel is an index, and Scenes.names turns it into a name such as "menu" or
	/// "game_normal" for the assertions.
	/// </summary>
	public static string Scene { get { return Scenes.names[Application.loadedLevel]; } }
	public static Vector3 At(string name){ return Game.Find(name).transform.position; }
	public static bool Active(string name){ return Game.Find(name).activeInHierarchy; }
	/// <summary>A race scene with the keys that the menu and the shop leave.</summary>
	public static void Race(string scene, int type, int horse = 0, int laps = 2){
		PlayerPrefs.SetInt("type", type);
		PlayerPrefs.SetInt("horse", horse);
		PlayerPrefs.SetInt("x", laps);
		PlayerPrefs.SetFloat("levels", 0.67f);
		Game.Load(scene);
	}
	/// <summary>
	/// These are screen points for the pause button and for the resume, restart and home entries of
	/// the pause menu, each written as a "click x y" command.
	/// </summary>
	public const string pause = "click 48 432", resume = "click 400 312", restart = "click 400 240", home = "click 400 168";
}

public class GameTests {
	/// <summary>
	/// The tolerance is 0.02 either way, so an expected -0.3 accepts any value from -0.32 to -0.28.
	/// </summary>
	static void Near(float expected, float actual){ Assert.InRange(actual, expected - 0.02f, expected + 0.02f); }

	[Fact]
	public void Menu_panels_slide_and_showcase_cameras_cycle(){
		Game.Start();
		Camera[] cameras = Play.Get<cameracontrol>("cameracontrol").cameras;
		// Camera 0 is not compared; only showcase cameras 1 to 3 are. After 10.3 seconds the
		// second one takes over, 6 seconds later the third, and after another 6 the first is back.
		Assert.Equal(new[] { true, false, false }, new[] { cameras[1].enabled, cameras[2].enabled, cameras[3].enabled });
		Play.Run("wait 10.3");
		Assert.Equal(new[] { false, true, false }, new[] { cameras[1].enabled, cameras[2].enabled, cameras[3].enabled });
		Play.Run("wait 6");
		Assert.Equal(new[] { false, false, true }, new[] { cameras[1].enabled, cameras[2].enabled, cameras[3].enabled });
		Play.Run("wait 6");
		Assert.True(cameras[1].enabled);
		// A shown panel rests at x -0.3. A panel slid away goes to -2, and one not yet reached
		// waits at -1. Each slide is given 2 seconds.
		Near(-0.3f, Play.At("menu0").x);
		Play.Run("click play", "wait 2");
		Near(-2, Play.At("menu0").x);
		Near(-0.3f, Play.At("menu1").x);
		Play.Run("click timetrial", "wait 2");
		Near(-1, Play.At("menu1").x);
		Near(-0.3f, Play.At("menu3").x);
		// back3 returns to menu1, and hurdles then opens menu2, which leaves menu3 at -2 and menu2
		// in view.
		Play.Run("click back3", "wait 2", "click hurdles", "wait 2");
		Near(-2, Play.At("menu3").x);
		Near(-0.3f, Play.At("menu2").x);
		Play.Run("click back2", "wait 2");
		Near(-2, Play.At("menu2").x);
		Near(-0.3f, Play.At("menu1").x);
		Play.Run("click back1", "wait 2");
		Near(-0.3f, Play.At("menu0").x);
		Near(-1, Play.At("menu1").x);
	}

	[Fact]
	public void Race_choice_writes_the_keys_and_loads_the_next_scene(){
		Game.Start();
		Play.Run("wait 2", "click play", "wait 2", "click normal", "wait 2", "click level3");
		// Choosing level3 on the normal track writes levels 0.63, level 2 and type 1, then opens
		// the shop.
		Assert.Equal(0.63f, PlayerPrefs.GetFloat("levels"));
		Assert.Equal(new[] { 2, 1 }, new[] { PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("type") });
		Assert.Equal("horseselection", Play.Scene);
		// Back from the tracks clears the type: a track still writes its keys, and the menu stays.
		Game.Start();
		Play.Run("wait 2", "click play", "wait 2", "click hurdles", "wait 2", "click back2", "click level1");
		Assert.Equal(0.67f, PlayerPrefs.GetFloat("levels"));
		Assert.Equal(new[] { 0, 0 }, new[] { PlayerPrefs.GetInt("level"), PlayerPrefs.GetInt("type") });
		Assert.Equal("menu", Play.Scene);
		Game.Start();
		// Choosing track5 in time trial writes track 4 and type 3.
		Play.Run("wait 2", "click play", "wait 2", "click timetrial", "wait 2", "click track5");
		Assert.Equal(new[] { 4, 3 }, new[] { PlayerPrefs.GetInt("track"), PlayerPrefs.GetInt("type") });
		Assert.Equal("horseselection", Play.Scene);
		Game.Start();
		// Training writes type 5 and goes straight to its race scene, skipping the shop.
		Play.Run("wait 2", "click play", "wait 2", "click training");
		Assert.Equal(5, PlayerPrefs.GetInt("type"));
		Assert.Equal("game_training", Play.Scene);
	}

	[Fact]
	public void Sound_toggle_is_honoured_by_the_other_scenes(){
		Game.Start();
		Assert.True(Play.Get<AudioSource>("cameracontrol").isPlaying);
		// A sound value of 1 means muted: the buttons swap and the menu music stops. Every later
		// scene checked here stays silent under that key.
		Play.Run("click sound_on");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.False(Play.Active("sound_on"));
		Assert.True(Play.Active("sound_off"));
		Assert.False(Play.Get<AudioSource>("cameracontrol").isPlaying);
		Game.Load("horseselection");
		Assert.False(Play.Get<AudioSource>("shop").isPlaying);
		Play.Race("game_normal", 1);
		Play.Run("wait 0.1", "touch run 0.5");
		Assert.False(Play.Get<AudioSource>("horses").isPlaying);
		// The second AudioSource on the player horse must also stay silent while it runs.
		Assert.False(Game.Find("horse0").GetComponents<AudioSource>()[1].isPlaying);
		Game.Load("menu");
		Assert.True(Play.Active("sound_off"));
		Play.Run("click sound_off");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.True(Play.Active("sound_on"));
		Assert.True(Play.Get<AudioSource>("cameracontrol").isPlaying);
	}

	[Fact]
	public void Store_help_quit_and_the_back_key(){
		Game.Start();
		Play.Run("click store");
		// Engine.urls records each opened address, and Assert.Single requires exactly one.
		Assert.Equal("https://play.google.com/store/apps/developer?id=Example+Studio", Assert.Single(Engine.urls));
		Play.Run("click help");
		Assert.Equal("help", Play.Scene);
		// Escape on the help scene sets Engine.quit.
		Play.Run("key Escape");
		Assert.True(Engine.quit);
		Game.Start();
		Play.Run("click quit");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void Shop_steps_through_six_horses_and_plays_by_type(){
		Game.Start();
		PlayerPrefs.SetInt("type", 2);
		Game.Load("horseselection");
		// Going left from the first horse stays on horse 0, and six steps right from there stop at
		// horse 5.
		Play.Run("click left");
		Assert.True(Play.Active("shophorse0"));
		for(int i = 0; i < 6; i++) Play.Run("click right");
		Assert.True(Play.Active("shophorse5"));
		Assert.False(Play.Active("shophorse4"));
		Play.Run("click left");
		Assert.True(Play.Active("shophorse4"));
		Play.Run("click play");
		Assert.Equal(4, PlayerPrefs.GetInt("horse"));
		Assert.Equal("game_hurdles", Play.Scene);
		// With type 5, play leaves horse at 0 and the scene does not change.
		PlayerPrefs.SetInt("type", 5);
		Game.Load("horseselection");
		Play.Run("click play");
		Assert.Equal(0, PlayerPrefs.GetInt("horse"));
		Assert.Equal("horseselection", Play.Scene);
		Play.Run("click back");
		Assert.Equal(1, PlayerPrefs.GetInt("back"));
		Assert.Equal("menu", Play.Scene);
	}

	[Fact]
	public void Lap_choice_maps_each_label_to_its_laps_and_clamps(){
		Game.Start();
		Game.Load("horseselection");
		// One short frame lets the shop write its starting lap count of 2.
		Play.Run("wait 0.02");
		Assert.Equal(2, PlayerPrefs.GetInt("x"));
		Play.Run("click lapback");
		Assert.Equal(1, PlayerPrefs.GetInt("x"));
		Assert.True(Play.Get<GUITexture>("lap1").enabled);
		Assert.False(Play.Get<GUITexture>("lap2").enabled);
		// From 1 lap, each forward step gives 2, 3, 5 and then 10, and a further step stays at 10.
		// Stepping back from 10 gives 5.
		int[] laps = { 2, 3, 5, 10, 10 };
		foreach(int expected in laps){
			Play.Run("click lapforward");
			Assert.Equal(expected, PlayerPrefs.GetInt("x"));
		}
		Assert.True(Play.Get<GUITexture>("lap10").enabled);
		Play.Run("click lapback");
		Assert.Equal(5, PlayerPrefs.GetInt("x"));
	}

	[Fact]
	public void Race_set_up_shows_the_chosen_horse_and_track(){
		Game.Start();
		Play.Race("game_normal", 1, 3);
		Play.Run("wait 0.1");
		Assert.True(Play.Active("horse3"));
		Assert.False(Play.Active("horse0"));
		Assert.True(Play.Get<AudioSource>("horses").isPlaying);
		// Race does not write the track key, so it is set first.
		PlayerPrefs.SetInt("track", 3);
		Play.Race("time_trial", 3);
		Assert.True(Play.Active("track3"));
		Assert.False(Play.Active("track0"));
		PlayerPrefs.SetInt("start", 0);
		Play.Race("game_training", 5);
		// The training scene switches start from 0 to 1 somewhere between 0.9 and 1.1 seconds
		// after loading.
		Play.Run("wait 0.9");
		Assert.Equal(0, PlayerPrefs.GetInt("start"));
		Play.Run("wait 0.2");
		Assert.Equal(1, PlayerPrefs.GetInt("start"));
	}

	[Fact]
	public void Riding_runs_coasts_jumps_and_steers(){
		Game.Start();
		Play.Race("game_normal", 1);
		Play.Run("tap jump");
		Assert.True(Play.Get<Animation>("horse0")["Jump"].enabled);
		Play.Run("touch run 2");
		// Two seconds of holding run put the horse between z 45 and 60.
		Assert.InRange(Play.At("horse0").z, 45, 60);
		Play.Run("wait 3");
		Assert.True(Play.Get<Animation>("horse0")["Idle03"].enabled);
		float z = Play.At("horse0").z;
		// Tilting without running turns the horse but leaves z unchanged. A forward x from 0.7 to
		// 0.8 is a heading of about 44 to 53 degrees.
		Play.Run("tilt 1", "wait 0.2", "tilt 0");
		Assert.Equal(z, Play.At("horse0").z);
		Assert.InRange((Game.Find("horse0").transform.rotation * Vector3.forward).x, 0.7f, 0.8f);
		Play.Race("game_training", 5);
		Play.Run("wait 1.1", "click 400 240", "wait 1");
		Assert.InRange(Play.At("horse0").z, 0, 20);
	}

	[Fact]
	public void Fifth_obstacle_hit_kills_the_horse(){
		Game.Start();
		Play.Race("game_hurdles", 2);
		// Seven seconds of running on the hurdles track gives 5 hits and hides all five health
		// icons. Death plays at once, but gameover is set only a second later.
		Play.Run("touch run 7");
		Assert.Equal(5, Play.Get<HorseMover>("horse0").hitCount);
		for(int i = 0; i < 5; i++) Assert.False(Play.Active("health" + i));
		Assert.True(Play.Get<Animation>("horse0")["Death"].enabled);
		Assert.False(Play.Get<HorseMover>("horse0").gameover);
		Play.Run("wait 1");
		Assert.True(Play.Get<HorseMover>("horse0").gameover);
		Assert.True(Play.Active("result"));
		Play.Race("game_training", 5);
		GameObject horse = Game.Find("horse0");
		// In training the same run reloads the scene, so horse0 is a new object and the scene name
		// stays the same.
		Play.Run("wait 1.1", "touch run 7");
		Assert.NotSame(horse, Game.Find("horse0"));
		Assert.Equal("game_training", Play.Scene);
	}

	[Fact]
	public void Crossing_the_finish_line_ends_the_race(){
		Game.Start();
		Play.Race("time_trial", 3);
		Play.Run("touch run 6");
		// The finish flag is set at once, but the result panel only appears after half a second.
		// start goes back to 0 at that point.
		Assert.True(Play.Get<finishline>("finishline").finish);
		Assert.False(Play.Active("result"));
		Play.Run("wait 0.5");
		Assert.True(Play.Get<HorseMover>("horse0").gameover);
		Assert.True(Play.Active("result"));
		Assert.Equal(0, PlayerPrefs.GetInt("start"));
		Play.Run(Play.pause, Play.restart, "touch run 1");
		Assert.True(Play.At("horse0").z > 0);
	}

	[Fact]
	public void Rivals_wait_for_the_start_then_loop_the_course(){
		Game.Start();
		Play.Race("game_normal", 1);
		PlayerPrefs.SetInt("start", 0);
		Play.Run("wait 1");
		// While start is 0 the rivals stay at their grid position of z -3.
		Assert.Equal(-3, Play.At("rival1").z);
		PlayerPrefs.SetInt("start", 1);
		automove rival = Play.Get<automove>("rival1");
		int highest = 0;
		bool looped = false;
		// The loop allows up to 1500 frames of 0.02 s, which is 30 seconds. A loop counts once the
		// last waypoint has been reached and the pointer has wrapped around to 1.
		for(int i = 0; i < 1500 && !looped; i++){
			Play.Run("wait 0.02");
			if(rival.WPindexPointer > highest) highest = rival.WPindexPointer;
			looped = highest == rival.waypoints.Length - 1 && rival.WPindexPointer == 1;
		}
		Assert.True(looped);
		Play.Race("game_hurdles", 2);
		bool jumped = false;
		// A hurdles rival has 4 seconds, or 200 frames, to start its Jump animation.
		for(int i = 0; i < 200 && !jumped; i++){
			Play.Run("wait 0.02");
			jumped = Play.Get<Animation>("rival4")["Jump"].enabled;
		}
		Assert.True(jumped);
	}

	[Fact]
	public void Showcase_horses_run_from_the_first_step_round_their_markers(){
		Game.Start();
		Play.Run("wait 0.02");
		// Showcase runners are already past z 170 after a single 0.02 s step.
		Assert.True(Play.At("runner1").z > 170);
		Play.Run("wait 20");
		Vector3 p = Play.At("runner1");
		// After 20 seconds the runner is within 30 units of x 0, z 200 in the horizontal plane.
		Assert.InRange(new Vector3(p.x, 0, p.z - 200).magnitude, 0, 30);
	}

	[Fact]
	public void Laps_count_once_all_four_checkpoints_flagged(){
		Game.Start();
		Play.Race("game_normal", 1);
		// The marker appears between 9.9 and 10.1 seconds after loading.
		Play.Run("wait 9.9");
		Assert.False(Play.Active("marker"));
		Play.Run("wait 0.2");
		Assert.True(Play.Active("marker"));
		Play.Run("wait 15");
		// After 15 more seconds each rival, at indices 1 to 7, has one lap. The player, at index
		// 0, never moved and has none.
		int[] laps = Play.Get<rank>("rank").lapcount;
		Assert.Equal(0, laps[0]);
		for(int i = 1; i < 8; i++) Assert.Equal(1, laps[i]);
	}

	[Fact]
	public void Ranking_puts_the_player_by_waypoint_count(){
		Game.Start();
		Play.Race("game_normal", 1);
		Play.Run("wait 2");
		// A player who has not moved ranks last of 8.
		Assert.Equal(8, Play.Get<rank>("rank").ranking);
		Play.Race("game_normal", 1);
		Play.Run("touch run 5", "wait 0.5");
		rank data = Play.Get<rank>("rank");
		Assert.InRange(data.ranking, 1, 7);
		// myrank lists horse numbers in rank order, with the player as number 1, so the player's
		// own entry is at position ranking - 1. temphorses must not increase from one entry to the
		// next.
		Assert.Equal(1, data.myrank[data.ranking - 1]);
		for(int i = 1; i < 8; i++) Assert.True(data.temphorses[i - 1] >= data.temphorses[i]);
	}

	[Fact]
	public void Camera_button_and_C_key_step_through_the_views(){
		Game.Start();
		Play.Race("game_normal", 1);
		// The C key and the camera button both step the view. view1 hides the rider and the name
		// tag, and view2 shows them again. Three more steps from view2 land on view0.
		Play.Run("key C");
		Assert.True(Play.Active("view1"));
		Assert.False(Play.Active("view0"));
		Assert.False(Play.Active("rider"));
		Assert.False(Play.Active("nametag"));
		Play.Run("tap camera");
		Assert.True(Play.Active("view2"));
		Assert.False(Play.Active("view1"));
		Assert.True(Play.Active("rider"));
		Assert.True(Play.Active("nametag"));
		Play.Run("key C", "key C", "key C");
		Assert.True(Play.Active("view0"));
		Assert.False(Play.Active("nametag"));
	}

	[Fact]
	public void Pause_freezes_the_race_and_offers_resume_restart_home(){
		Game.Start();
		Play.Race("game_normal", 1);
		Play.Run("wait 1", Play.pause);
		// While paused, timeScale is 0, so Time.time and the rival's z both stay where they were.
		// The horse sound also stops.
		float z = Play.At("rival1").z, time = Time.time;
		Play.Run("wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(time, Time.time);
		Assert.Equal(z, Play.At("rival1").z);
		Assert.False(Play.Get<AudioSource>("horses").isPlaying);
		Play.Run(Play.resume, "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.True(Play.Get<AudioSource>("horses").isPlaying);
		Assert.True(Play.At("rival1").z > z);
		// With sound set to 1, resuming brings back time but not the sound.
		PlayerPrefs.SetInt("sound", 1);
		Play.Run(Play.pause, Play.resume, "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Play.Get<AudioSource>("horses").isPlaying);
		GameObject rival = Game.Find("rival1");
		// Restart loads the scene again, which gives new objects and a timeScale back at 1.
		Play.Run(Play.pause, Play.restart);
		Assert.NotSame(rival, Game.Find("rival1"));
		Assert.Equal("game_normal", Play.Scene);
		Assert.Equal(1, Time.timeScale);
		Play.Run(Play.pause, Play.home);
		Assert.Equal("menu", Play.Scene);
	}

	[Fact]
	public void Pausing_shows_the_interstitial_once_it_has_loaded(){
		// Console output is captured to check the ad log lines, and the finally block puts the old
		// writer back for later tests.
		TextWriter console = System.Console.Out;
		StringWriter output = new StringWriter();
		System.Console.SetOut(output);
		try {
			Game.Start();
			Play.Race("game_normal", 1);
			Play.Run("wait 0.1");
			Assert.Contains("Interstitial ad loaded.", output.ToString());
			Assert.DoesNotContain("Interstitial ad logged impression.", output.ToString());
			Play.Run(Play.pause);
			Assert.Contains("Interstitial ad logged impression.", output.ToString());
			Play.Run(Play.resume, Play.pause);
			// Two pauses still log only one impression.
			Assert.Single(System.Text.RegularExpressions.Regex.Matches(output.ToString(), "logged impression"));
		}
		finally {
			System.Console.SetOut(console);
		}
	}

	[Fact]
	public void Run_button_makes_the_characters_run(){
		Game.Start();
		Play.Race("game_training", 5);
		Play.Run("touch run 0.1");
		Animation carl = Play.Get<Animation>("carl"), jack = Play.Get<Animation>("jack");
		Assert.True(carl["player_runi"].enabled);
		// The run button plays player_runi on carl at speed 2 and player_run on jack.
		Assert.Equal(2, carl["player_runi"].speed);
		Assert.False(carl["player_idlei"].enabled);
		Assert.True(jack["player_run"].enabled);
	}
}

public class RuleTests {
	[Fact]
	public void Starting_offsets_order_the_grid_before_anyone_moves(){
		Game.Start();
		Play.Race("game_normal", 1);
		PlayerPrefs.SetInt("start", 0);
		Play.Run("wait 1.1");
		rank data = Play.Get<rank>("rank");
		// With start held at 0, the horses keep their grid offsets. Ties keep the lower number
		// first: the player (1) and horse 6 both have -2, and the player takes fifth place, ahead
		// of horse 6.
		Assert.Equal(new[] { -2, 0, 0, -1, -1, -2, -3, -3 }, data.horses);
		Assert.Equal(new[] { 2, 3, 4, 5, 1, 6, 7, 8 }, data.myrank);
		Assert.Equal(5, data.ranking);
	}

	/// <summary>How far the horse goes in each frame while the run button is held, then after release.</summary>
	static float[] Steps(int held, int released){
		// Touches land on the centre of the run button's screen rectangle.
		Rect r = Play.Get<GUITexture>("run").GetScreenRect();
		Vector2 run = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		float[] steps = new float[held + released];
		for(int i = 0; i < steps.Length; i++){
			// With held = 100, frame 0 is Began, frames 1 to 98 are Stationary and frame 99 is
			// Ended. Frames 100 to 209 have no touch at all.
			TouchPhase phase = i == 0 ? TouchPhase.Began : i < held - 1 ? TouchPhase.Stationary : TouchPhase.Ended;
			Input.touches = i < held ? new[] { new Touch { phase = phase, position = run } } : new Touch[0];
			float z = Play.At("horse0").z;
			// Each Engine.Frame is one frame, and the step is the change in the horse's z across
			// it.
			Engine.Frame();
			steps[i] = Play.At("horse0").z - z;
		}
		// Clearing the touches stops later tests from inheriting a held button.
		Input.touches = new Touch[0];
		return steps;
	}

	[Fact]
	public void Holding_run_speeds_up_in_bands_and_release_coasts_to_idle(){
		Game.Start();
		Play.Race("game_normal", 1);
		// levels is changed after Race and the scene is then loaded again, so the new value of
		// 0.63 is the one the scene reads.
		PlayerPrefs.SetFloat("levels", 0.63f);
		Game.Load("game_normal");
		float[] steps = Steps(100, 110);
		float[] expected = { 0.4f, 0.5f, 0.6f, 0.63f };
		for(int band = 0; band < 4; band++)
			Assert.Equal(expected[band], steps[12 + 25 * band], 3);
		// After release at frame 100, the step is 0.12 by frame 125, 0.1 by frame 162, 0.05 by
		// frame 187 and 0 by frame 205.
		Assert.Equal(0.12f, steps[125], 3);
		Assert.Equal(0.1f, steps[162], 3);
		Assert.Equal(0.05f, steps[187], 3);
		Assert.Equal(0, steps[205]);
		Assert.True(Play.Get<Animation>("horse0")["Idle03"].enabled);
	}

	[Fact]
	public void Hits_within_a_second_of_the_last_count_once(){
		Game.Start();
		Play.Race("game_hurdles", 2);
		// One obstacle is moved to z 40 at x -Scenes.Lane(8), so a single hit comes early in the
		// run. That hit hides health0 and leaves health1 shown.
		Game.Find("obstacle8_2").transform.position = new Vector3(-Scenes.Lane(8), 0, 40);
		Play.Run("touch run 2.5");
		Assert.Equal(1, Play.Get<HorseMover>("horse0").hitCount);
		Assert.False(Play.Active("health0"));
		Assert.True(Play.Active("health1"));
		Play.Run("touch run 2");
		Assert.Equal(2, Play.Get<HorseMover>("horse0").hitCount);
	}

	[Fact]
	public void Race_ends_when_the_player_has_run_the_chosen_laps(){
		Game.Start();
		Play.Race("game_normal", 1, 0, 1);
		// With one lap chosen, these run and tilt segments steer the player round the course until
		// lapcount[0] reaches 1. Half a second later the race ends.
		Play.Run("touch run 5.6", "tilt 0.143", "touch run 5", "tilt 0", "touch run 5.3", "tilt 0.143", "touch run 5");
		Assert.Equal(1, Play.Get<rank>("rank").lapcount[0]);
		Play.Run("wait 0.5");
		Assert.True(Play.Get<HorseMover>("horse0").gameover);
		Assert.True(Play.Active("result"));
	}
}
