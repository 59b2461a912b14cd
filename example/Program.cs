// The host's part, which the engine does in the real game: it lays out the scenes, runs the frames,
// turns typed commands into taps, keys and waiting, and prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;

public static class Host {
	public const float Step = 0.02f;

	// Lays out the menu and lets it settle for a few frames.
	public static void Start() {
		Scenes.Register();
		Engine.Start(0);
		Run("wait 0.1");
	}

	// One command: "tap NAME", "key NAME" or "wait SECONDS"; answers with the screen.
	public static string Run(string command) {
		string[] words = command.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1].Trim() : "";
		KeyCode key;
		float seconds;
		if (words[0] == "tap") {
			GameObject target = GameObject.Find(arg);
			if (!target) return "nothing named " + arg + " is on the screen";
			Engine.Frame(Step, KeyCode.Mouse0, Camera.main.WorldToScreenPoint(target.transform.position));
		}
		else if (words[0] == "key" && Enum.TryParse(arg, out key) && Enum.IsDefined(key))
			Engine.Frame(Step, key, new Vector3());
		else if (words[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			for (int i = 0; i < Math.Round(seconds / Step) && !Engine.quit; i++) Engine.Frame(Step, null, new Vector3());
		else
			return "unknown command: " + command + " (tap NAME, key Escape|U, wait SECONDS)";
		string screen = Engine.Describe();
		Engine.heard.Clear();
		return screen;
	}

	static void Main() {
		Start();
		Console.WriteLine(Engine.Describe());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			if (line.Trim() != "") Console.WriteLine(Host.Run(line));
	}
}
