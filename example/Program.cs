// Plays Unity's part: loads the scene, then reads typed commands and prints what the screen shows after each.
using System;
using System.Globalization;

public static class Program {

	public static void Main () {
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
}
