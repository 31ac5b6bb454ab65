/*
 * Checks that quitting saves the game through the tests' PlayerPrefs file and that a restart
 * resumes from it, even with an action still running. It also checks that the power plant
 * descriptions come from rules.xml in the data folder, not from the script's own text.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using UnityEngine;
using Xunit;

public class SaveAndRulesTests : GameTest {

	[Fact]
	public void QuittingSavesTheGameAndTheNextStartResumesIt () {
		Load();
		Click("btnNav0", "POWERPLANT1", "btnTabMaintenance", "btnAction");
		scene.Wait(21);
		Click("POWERPLANT2", "btnAction");
		scene.Wait(61);
		SoundManager.instance.levelMusic = 0.8f;
		// The texts are read before Restart so the resumed scene can be compared with them.
		string[] resources = {Text("txtPoint"), Text("txtComponent"), Text("txtMemory")};

		Restart();
		AssertResources(resources[0], resources[1], resources[2]);
		Assert.Equal(0.8f, scene.Find("audioAmbient").GetComponent<AudioSource>().volume);
		Click("btnNav0");
		Assert.True(AnimOn("POWERPLANT1"));
		Click("POWERPLANT2");
		Assert.Equal("Cost of upgrade to level 3", Text("txtDetailCostTitle"));

		// without the saved file: a fresh game
		scene.Quit();
		File.Delete(prefsFile);
		// With the file gone the restart finds no keys and starts at the default resources.
		Restart();
		AssertResources("1000", "1000", "10/100");
		Click("btnNav0");
		Assert.False(AnimOn("POWERPLANT1"));
	}

	[Fact]
	public void AnActionInProgressAtQuitGoesOnAfterResuming () {
		Load();
		Click("btnNav0", "POWERPLANT2", "btnAction");
		scene.Wait(20);
		Restart();
		Click("btnNav0", "POWERPLANT2");
		Assert.Equal("Upgrading to level 2", Text("txtDetailProgTitle"));
		// 20 of the upgrade's 60 seconds had passed, which gives 33%, and the 22 memory is still
		// held.
		Assert.Equal("33% done", Text("txtDetailProg"));
		Assert.Equal("32/100", Text("txtMemory"));
		// 20 + 41 = 61 seconds pass the 60, and the memory comes back.
		scene.Wait(41);
		Assert.Contains("Power Plant-2 is upgraded to level 2.", Text("txtLog"));
		Assert.Equal("10/100", Text("txtMemory"));
	}

	[Fact]
	public void ThePowerPlantsShowTheDescriptionOfTheRulesFile () {
		string rules = XDocument.Load(Path.Combine(Application.dataPath, "rules.xml")).Descendants("POWERPLANT_DESC").Single().Value;
		Load();
		Click("btnNav0", "POWERPLANT1");
		Assert.Equal(rules, Text("txtDetailDesc"));
		Click("POWERPLANT2");
		Assert.Equal(rules, Text("txtDetailDesc"));
		// The script's own description differs, so the panel text must come from the rules file.
		Assert.NotEqual(new PowerPlantScript(2).mod.desc, rules);
	}
}
