// Does Unity's part: registers the scenes, loads the first one, runs frames and turns typed
// commands into a player's taps, swipes and Back key (see README).
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Program {
	public static void Main() {
		Start();
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit";) Command(line);
	}

	public static void Start() {
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("Menuutama");
		Engine.Frame();
	}

	public static void Command(string line) {
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault()) {
			case "click": click(words[1]); break;
			case "swipe": swipe(number(words[1]), number(words[2])); break;
			case "back":
				Input.escape = true;
				Engine.Frame();
				break;
			case "wait":
				for (int i = (int)Math.Round(number(words[1]) / Time.deltaTime); i > 0; i--) Engine.Frame();
				break;
			case "show": show(); break;
			case null: break;
			default: Console.WriteLine("commands: click METHOD, swipe DX DY, back, wait SECONDS, show, quit"); break;
		}
	}

	static float number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

	// A tap on the button wired to the method: the loaded scene's script that has it is called.
	static void click(string method) {
		var flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		var script = Engine.scripts().FirstOrDefault(s => s.GetType().GetMethod(method, flags) != null);
		if (script == null) Console.WriteLine("no button calls " + method);
		else script.GetType().GetMethod(method, flags).Invoke(script, null);
		Engine.Frame();
	}

	// The finger goes down at (400, 300), moves by (dx, dy) over 5 frames, and lifts.
	static void swipe(float dx, float dy) {
		Input.mousePosition = new Vector3(400, 300, 0);
		Input.down = Input.held = true;
		Engine.Frame();
		for (int i = 1; i <= 5; i++) {
			Input.mousePosition = new Vector3(400 + dx * i / 5, 300 + dy * i / 5, 0);
			Engine.Frame();
		}
		Input.held = false;
		Input.up = true;
		Engine.Frame();
	}

	static void show() {
		foreach (var go in Engine.objects) {
			var text = go.GetComponent<Text>();
			if (text != null) Console.WriteLine(go.name + ": " + text.text);
			var canvas = go.GetComponent<Canvas>();
			if (canvas != null && canvas.enabled) Console.WriteLine(go.name + " shown");
		}
	}
}
