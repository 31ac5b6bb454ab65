/*
 * Lets time pass and checks what the ticks change: the ANN's points, and reliability wearing down
 * to a breakdown.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TickTests : GameTest {

	[Fact]
	public void AnnAddsItsPointGenerationAtEveryTick () {
		Load();
		scene.Wait(3);
		// 24 points in 3 seconds, added to the starting 1000.
		Assert.Equal("1024", Text("txtPoint"));
	}

	[Fact]
	public void ReliabilityWearsLogsOnceWhenLowAndBreaksDownAtZero () {
		// The key is set before Load, so the oxygen generator starts at 3 and wears out within the
		// 30 seconds.
		PlayerPrefs.SetInt("O2GENERATOR_RELIABILITY", 3);
		Load();
		scene.Wait(30);
		string log = Text("txtLog");
		// The low reliability warning is logged just once.
		Assert.Single(Regex.Matches(log, "Reliability is low on Oxygen Generator"));
		Assert.Contains("Oxygen Generator break down.", log);
		Assert.Equal("Oxygen Generator break down.", Text("txtMessageBox"));
		Click("btnNav4");
		Assert.False(AnimOn("O2GENERATOR"));

		// a stopped module does not wear
		Click("PLANTATION", "btnTabMaintenance");
		Assert.Equal("Reliability: 100", Text("txtDetailStat0"));
	}
}
