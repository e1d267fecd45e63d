// The game's start. It does the engine's part, in code: builds the one scene, runs its frames in real
// time and turns keys into the input buttons. Sprites and sounds are blank placeholders with names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UnityEngine;

public class Scene {
	public cpu cpu;
	public GameObject ghost;
	public Camera camera;
	public List<SpriteRenderer> renderers = new List<SpriteRenderer>();
	public List<TextMesh> rows = new List<TextMesh>();

	static readonly Dictionary<ConsoleKey, string> buttons = new Dictionary<ConsoleKey, string> {
		{ ConsoleKey.Enter, "start" }, { ConsoleKey.UpArrow, "up" }, { ConsoleKey.DownArrow, "down" },
		{ ConsoleKey.LeftArrow, "left" }, { ConsoleKey.RightArrow, "o" } };

	public static void Main () {
		var scene = Build();
		string shown = null;
		while (true) {
			var pressed = new List<string>();
			while (Console.KeyAvailable) {
				// ReadKey(true) keeps the key off the console. Keys outside the table are dropped,
				// and every mapped key since the last frame counts as pressed in this one.
				if (buttons.TryGetValue(Console.ReadKey(true).Key, out string button)) pressed.Add(button);
			}
			// Each frame is told exactly 1/60 s, however long the loop actually took.
			Engine.Frame(1f / 60, pressed.ToArray());
			string now = scene.Screen();
			// Printing only when the line changes keeps the console from getting one line per
			// frame.
			if (now != shown) Console.WriteLine(shown = now);
			Thread.Sleep(16);
		}
	}

	public static Scene Build () {
		// Build runs again for each new program in the tests, so behaviours from an earlier scene
		// must go first.
		Engine.NewScene();
		var scene = new Scene();
		var game = new GameObject("cpu");
		var cpu = scene.cpu = game.AddComponent<cpu>();
		cpu.audio1 = game.AddComponent<AudioSource>();
		cpu.tick = new AudioClip { name = "tick" };
		cpu.tac = new AudioClip { name = "tac" };
		cpu.take01 = new AudioClip { name = "take01" };
		cpu.take02 = new AudioClip { name = "take02" };
		cpu.fin = new AudioClip { name = "fin" };
		cpu.multiple = 1f;
		cpu.delay = 0.3f;
		cpu.delay_min = 0f;
		cpu.delay_max = 0.6f;
		cpu.diver_speed = 1f;
		cpu.resetObj = new GameObject("resetObj");
		cpu.octopusObj = new GameObject("octopus");

		scene.Add<ten_1>("ten_1").tentacle = Sprites(7);
		scene.Add<ten_2>("ten_2").tentacle = Sprites(6);
		scene.Add<ten_3>("ten_3").tentacle = Sprites(5);
		scene.Add<Ten_4>("ten_4").tentacle = Sprites(4);
		scene.Add<diver>("diver").tentacle = Sprites(19);
		scene.Add<lives>("lives").tentacle = Sprites(4);
		scene.Add<GameMode>("mode").mode = new[] { new Sprite { name = "GAME A" }, new Sprite { name = "GAME B" }, new Sprite { name = "blank" } };
		foreach (int place in new[] { 100, 10, 1 }) {
			var digit = scene.Add<number>("score" + place);
			digit.tentacle = Sprites(11);
			// Eleven frames: 0 to 9 for digits and frame 10, renamed blank, for an unlit place. A
			// score of 12 shows as "blank12".
			digit.tentacle[10].name = "blank";
			digit.numberPos = place;
			// The ones place gets 0, so even a score of 0 shows there ("blankblank0").
			digit.TurnOnAt = place == 1 ? 0 : place;
		}
		var finish = scene.Add<finish_anim>("finish");
		finish.tentacle = Sprites(7);
		cpu.finish = finish.gameObject;
		cpu.finish.SetActive(false);

		cpu.pause = new GameObject("pause");
		var menu = cpu.pause.AddComponent<menu>();
		menu.cam = new GameObject("camera");
		scene.camera = menu.cam.AddComponent<Camera>();
		scene.camera.orthographicSize = 5f;
		menu.ghoust = scene.ghost = new GameObject("ghost");
		scene.ghost.SetActive(false);
		for (int i = 0; i < 4; i++) {
			// The rows are children of pause. While pause is inactive, their behaviours get no
			// frames.
			var row = new GameObject("row" + i, cpu.pause);
			scene.rows.Add(row.AddComponent<TextMesh>());
			row.AddComponent<textAlpha>().number = i;
		}
		scene.rows[3].text = "RESET";
		cpu.pause.SetActive(false);
		return scene;
	}

	/// <summary>
	/// Renderers are listed in creation order, which is the order Screen prints them.
	/// </summary>
	T Add<T> (string name) where T : MonoBehaviour, new() {
		var obj = new GameObject(name);
		renderers.Add(obj.AddComponent<SpriteRenderer>());
		return obj.AddComponent<T>();
	}

	static Sprite[] Sprites (int count) {
		return Enumerable.Range(0, count).Select(i => new Sprite { name = i.ToString() }).ToArray();
	}

	// One line of what the screen shows.
	public string Screen () {
		// A renderer counts only while its object and all its parents are active.
		var shown = renderers.Where(r => r.gameObject.activeInHierarchy).Select(r => r.gameObject.name + "=" + r.sprite.name);
		var objects = new[] { cpu.finish, cpu.pause, ghost, cpu.resetObj, cpu.octopusObj }.Where(o => o.activeSelf).Select(o => o.name);
		// Each menu row is shown with its alpha, and only while the pause menu is up.
		var menuRows = cpu.pause.activeSelf ? rows.Select(r => "[" + r.text + " " + r.color.a + "]") : new string[0];
		return string.Join(" ", shown.Concat(objects).Append("zoom=" + camera.orthographicSize).Concat(menuRows));
	}
}
