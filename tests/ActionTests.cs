/*
 * Runs each module action of the detail panel (upgrade, repair, maintenance check, shutdown and
 * restart) by clicking a room's btnNav, a module, a tab and then btnAction, and lets game time
 * pass with scene.Wait. After each step it checks the resources the action takes and gives back,
 * the progress and log texts, and the module's animator parameters.
 */
using Xunit;

public class ActionTests : GameTest {

	[Fact]
	public void UpgradeTakesItsCostRunsAndGivesTheMemoryBack () {
		Load();
		// POWERPLANT2's upgrade lists 600 points, 50 components and 22 memory, so 1000, 1000 and
		// 10/100 become 400, 950 and 32/100.
		Click("btnNav0", "POWERPLANT2", "btnAction");
		AssertResources("400", "950", "32/100");
		Assert.Equal("Upgrading to level 2", Text("txtDetailProgTitle"));
		// The upgrade takes 60 seconds, so 30 of them show as half done.
		scene.Wait(30);
		Assert.Equal("50% done", Text("txtDetailProg"));
		scene.Wait(31);
		Assert.Contains("Power Plant-2 is upgraded to level 2.", Text("txtLog"));
		// 61 seconds pass the 60 the upgrade needs. Meanwhile the ANN adds 8 points a second, so
		// 400 + 61 x 8 = 888, and the 22 memory comes back.
		AssertResources("888", "950", "10/100");
		Assert.Equal("Cost of upgrade to level 3", Text("txtDetailCostTitle"));
	}

	[Fact]
	public void RepairPowersTheModuleOn () {
		Load();
		Click("btnNav0", "POWERPLANT1", "btnTabMaintenance", "btnAction");
		// The repair takes 500 points, 400 components and 5.5 memory, and it needs 20 seconds, so
		// 21 finish it.
		AssertResources("500", "600", "15.5/100");
		scene.Wait(21);
		Assert.Contains("Power Plant-1 is repaired.", Text("txtLog"));
		Assert.True(AnimOn("POWERPLANT1"));
		Assert.Equal(2, Indicator("animDetailIndicator"));
		Assert.Equal("Reliability: 100", Text("txtDetailStat0"));
		Assert.Equal("10/100", Text("txtMemory"));
	}

	[Fact]
	public void MaintenanceCheckRestoresReliability () {
		Load();
		Click("btnNav0", "POWERPLANT2", "btnTabMaintenance", "btnAction");
		Assert.Equal("Maintenance check is in progress...", Text("txtDetailProgTitle"));
		scene.Wait(61);
		Assert.Contains("Power Plant-2 maintenance is completed.", Text("txtLog"));
		Assert.Equal("Reliability: 100", Text("txtDetailStat0"));
	}

	[Fact]
	public void ShutdownAndRestartSwitchThePower () {
		Load();
		Click("btnNav0", "POWERPLANT2", "btnTabOnOff", "btnAction");
		Assert.Equal("System shutdown is in progress...", Text("txtDetailProgTitle"));
		scene.Wait(11);
		Assert.Contains("Power Plant-2 shutdown is completed.", Text("txtLog"));
		Assert.False(AnimOn("POWERPLANT2"));
		Assert.Equal(1, Indicator("animDetailIndicator"));

		Click("btnAction");
		Assert.Equal("System restart is in progress...", Text("txtDetailProgTitle"));
		scene.Wait(11);
		Assert.Contains("Power Plant-2 restart is completed.", Text("txtLog"));
		Assert.True(AnimOn("POWERPLANT2"));
		Assert.Equal(2, Indicator("animDetailIndicator"));
	}

	[Fact]
	public void CancelGivesBackWhatTheActionTook () {
		Load();
		Click("btnNav0", "POWERPLANT2", "btnAction");
		scene.Wait(10);
		Click("btnCancel");
		// Ten seconds of the ANN's 8 points make 1080, and the 600 points, 50 components and 22
		// memory all came back.
		AssertResources("1080", "1000", "10/100");
		Assert.Equal("Cost of upgrade to level 2", Text("txtDetailCostTitle"));

		Click("POWERPLANT1", "btnTabMaintenance", "btnAction", "btnCancel");
		AssertResources("1080", "1000", "10/100");
		Assert.Equal("Cost of system repair", Text("txtDetailCostTitle"));
		// Cancelled at once, the 20-second repair never ends, so after 30 seconds the module is
		// still off.
		scene.Wait(30);
		Assert.False(AnimOn("POWERPLANT1"));
	}

	[Fact]
	public void AnActionBeyondThePointsOrTheMemoryIsRefused () {
		Load();
		Click("btnNav0", "POWERPLANT1", "btnTabMaintenance", "btnAction");
		// After the repair only 500 points are left, too few for the ANN upgrade, so the box shows
		// and nothing is taken.
		Click("btnNav2", "ANN", "btnAction");
		Assert.True(Shown("pnlMessageBox"));
		Assert.Equal("Not enough resources", Text("txtMessageBox"));
		Assert.Equal("OK", Text("txtMessageBoxBtn"));
		AssertResources("500", "600", "15.5/100");
		Assert.Equal("Cost of upgrade to level 2", Text("txtDetailCostTitle"));
		Click("btnMessageBox");
		Assert.False(Shown("pnlMessageBox"));

		// 15.5 + 3 x 27.5 is 98: a fourth check is past 100
		Click("btnNav1", "BATTERY1", "btnTabMaintenance", "btnAction", "BATTERY2", "btnTabMaintenance", "btnAction");
		Click("BATTERY3", "btnTabMaintenance", "btnAction", "BATTERY4", "btnTabMaintenance", "btnAction");
		Assert.True(Shown("pnlMessageBox"));
		Assert.Equal("Not enough resources", Text("txtMessageBox"));
		// No time passes between these clicks, so the ANN adds nothing: the three checks took 100
		// points each and no components.
		AssertResources("200", "600", "98/100");
		Assert.Equal("Cost of maintenance check", Text("txtDetailCostTitle"));
	}
}
