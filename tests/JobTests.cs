/*
 * Each job of the game is driven the way the example program drives it: the scene comes from
 * Scene.Build and frames go through Engine.Frame at 1/60 s, with buttons as the only input. The
 * constructor gives every test an empty prefs file and a console captured in a StringWriter, then
 * builds a fresh program. Results are read from three places: the sprite names on the renderers,
 * the public static fields of cpu, and the "sound: name" lines written to the console. The tests
 * share static state, so they must run one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The game's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each job of the game, run through the scene that the example builds, as the player's keys would.
public class JobTests {
	Scene scene;
	/// <summary>
	/// Collects everything the game writes, including the "sound: name" line that
	/// AudioSource.PlayOneShot writes for each clip, which Sounds counts.
	/// </summary>
	readonly StringWriter console = new StringWriter();

	public JobTests () {
		// Without this, high scores saved by an earlier test or run would be read back through
		// PlayerPrefs.GetInt.
		File.Delete(PlayerPrefs.path);
		Console.SetOut(console);
		StartProgram();
	}

	// A new program: its static state as at start, and the scene built again.
	void StartProgram () {
		// Each public static field of cpu and menu gets Activator.CreateInstance of its type, so
		// numeric fields go to 0 and bool fields go to false.
		foreach (var field in typeof(cpu).GetFields(BindingFlags.Public | BindingFlags.Static).Concat(typeof(menu).GetFields(BindingFlags.Public | BindingFlags.Static)))
			field.SetValue(null, Activator.CreateInstance(field.FieldType));
		// The reset above leaves overclock at 0, so it is set back to 1.
		cpu.overclock = 1f;
		// Building again calls Engine.NewScene, so only the new scene's behaviours get frames; the
		// prefs file is not deleted here.
		scene = Scene.Build();
	}

	/// <summary>
	/// One frame per 1/60 s step while t stays below seconds; Run(0.01f) is exactly one frame,
	/// because t goes from 0 to about 0.0167.
	/// </summary>
	void Run (float seconds) { for (float t = 0; t < seconds; t += 1f / 60) Engine.Frame(1f / 60); }
	/// <summary>
	/// Each button gets its own frame, so Press("o", "o") means two frames with "o" down, never two
	/// buttons in one frame.
	/// </summary>
	void Press (params string[] buttons) { foreach (var button in buttons) Engine.Frame(1f / 60, button); }
	string Shown (string name) { return scene.renderers.First(r => r.gameObject.name == name).sprite.name; }
	/// <summary>
	/// Joins the hundreds, tens and units digits; for example "blankblank7" for a score of 7.
	/// </summary>
	string Score () { return Shown("score100") + Shown("score10") + Shown("score1"); }
	/// <summary>
	/// Trim drops a trailing carriage return, so the count works with either kind of line ending.
	/// </summary>
	int Sounds (string clip) { return console.ToString().Split('\n').Count(line => line.Trim() == "sound: " + clip); }

	// Starts a game; with still, the tentacles never leave their rest.
	void Play (bool still = true) {
		// Set on the scene's own cpu component before any frame runs; Play then runs half a second
		// before the single start frame.
		if (still) scene.cpu.delay = 1000f;
		Run(0.5f);
		Press("start");
	}

	[Fact]
	public void Attract_shows_reset_then_demo_and_switches_game () {
		// Saved to the file before any frame runs, so the attract screen reads 12 for game A and
		// 345 for game B.
		PlayerPrefs.SetInt("HScoreA", 12);
		PlayerPrefs.SetInt("HScoreB", 345);
		PlayerPrefs.Save();
		Run(0.2f);
		Assert.Equal("ten_1=0 ten_2=0 ten_3=0 ten_4=0 diver=0 lives=0 mode=blank score100=blank score10=blank score1=blank resetObj zoom=5", scene.Screen());
		Run(0.5f);
		// The high score 12 shows as "blank12" with its leading zero blanked, while 345 fills all
		// three digits.
		Assert.Equal(("0", "3", "GAME A", "blank12"), (Shown("diver"), Shown("lives"), Shown("mode"), Score()));
		Assert.True(scene.cpu.octopusObj.activeSelf && !scene.cpu.resetObj.activeSelf);
		Run(0.15f);
		Assert.Equal("1", Shown("diver"));
		Run(0.4f);
		Assert.True(cpu.ten_1 > 0 && cpu.ten_2 > 0 && cpu.ten_3 > 0 && cpu.ten_4 > 0);
		Press("up");
		Run(0.1f);
		Assert.Equal(("GAME B", "345"), (Shown("mode"), Score()));
		Press("down");
		Run(0.1f);
		Assert.Equal(("GAME A", "blank12"), (Shown("mode"), Score()));
	}

	[Fact]
	public void Play_moves_the_diver_grabs_and_banks_gold () {
		scene.cpu.delay = 1000f;
		Run(0.35f);
		Press("start");
		// A start pressed at 0.35 s, before the attract sequence is over, sets the static reset
		// flag.
		Assert.True(cpu.reset);
		Play();
		Assert.Equal(("blankblank0", "3", "1"), (Score(), Shown("lives"), Shown("diver")));
		// Set by hand so that a single banked point crosses 200; the test then expects lives to
		// show 3 again.
		cpu.score = 199;
		cpu.diver_lives = 1;
		Press("o", "o", "o", "o", "o", "o");
		Run(0.35f);
		Assert.Equal(("200", "3", "13"), (Score(), Shown("lives"), Shown("diver")));
		Press("o");
		Run(0.35f);
		Assert.Equal("201", Score());
		Press("left", "left", "left", "left", "left");
		Run(0.6f);
		Assert.Equal(("204", "1"), (Score(), Shown("diver")));
		// Ticks are counted from this point, so only the sounds of the next second are compared.
		int ticks = Sounds("tick");
		Run(1f);
		Assert.InRange(Sounds("tick") - ticks, 3, 4);
	}

	[Fact]
	public void Caught_diver_loses_a_life_and_game_over_keeps_the_high_score () {
		Play();
		Press("o", "o", "o", "o", "o");
		// Stretches the fourth tentacle fully while the diver stands where it reaches, which
		// should play take01 within a few frames.
		cpu.ten_4 = 3;
		Run(0.1f);
		Assert.Equal((1, "2"), (Sounds("take01"), Shown("ten_2")));
		Run(1.6f);
		Assert.Equal(("2", "1"), (Shown("lives"), Shown("diver")));
		cpu.diver_lives = 1;
		cpu.score = 7;
		Press("o", "o", "o", "o", "o");
		Run(2f);
		Assert.Equal(("0", "18"), (Shown("lives"), Shown("diver")));
		Press("o");
		Assert.Equal("18", Shown("diver"));
		Press("start");
		Run(0.4f);
		Assert.True(cpu.reset && scene.cpu.octopusObj.activeSelf);
		// A second start of the program, without deleting the prefs file: the 7 saved at game over
		// comes back as the game A high score.
		StartProgram();
		Run(0.4f);
		Assert.Equal("blankblank7", Score());
	}

	[Fact]
	public void Reaching_999_loops_the_finish_and_the_next_game_hides_it () {
		Play();
		// Set close to the maximum, so banking once reaches 999.
		cpu.score = 998;
		Press("o", "o", "o", "o", "o", "o");
		Run(0.2f);
		Assert.Equal((1, "999"), (Sounds("fin"), Score()));
		Assert.True(scene.cpu.finish.activeSelf);
		Run(0.6f);
		Assert.Equal(("1", "999"), (Shown("finish"), Score()));
		Assert.Equal(999, PlayerPrefs.GetInt("HScoreA", 0));
		Press("start");
		Run(0.5f);
		Assert.True(cpu.reset && scene.cpu.octopusObj.activeSelf);
		Press("start");
		Run(0.1f);
		Assert.Equal("blankblank0", Score());
		Assert.False(scene.cpu.finish.activeSelf);
	}

	[Fact]
	public void Pause_stops_play_until_start_again () {
		Play(still: false);
		Run(1f);
		Press("start");
		// Snapshot taken right after pausing; two seconds of frames and a press of "o" must leave
		// every value as it was.
		var before = (cpu.ten_1, cpu.ten_2, cpu.ten_3, cpu.ten_4, cpu.diver);
		Run(2f);
		Press("o");
		Assert.True(scene.cpu.pause.activeSelf);
		Assert.Equal(before, (cpu.ten_1, cpu.ten_2, cpu.ten_3, cpu.ten_4, cpu.diver));
		Press("start", "o");
		Assert.False(scene.cpu.pause.activeSelf);
		Assert.Equal(2, cpu.diver);
		// A jump paused midway waits for the pause to end.
		StartProgram();
		Play();
		Press("o", "o", "o", "o", "o", "o", "start");
		Run(0.5f);
		Assert.Equal(("blankblank0", true), (Score(), cpu.stop));
		Press("start");
		Run(0.35f);
		Assert.Equal("blankblank1", Score());
	}

	[Fact]
	public void Pause_menu_rows_change_their_settings () {
		Play();
		Press("start");
		// The selected row has alpha 0.7 and the others 0.2; the first row starts selected.
		Assert.Equal(new[] { 0.7f, 0.2f, 0.2f, 0.2f }, scene.rows.Select(row => row.color.a));
		Press("o");
		Assert.Equal("OVERCLOCK            1.01 X", scene.rows[0].text);
		Press("left", "left");
		Assert.Equal(1f, cpu.overclock);
		// 301 presses up and 310 down must still end near 1; the range allows for float rounding
		// over the many steps.
		Press(Enumerable.Repeat("o", 301).ToArray());
		Press(Enumerable.Repeat("left", 310).ToArray());
		Assert.InRange(cpu.overclock, 0.995f, 1.005f);
		Press("down", "o");
		Assert.Equal((0.7f, "GHOST                ON"), (scene.rows[1].color.a, scene.rows[1].text));
		Assert.True(scene.ghost.activeSelf);
		Press("down", "o");
		Assert.Equal((2.72f, "ZOOM                ON"), (scene.camera.orthographicSize, scene.rows[2].text));
		Press("down", "o");
		Run(0.1f);
		Assert.False(scene.cpu.pause.activeSelf);
		Assert.True(cpu.reset && scene.cpu.resetObj.activeSelf);
	}

	// The rules that the jobs rest on.

	[Fact]
	public void Speed_grows_with_score_overclock_and_in_game_b () {
		Play();
		// TimeTick is read after each Run, so each reading comes from a frame that already used
		// the new score, overclock or game mode.
		float atStart = scene.cpu.TimeTick;
		cpu.score = 150;
		Run(0.1f);
		float at150 = scene.cpu.TimeTick;
		cpu.overclock = 1.5f;
		Run(0.1f);
		Assert.True(at150 > atStart && scene.cpu.TimeTick > at150);
		cpu.overclock = 1f;
		cpu.gameMode = true;
		Run(0.1f);
		Assert.True(scene.cpu.TimeTick > at150);
	}

	[Fact]
	public void Ten_1_outward_wave_skips_its_first_arm () {
		Play();
		// ten_1_mode false with no delay makes ten_1 step once a frame; the recorded values go 1,
		// then 4 to 6 and back, then 1 and 0, never passing through 2 or 3.
		scene.cpu.ten_1_mode = false;
		scene.cpu.ten_1_delay = 0f;
		var seen = new List<int>();
		for (int i = 0; i < 8; i++) { Run(0.01f); seen.Add(cpu.ten_1); }
		Assert.Equal(new[] { 1, 4, 5, 6, 5, 4, 1, 0 }, seen);
	}

	/// <summary>
	/// Clears all four tentacles, puts the diver at the given place, applies one stretch and runs
	/// exactly one frame; only a diverTake of 4 counts as caught.
	/// </summary>
	bool Caught (Action stretch, int place, int take = 0) {
		cpu.ten_1 = cpu.ten_2 = cpu.ten_3 = cpu.ten_4 = 0;
		cpu.diver = place;
		scene.cpu.diverTake = take;
		stretch();
		Run(0.01f);
		return scene.cpu.diverTake == 4;
	}

	[Fact]
	public void Only_a_fully_stretched_tentacle_over_the_diver_catches_him () {
		Play();
		// Each tentacle value catches at two places that are 7 apart, such as 2 and 9 for ten_1 at
		// 3.
		Assert.True(Caught(() => cpu.ten_1 = 3, 2) && Caught(() => cpu.ten_1 = 3, 9));
		Assert.True(Caught(() => cpu.ten_1 = 6, 3) && Caught(() => cpu.ten_1 = 6, 10));
		Assert.True(Caught(() => cpu.ten_2 = 5, 4) && Caught(() => cpu.ten_2 = 5, 11));
		Assert.True(Caught(() => cpu.ten_3 = 4, 5) && Caught(() => cpu.ten_3 = 4, 12));
		Assert.True(Caught(() => cpu.ten_4 = 3, 6) && Caught(() => cpu.ten_4 = 3, 13));
		Assert.True(Caught(() => cpu.ten_4 = 3, 16, take: 1));
		// Misses: ten_1 at 3 over place 3, and ten_4 one step short of 3 over place 6.
		Assert.False(Caught(() => cpu.ten_1 = 3, 3) || Caught(() => cpu.ten_4 = 2, 6));
	}
}
