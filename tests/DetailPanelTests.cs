/*
 * Reads a module's detail panel in each of its states and tabs. Rows collects, in order, the shown
 * rows of a numbered text group such as txtDetailCost0 to txtDetailCost3. A running module offers
 * costs and stats, a broken one asks for its repair, and a busy one shows its progress. A stopped
 * one offers only a restart, and a module at its top level or of a fixed kind offers no action.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class DetailPanelTests : GameTest {

	private string[] Rows (string name) {
		// Hidden rows are left out, so a panel showing one line gives a one-item array.
		return Enumerable.Range(0, 4).Select(i => name + i).Where(Shown).Select(Text).ToArray();
	}

	[Fact]
	public void RunningModuleOffersUpgradeMaintenanceAndShutdown () {
		Load();
		Click("btnNav0", "POWERPLANT2");
		Assert.Equal("Power Plant-2", Text("txtDetailTitle"));
		Assert.Equal("Cost of upgrade to level 2", Text("txtDetailCostTitle"));
		Assert.Equal(new[] {"Memory: 22", "Research points: -600", "Components: -50", "Time: 60"}, Rows("txtDetailCost"));
		Assert.Equal("Stats after upgrade", Text("txtDetailStatTitle"));
		// Each stat row shows the current value, then, after >, the value at level 2.
		Assert.Equal(new[] {"Generation Efficiency: 52 > 54", "Memory Consumption: 1 > 1.5", "Electricity Generation: 700 > 800"}, Rows("txtDetailStat"));
		Assert.False(Shown("pnlDetailReq") || Shown("pnlDetailProg"));
		// The indicator state is 2 for a running module, 0 for a broken one and 1 for a stopped
		// one, as the other tests show.
		Assert.Equal(2, Indicator("animDetailIndicator"));
		Assert.Equal(0, Indicator("animDetailIndicator2"));

		Click("btnTabMaintenance");
		Assert.Equal("Cost of maintenance check", Text("txtDetailCostTitle"));
		Assert.Equal(new[] {"Reliability: 55"}, Rows("txtDetailStat"));
		Click("btnTabOnOff");
		Assert.Equal("Cost of systen shutdown", Text("txtDetailCostTitle"));
		Assert.False(Shown("pnlDetailStat"));
	}

	[Fact]
	public void BrokenModuleAsksForRepairThenShowsItsProgress () {
		Load();
		Click("btnNav0", "POWERPLANT1");
		// A broken module must be repaired before it can be upgraded: the repair shows as an
		// unticked [ ] row, and there is no cost panel.
		Assert.Equal("Requirement for upgrading to level 2", Text("txtDetailReqTitle"));
		Assert.Equal(new[] {"[ ] Repair Power Plant-1"}, Rows("txtDetailReq"));
		Assert.Equal("Current stats - level 1", Text("txtDetailStatTitle"));
		Assert.False(Shown("pnlDetailCost"));
		Assert.Equal(0, Indicator("animDetailIndicator"));
		Click("btnTabOnOff");
		Assert.Equal(new[] {"[ ] Repair Power Plant-1"}, Rows("txtDetailReq"));
		Click("btnTabMaintenance");
		Assert.Equal("Cost of system repair", Text("txtDetailCostTitle"));

		// busy
		Click("btnAction");
		scene.Wait(5);
		Assert.Equal("Repair procedure is in progress...", Text("txtDetailProgTitle"));
		// Five of the repair's 20 seconds give 25%.
		Assert.Equal("25% done", Text("txtDetailProg"));
		Assert.False(Shown("pnlDetailCost"));
		Click("btnTabOnOff");
		// While an action runs, the on/off tab waits for it to finish.
		Assert.Equal(new[] {"[ ] Process Completion"}, Rows("txtDetailReq"));
	}

	[Fact]
	public void StoppedModuleOffersOnlyItsRestart () {
		Load();
		Click("btnNav4", "PLANTATION");
		Assert.Equal("This system is not upgradeable", Text("txtDetailReqTitle"));
		Assert.Empty(Rows("txtDetailReq"));
		// A stopped module consumes nothing.
		Assert.Equal(new[] {"Memory Consumption: 0", "Electricity Consumption: 0"}, Rows("txtDetailStat"));
		Assert.Equal(1, Indicator("animDetailIndicator"));
		Click("btnTabMaintenance");
		Assert.Equal(new[] {"[ ] System Restart"}, Rows("txtDetailReq"));
		Click("btnTabOnOff");
		Assert.Equal("Cost of system restart", Text("txtDetailCostTitle"));
	}

	[Fact]
	public void FullyUpgradedLowAndFixedModulesOfferNothing () {
		// Keys set before Load are read by the new scene, so BATTERY1 starts at level 5.
		PlayerPrefs.SetInt("BATTERY1_LEVEL", 5);
		PlayerPrefs.SetInt("BATTERY1_RELIABILITY", 40);
		Load();
		Click("btnNav1", "BATTERY1");
		Assert.Equal("This system is fully upgraded", Text("txtDetailReqTitle"));
		Assert.Equal("Current stats - level 5", Text("txtDetailStatTitle"));
		Assert.False(Shown("pnlDetailCost"));
		Assert.Equal(1, Indicator("animDetailIndicator2"));

		Click("btnNav2", "ANN", "btnTabMaintenance");
		Assert.Equal("This system does not require maintenance", Text("txtDetailReqTitle"));
		Click("btnTabOnOff");
		Assert.Equal("This system can not be stopped.", Text("txtDetailReqTitle"));
		// With nothing to offer, btnAction cannot be clicked.
		Assert.False(scene.Click("btnAction"));
	}
}
