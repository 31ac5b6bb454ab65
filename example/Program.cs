// Plays Unity's part: loads the scene, then reads typed commands and prints what the screen shows after each.
using System;
using System.Globalization;
using UnityEngine;

public static class Program {

	// -screen-width and -screen-height set the screen's size, as they do for a Unity player
	public static void Main (string[] args) {
		Screen.SetResolution(Option(args, "-screen-width", Screen.width), Option(args, "-screen-height", Screen.height), true);
		Scene scene = Scene.Load();
		Console.Write(scene.Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			string[] word = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string command = word.Length > 0 ? word[0] : "";
			string name = word.Length > 1 ? word[1] : "";
			if (command == "quit")
				break;
			if (command == "click" && !scene.Click(name)) {
				Console.WriteLine(name + " is not there");
				continue;
			}
			if (command == "wait" && float.TryParse(name, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
				scene.Wait(seconds);
			else if (command != "click") {
				Console.WriteLine("commands: click NAME, wait SECONDS, quit");
				continue;
			}
			Console.WriteLine("---");
			Console.Write(scene.Show());
		}
		scene.Quit();
	}

	private static int Option (string[] args, string name, int otherwise) {
		int at = Array.IndexOf(args, name);
		return at >= 0 && at + 1 < args.Length ? int.Parse(args[at + 1]) : otherwise;
	}
}
