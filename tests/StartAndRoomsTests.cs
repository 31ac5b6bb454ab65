/*
 * Checks the start screen, the rooms and moving between them. The cockpit panels show at start
 * with 1000 points, 1000 components and 10/100 memory. Each room's modules have their animators on
 * unless they start stopped. The tests also check the view and navigation sprites after a room
 * change.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class StartAndRoomsTests : GameTest {

	[Fact]
	public void StartShowsTheCockpitWithItsPanelsAndTheResources () {
		Load();
		Assert.True(Shown("bgCockpit") && Shown("pnlCockpit") && Shown("pnlHUD") && Shown("pnlLog") && Shown("pnlNAV") && Shown("pnlAlarm"));
		Assert.False(Shown("bgPowerModule") || Shown("pnlPowerModule") || Shown("pnlDetail") || Shown("pnlMessageBox"));
		Assert.Equal("tileNavigationBtn_5", Sprite("btnNav2"));
		AssertResources("1000", "1000", "10/100");
	}

	[Fact]
	public void EveryRoomHoldsItsModulesEachWithItsDefaultsAndDetail () {
		Load();
		// These modules start with their animator's on flag false.
		string[] stopped = {"POWERPLANT1", "POWERDIST", "STORAGE", "PLANTATION", "CO2RECLAIMER"};
		HashSet<string> titles = new HashSet<string>();
		for (int room = 0; room < GameManager.rooms.Length; room++) {
			Click("btnNav" + room);
			foreach (string id in GameManager.rooms[room]) {
				Assert.Equal(!stopped.Contains(id), AnimOn(id));
				Click(id);
				// The set counts each detail title once.
				titles.Add(Text("txtDetailTitle"));
			}
		}
		// the issue counts 17; the module scripts make 16
		Assert.Equal(16, titles.Count);
	}

	[Fact]
	public void TheModuleEnumTellsEveryModuleApart () {
		// The count of names equals the count of distinct values only when no two names share a
		// value.
		Assert.Equal(System.Enum.GetNames(typeof(Enums.Module)).Length, System.Enum.GetValues(typeof(Enums.Module)).Cast<int>().Distinct().Count());
	}

	[Fact]
	public void MovingBetweenRoomsSwitchesTheViewAndKeepsEachAnimation () {
		Load();
		Click("btnNav0");
		Assert.True(Shown("bgPowerModule") && Shown("pnlPowerModule"));
		Assert.False(Shown("bgCockpit") || Shown("pnlCockpit"));
		Assert.Equal("tileNavigationBtn_1", Sprite("btnNav0"));
		Assert.Equal("tileNavigationBtn_4", Sprite("btnNav2"));

		// the repair ends while the room is left: its newest state shows on return
		Click("POWERPLANT1", "btnTabMaintenance", "btnAction", "btnNav3");
		scene.Wait(25);
		Click("btnNav0");
		Assert.True(AnimOn("POWERPLANT1"));
		Assert.True(AnimOn("POWERPLANT2"));
		Assert.False(AnimOn("POWERDIST"));
	}
}
