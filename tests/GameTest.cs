using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scenes share Unity's singletons and the stand-in's statics: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A fresh game in the scene that example/ builds, played by clicks and ticks.
public abstract class GameTest : IDisposable {

	// the tests' own saved keys, never the player's
	protected static readonly string prefsFile = Path.GetTempFileName();

	/// <summary>
	/// It stays null until Load, and Dispose allows for a test that never loads.
	/// </summary>
	protected Scene scene;

	protected GameTest () {
		// The path is set before DeleteAll, so only the tests' file is wiped.
		PlayerPrefs.path = prefsFile;
		PlayerPrefs.DeleteAll();
		// A fixed seed makes every run play out the same.
		UnityEngine.Random.InitState(7);
	}

	protected void Load () {
		scene = Scene.Load();
	}

	// quits, then starts the program anew: its keys come from the saved file
	protected void Restart () {
		scene.Quit();
		// This points the new scene at the same file before it loads.
		PlayerPrefs.path = prefsFile;
		Load();
	}

	public void Dispose () {
		scene?.Quit();
		File.Delete(prefsFile);
	}

	protected void Click (params string[] names) {
		// The message names the step, so a failed chain shows where it stopped.
		foreach (string name in names)
			Assert.True(scene.Click(name), name + " is not there");
	}

	protected string Text (string name) {
		return scene.Find(name).GetComponent<Text>().text;
	}

	protected bool Shown (string name) {
		return scene.Find(name).activeInHierarchy;
	}

	protected bool AnimOn (string id) {
		return scene.Find(id).GetComponent<Animator>().GetBool("on");
	}

	protected int Indicator (string name) {
		return scene.Find(name).GetComponent<Animator>().GetInteger("state");
	}

	protected string Sprite (string name) {
		Image image = scene.Find(name).GetComponent<Image>();
		// When an override sprite is set, it is the one the Image draws.
		return (image.overrideSprite != null ? image.overrideSprite : image.sprite).name;
	}

	protected void AssertResources (string point, string component, string memory) {
		// Comparing one array reports all three values when any of them differs.
		Assert.Equal(new[] {point, component, memory}, new[] {Text("txtPoint"), Text("txtComponent"), Text("txtMemory")});
	}
}
