/*
 * Holds the settings and live state of one ship system and draws its three detail tabs (info,
 * maintenance, on/off) through the GameManager singleton. Each tab method chooses a panel from
 * power, reliability, busy and the in-progress flags, fills val, and may set currentDetailAction.
 * ActionBtnClick reads that action, checks resources, and starts a timed process by setting busy,
 * a flag and a countdown. UpdateModule counts each active process down one step per call and
 * applies its effect at zero, while CancelBtnClick aborts it. UpdateReliability wears reliability
 * down while the system runs idle and breaks it at zero, and val is a shared scratch array that
 * most tab and stats calls overwrite.
 */
using UnityEngine;

/// <summary>
/// A plain class, not a MonoBehaviour, so none of its methods run unless other code calls them.
/// </summary>
public class ModuleScript {
	public string id;
	public string name;
	public string title;
	public string desc;
	public bool upgradeable;
	public bool maintainable;
	public bool stoppable;
	// Constructor only ( Module Status )
	public int[] efficiency;
	public int[] capacity;
	public int[] storred;
	public float[] conspMemory;
	/// <summary>
	/// Read only by the ANN entries of the stats methods.
	/// </summary>
	public float totalMemory;
	public float[] conspPoint;
	public int[] conspElectricity;
	/// <summary>
	/// Set to 1 while any timed process runs. It blocks offering another action and stops
	/// reliability wear.
	/// </summary>
	public int busy;
	// Upgrading ( Upgrading Status )
	public int[] upgradeTotal;
	public float[] upgradeMemory;
	public float[] upgradePoint;
	public int[] upgradeComponent;
	// Check Maintenance ( Maintenance Status )
	public int mcheckTotal;
	public float mcheckMemory;
	public float mcheckPoint;
	public int mcheckComponent;
	// Repair Module ( Repair Status )
	public int repairTotal;
	public float repairMemory;
	public float repairPoint;
	public int repairComponent;
	// Variable Status
	public int stored;
	/// <summary>
	/// 1-based, with level 5 treated as fully upgraded by the info tab.
	/// </summary>
	public int level;
	/// <summary>
	/// 1 means running and 0 means off. Most current stats are multiplied by it, so an off system
	/// shows zeros.
	/// </summary>
	public int power;
	public int food;
	public float health;
	/// <summary>
	/// Runs from 0 to 100, and 0 is the broken state that requires a repair.
	/// </summary>
	public int reliability;

	// Upgrade Status
	public int upgrading;
	public int upgradeRemain;

	// Check Maintenance Status
	public int mchecking;
	public int mcheckRemain;

	// Repair Module Status
	public int repairing;
	public int repairRemain;

	// Constructor Power ON
	public int startTotal;
	public float startMemory;
	public float startPoint;
	public int startComponent;

	// Constructor Power OFF
	public int stopTotal;
	public float stopMemory;
	public float stopPoint;
	public int stopComponent;

	// Power On Off Status

	public int starting;
	public int startRemain;
	public int stopping;
	public int stopRemain;
	
	// Draw info script
	public string[] param1;
	public int[] bin1;
	public string[] param2;
	public int[] bin2;
	public object[] val;

	/// <summary>
	/// Keeps the low-reliability log line to a single entry per drop below 50. It is cleared
	/// whenever reliability is set back to 100.
	/// </summary>
	private bool lowReliability;

	public void ShowTabInfo ()
	{
		GameManager.instance.HideDetailPanels ();
		if (upgradeable) {
			if (power == 0) {
				// When the system is off and broken, the upgrade requirement is a repair. At level
				// 5 there is no next level to require.
				if (reliability == 0)
					if (level != 5)
						GameManager.instance.SetDetailReq ("Requirement for upgrading to level " + (level + 1), true, false, "", "Repair " + title, "", "");
					else
						GameManager.instance.SetDetailReq ("This system is fully upgraded", false, false, "", "", "", "");
				else {
					// Off but not broken, so a restart is the requirement.
					GameManager.instance.SetDetailReq ("Requirement for upgrading to level " + (level + 1), true, false, "", "System Restart", "", "");
				}
				// Update Status Informasi
				SetCurrentStats ();
				GameManager.instance.SetDetailStat ("Current stats - level " + level, bin1, param1, val);

			} else {
				// An upgrade in progress shows progress and a preview of the next level in place
				// of the cost.
				if (upgrading == 1) {
					// Update Status Upgrade
					GameManager.instance.SetDetailProg ("Upgrading to level " + (level + 1));
					SetUpgradeStats ();
					GameManager.instance.SetDetailStat ("Stats after upgrade", bin1, param1, val);
				} else {
					// Update Status Informasi
					if (level != 5) {
						if (busy != 1) {
							// Cost quadruple in the order memory, point, component, duration,
							// using the same level - 1 index that ActionBtnClick charges.
							val = new object[] { upgradeMemory [level - 1], upgradePoint [level - 1], upgradeComponent [level - 1], upgradeTotal [level - 1] };
							GameManager.instance.SetDetailCost ("Cost of upgrade to level " + (level + 1), val);
							// SetUpgradeStats overwrites val, so the cost must be sent before this
							// call.
							SetUpgradeStats ();
							GameManager.instance.SetDetailStat ("Stats after upgrade", bin1, param1, val);
							// Only this path, running, idle and below level 5, makes the action
							// button start an upgrade.
							GameManager.instance.currentDetailAction = "UPGRADE";
						} else {
							// Another process holds busy, so the upgrade waits for it to finish.
							GameManager.instance.SetDetailReq ("Requirement for upgrading to level " + (level + 1), true, false, "", "Process Completion", "", "");
							SetCurrentStats ();
							GameManager.instance.SetDetailStat ("Stats after upgrade", bin1, param1, val);
						}
					} else {
						GameManager.instance.SetDetailReq ("This system is fully upgraded", false, false, "", "", "", "");
						SetCurrentStats ();
						GameManager.instance.SetDetailStat ("Current stats - level " + level, bin1, param1, val);
					}
				}
			}
			// Update Status Bar Progress
			UpdateProgressBar ();
			//update indikator
			UpdateIndicator ();
		} else {
			// Non-upgradeable systems only show their current stats and status.
			GameManager.instance.SetDetailReq ("This system is not upgradeable", false, false, "", "", "", "");
			// Update Status Informasi dari Faktor Faktor Yang Masih Aktif
			SetCurrentStats ();
			GameManager.instance.SetDetailStat ("Current stats", bin1, param1, val);
			UpdateProgressBar ();
			UpdateIndicator ();
		}
	}

	/// <summary>
	/// Off and broken offers a repair, or shows its progress. Off but intact requires a restart
	/// first. Running offers a maintenance check unless another process is busy.
	/// </summary>
	public void ShowTabMaintenance ()
	{
		GameManager.instance.HideDetailPanels ();
		if (maintainable) {
			if (power == 0) {
				// Operate but system damaged
				if (reliability == 0) {
					if (repairing == 1) {
						// Update Status Repair.
						GameManager.instance.SetDetailProg ("Repair procedure is in progress...");
					} else {
						// Update Status Informasi
						val = new object[] { repairMemory, repairPoint, repairComponent, repairTotal };
						GameManager.instance.SetDetailCost ("Cost of system repair", val);
					}
					// Set whether a repair is running or only being offered.
					GameManager.instance.currentDetailAction = "REPAIR";
				} else {
					GameManager.instance.SetDetailReq ("Maintenance check requirement", true, false, "", "System Restart", "", "");
				}
			} else {
				// Operate and system in normal condition
				if (mchecking == 1) {
					// Update Status Mainetenance Check.
					GameManager.instance.SetDetailProg ("Maintenance check is in progress...");
					// Also set during an active check, while progress is shown.
					GameManager.instance.currentDetailAction = "MCHECK";
				} else {
					if (busy == 1)
						GameManager.instance.SetDetailReq ("Maintenance check requirement", true, false, "", "Process Completion", "", "");
					else {
						val = new object[] { mcheckMemory, mcheckPoint, mcheckComponent, mcheckTotal };
						GameManager.instance.SetDetailCost ("Cost of maintenance check", val);
						GameManager.instance.currentDetailAction = "MCHECK";
					}
				}
			}
		} else {
			GameManager.instance.SetDetailReq ("This system does not require maintenance", false, false, "", "", "", "");
		}
		// UPDATE STATUS ( INFORMASI )
		val = new object[1];
		val [0] = reliability.ToString ();
		GameManager.instance.SetDetailStat ("Current system stats", bin2, param2, val);
		// Update Status Progress Bar
		UpdateProgressBar ();
		// UPDATE STATUS INDIKATOR
		UpdateIndicator ();
	}

	/// <summary>
	/// Running offers a shutdown. Off offers a restart, blocked while busy or while broken, because
	/// reliability 0 needs a repair first.
	/// </summary>
	public void ShowTabOnOff ()
	{
		GameManager.instance.HideDetailPanels ();
		if (stoppable) {
			if (power == 1) {
				// Process of Stopping
				if (stopping == 1) {
					GameManager.instance.SetDetailProg ("System shutdown is in progress...");
					GameManager.instance.currentDetailAction = "STOP";
				} else {
					if (busy == 1)
						GameManager.instance.SetDetailReq ("Power on/off requirement", true, false, "", "Process Completion", "", "");
					else {
						// Power is still On
						val = new object[] { stopMemory, stopPoint, stopComponent, stopTotal };
						GameManager.instance.SetDetailCost ("Cost of systen shutdown", val);
						GameManager.instance.currentDetailAction = "STOP";
					}
				}
			} else {
				// Ready to Start 
				if (starting == 1) {
					GameManager.instance.SetDetailProg ("System restart is in progress...");
					GameManager.instance.currentDetailAction = "START";
				} else {
					if (busy == 1)
						GameManager.instance.SetDetailReq ("Power on/off requirement", true, false, "", "Process Completion", "", "");
					else if (reliability == 0)
						GameManager.instance.SetDetailReq ("Power on/off requirement", true, false, "", "Repair " + title, "", "");
					else {
						// Power is still Off
						val = new object[] { startMemory, startPoint, startComponent, startTotal };
						GameManager.instance.SetDetailCost ("Cost of system restart", val);
						GameManager.instance.currentDetailAction = "START";
					}
				}
			}
		} else {
			GameManager.instance.SetDetailReq ("This system can not be stopped.", false, false, "", "", "", "");
		}
		// Update Status Progress Bar
		UpdateProgressBar ();
		// Indikator
		UpdateIndicator ();
	}

	/// <summary>
	/// Fills val with four display entries chosen by id, using empty strings for unused slots. An
	/// id with no case leaves val as it was. Example: POWERPLANT1 at level 2 with efficiency
	/// {40,60,…} and power 0 gives 0 in the first slot.
	/// </summary>
	private void SetCurrentStats ()
	{
		switch (id) {
		//POWERPLANT1
		case "POWERPLANT1":
			val = new object[] { efficiency [level - 1] * power, conspMemory [level - 1] * power, "", conspElectricity [level - 1] * power };
			break;

		//POWERPLANT2
		case "POWERPLANT2":
			val = new object[] { efficiency [level - 1] * power, conspMemory [level - 1] * power, "", conspElectricity [level - 1] * power };
			break;

		//POWERDIST
		case "POWERDIST":
			val = new object[] { efficiency [level - 1] * power, conspMemory [level - 1] * power, "", capacity [level - 1] * power };
			break;

		//BATTERY1
		case "BATTERY1":
			// Battery stored and capacity are not scaled by power. Stored is already zeroed when
			// the battery stops.
			val = new object[] { stored, capacity [level - 1], conspMemory [level - 1] * power, "" };
			break;

			//BATTERY2
		case "BATTERY2":
			val = new object[] { stored, capacity [level - 1], conspMemory [level - 1] * power, "" };
			break;

		//BATTERY3
		case "BATTERY3":
			val = new object[] { stored, capacity [level - 1], conspMemory [level - 1] * power, "" };
			break;

		//BATTERY4
		case "BATTERY4":
			val = new object[] { stored, capacity [level - 1], conspMemory [level - 1] * power, "" };
			break;

		//STORAGE
		case "STORAGE":
			val = new object[] { conspMemory [level - 1] * power, "LVL-" + level, "", "" };
			break;

		//BIOMONITOR
		case "BIOMONITOR":
			val = new object[] { efficiency [level - 1] * power, "LVL-" + level, conspMemory [level - 1] * power, conspElectricity [level - 1] * power };
			break;

		//HULLMONITOR
		case "HULLMONITOR":
			val = new object[] { "e", "", conspMemory [level - 1] * power, conspElectricity [level - 1] * power };
			break;

		//LIFESUPPORT
		case "LIFESUPPORT":
			val = new object[] { efficiency [level - 1] * power, "LVL-" + level, conspMemory [level - 1] * power, conspElectricity [level - 1] * power };
			break;

		//CRYOCHAMBER1
		case "CRYOCHAMBER1":
			// Cryochamber health is shown unscaled, so a broken chamber shows the 0 set by
			// UpdateReliability.
			val = new object[] { health, conspMemory [level - 1] * power, conspElectricity [level - 1] * power, "" };
			break;

		//CRYOCHAMBER2
		case "CRYOCHAMBER2":
			val = new object[] { health, conspMemory [level - 1] * power, conspElectricity [level - 1] * power, "" };
			break;

		//CRYOCHAMBER3
		case "CRYOCHAMBER3":
			val = new object[] { health, conspMemory [level - 1] * power, conspElectricity [level - 1] * power, "" };
			break;

		//PLANTATION
		case "PLANTATION":
			val = new object[] { conspMemory [level - 1] * power, conspElectricity [level - 1] * power, "", "" };
			break;

		//CO2RECLAIMER
		case "CO2RECLAIMER":
			val = new object[] { conspMemory [level - 1] * power, conspElectricity [level - 1] * power, "", "" };
			break;

		//O2GENERATOR
		case "O2GENERATOR":
			val = new object[] { conspMemory [level - 1] * power, conspElectricity [level - 1] * power, "", "" };
			break;

		//ANN
		case "ANN":
			// ANN values ignore power. The last entry uses float division, for example totalMemory
			// 10 and efficiency 50 give 10*500/50 = 100.
			val = new object[] { efficiency[level-1], totalMemory, conspPoint[level-1], totalMemory*500f/efficiency[level-1] };
			break;
	}
	}

	/// <summary>
	/// Builds "current &gt; next" strings from index level - 1 and index level. For example,
	/// efficiency {40,60,…} at level 1 with power 1 gives "40 &gt; 60". Ids without a case leave
	/// val unchanged.
	/// </summary>
	private void SetUpgradeStats ()
	{
		switch (id) {
		//POWERPLANT1
		case "POWERPLANT1":
			val = new object[] {
				(efficiency [level - 1] * power) + " > " + (efficiency [level] * power),
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				"",
				(conspElectricity [level - 1] * power) + " > " + (conspElectricity [level] * power)
			};
			break;

		//POWERPLANT2
		case "POWERPLANT2":
			val = new object[] {
				(efficiency [level - 1] * power) + " > " + (efficiency [level] * power),
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				"",
				(conspElectricity [level - 1] * power) + " > " + (conspElectricity [level] * power)
			};
			break;

		//POWERDIST
		case "POWERDIST":
			val = new object[] {
				(efficiency [level - 1] * power) + " > " + (efficiency [level] * power),
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				"",
				(capacity [level - 1] * power) + " > " + (capacity [level] * power)
			};
			break;

		//BATTERY1
		case "BATTERY1":
			val = new object[] {
				stored,
				capacity [level - 1] + " > " + capacity [level],
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				""
			};
			break;

		//BATTERY2
		case "BATTERY2":
			val = new object[] {
				stored,
				capacity [level - 1] + " > " + capacity [level],
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				""
			};
			break;

		//BATTERY3
		case "BATTERY3":
			val = new object[] {
				stored,
				capacity [level - 1] + " > " + capacity [level],
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				""
			};
			break;

		//BATTERY4
		case "BATTERY4":
			val = new object[] {
				stored,
				capacity [level - 1] + " > " + capacity [level],
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				""
			};
			break;

		//STORAGE
		case "STORAGE":
			val = new object[] {
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				"LVL-" + level + " > LVL-" + (level + 1),
				"",
				""
			};
			break;

		//BIOMONITOR
		case "BIOMONITOR":
			val = new object[] {
				(efficiency [level - 1] * power) + " > " + (efficiency [level] * power),
				"LVL-" + level + " > LVL-" + (level + 1),
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				conspElectricity [level - 1] + " > " + conspElectricity [level]
			};
			break;

		//HULLMONITOR
		case "HULLMONITOR":
			val = new object[] {
				level + " > " + (level + 1),
				"",
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				conspElectricity [level - 1] + " > " + conspElectricity [level]
			};
			break;

		//LIFESUPPORT
		case "LIFESUPPORT":
			val = new object[] {
				(efficiency [level - 1] * power) + " > " + (efficiency [level] * power),
				"LVL-" + level + " > LVL-" + (level + 1),
				(conspMemory [level - 1] * power) + " > " + (conspMemory [level] * power),
				conspElectricity [level - 1] + " > " + conspElectricity [level]
			};
			break;

		//ANN
		case "ANN":
			// Here totalMemory is cast to int before the integer math, so 10.7 with efficiency 30
			// gives 10*500/30 = 166, with the fraction dropped.
			val = new object[] {
				efficiency[level-1]+" > "+efficiency[level],
				totalMemory+" > "+totalMemory,
				conspPoint[level-1]+" > "+conspPoint[level],
				((int)totalMemory*500/efficiency[level-1])+" > "+((int)totalMemory*500/efficiency[level])
			};
			break;
	}
	}
	/// <summary>
	/// Acts on whichever action the last drawn tab stored. On a true resource check it loads the
	/// countdown from the matching total, sets busy and the flag, and redraws the tab so it
	/// switches to progress. A false check changes nothing.
	/// </summary>
	public void ActionBtnClick ()
	{
		bool ok;
		switch (GameManager.instance.currentDetailAction) {
		case "UPGRADE":
			ok = GameManager.instance.CheckResourceAvailibility (upgradeMemory [level - 1], upgradePoint [level - 1], upgradeComponent [level - 1], 0);
			if (ok) {
				// The same level - 1 index is used by UpdateModule and UpdateProgressBar, so level
				// must stay unchanged until the upgrade completes.
				upgradeRemain = upgradeTotal [level - 1];
				busy = 1;
				upgrading = 1;
				ShowTabInfo ();
			}
			break;

		case "REPAIR":
			ok = GameManager.instance.CheckResourceAvailibility (repairMemory, repairPoint, repairComponent, 0);
			if (ok) {
				repairRemain = repairTotal;
				busy = 1;
				repairing = 1;
				ShowTabMaintenance ();
			}
			break;

		case "MCHECK":
			ok = GameManager.instance.CheckResourceAvailibility (mcheckMemory, mcheckPoint, mcheckComponent, 0);
			if (ok) {
				mcheckRemain = mcheckTotal;
				busy = 1;
				mchecking = 1;
				ShowTabMaintenance ();
			}
			break;

		case "STOP":
			ok = GameManager.instance.CheckResourceAvailibility (stopMemory, stopPoint, stopComponent, 0);
			if (ok) {
				stopRemain = stopTotal;
				busy = 1;
				stopping = 1;
				ShowTabOnOff ();
			}
			break;

		case "START":
			ok = GameManager.instance.CheckResourceAvailibility (startMemory, startPoint, startComponent, 0);
			if (ok) {
				startRemain = startTotal;
				busy = 1;
				starting = 1;
				ShowTabOnOff ();
			}
			break;
		}
	}

	/// <summary>
	/// Each call is one tick for each active process. With a total of 3, remain goes 3→2→1→0 over
	/// three calls, and the fourth call completes the process. The checks are independent ifs, so
	/// several flags would all advance in one call.
	/// </summary>
	public void UpdateModule ()
	{
		// Upgrading
		if (upgrading == 1) {
			// At 0 the branch below runs instead of decrementing, so remain never goes negative.
			if (upgradeRemain > 0) {
				upgradeRemain--;
				if (GameManager.instance.currentDetail == id)
					GameManager.instance.UpdateDetailProgress (upgradeTotal [level - 1], upgradeRemain);
			} else {
				busy = 0;
				upgrading = 0;
				reliability=100;
				lowReliability=false;
				// The negated memory cost is passed using the pre-upgrade index, so this must run
				// before level is incremented.
				GameManager.instance.UpdateAnnMemory (-upgradeMemory [level - 1]);
				level += 1;
				GameManager.instance.UpdateResources ();
				GameManager.instance.UpdateLog (title+" is upgraded to level "+level+".");
				// Redraws only if this system's detail is the one open.
				UpdateView ();
			}
		}

		// Repairing
		if (repairing == 1) {
			if (repairRemain > 0) {
				repairRemain--;
				if (GameManager.instance.currentDetail == id)
					GameManager.instance.UpdateDetailProgress (repairTotal, repairRemain);
			} else {
				busy = 0;
				repairing = 0;
				GameManager.instance.UpdateAnnMemory (-repairMemory);
				// A finished repair also powers the system back on.
				power = 1;
				reliability=100; 
				lowReliability=false;
				GameManager.instance.UpdateResources ();
				GameManager.instance.UpdateLog (title+" is repaired.");
				GameManager.instance.UpdateAnim (id, true);
				UpdateView ();
			}
		}

		// Maintenance Check
		if (mchecking == 1) {
			if (mcheckRemain > 0) {
				mcheckRemain--;
				if (GameManager.instance.currentDetail == id)
					GameManager.instance.UpdateDetailProgress (mcheckTotal, mcheckRemain);
			} else {
				busy = 0;
				mchecking = 0;
				// A maintenance check restores reliability without touching power, resources or
				// animation.
				GameManager.instance.UpdateAnnMemory (-mcheckMemory);
				reliability=100;
				lowReliability=false;
				GameManager.instance.UpdateLog (title+" maintenance is completed.");
				UpdateView ();
			}
		}

		// Power Off
		if (stopping == 1) {
			if (stopRemain > 0) {
				stopRemain--;
				if (GameManager.instance.currentDetail == id)
					GameManager.instance.UpdateDetailProgress (stopTotal, stopRemain);
			} else {
				busy = 0;
				stopping = 0;
				power = 0;
				// Shutdown empties stored, matching the battery stats that show stored unscaled.
				stored=0;
				GameManager.instance.UpdateAnnMemory (-stopMemory);
				GameManager.instance.UpdateLog (title+" shutdown is completed.");
				GameManager.instance.UpdateAnim (id, false);
				UpdateView ();
			}
		}

		// Power On
		if (starting == 1) {
			if (startRemain > 0) {
				startRemain--;
				if (GameManager.instance.currentDetail == id)
					GameManager.instance.UpdateDetailProgress (startTotal, startRemain);
			} else {
				busy = 0;
				starting = 0;
				power = 1;
				// Assumption: System restarted is system with 100% reliability
				reliability = 100;
				lowReliability=false;
				GameManager.instance.UpdateAnnMemory (-startMemory);
				GameManager.instance.UpdateLog (title+" restart is completed.");
				GameManager.instance.UpdateAnim (id, true);
				UpdateView ();
			}
		}
	}
	/// <summary>
	/// Pushes the current progress without ticking, so a freshly drawn tab shows how far a running
	/// process has gone.
	/// </summary>
	public void UpdateProgressBar(){
		// Upgrading
		if (upgrading == 1) 
			if (GameManager.instance.currentDetail == id)
				GameManager.instance.UpdateDetailProgress (upgradeTotal [level - 1], upgradeRemain);

		// Repairing
		if (repairing == 1) 
			if (GameManager.instance.currentDetail == id)
				GameManager.instance.UpdateDetailProgress (repairTotal, repairRemain);

		// Maintenance Check
		if (mchecking == 1) 
			if (GameManager.instance.currentDetail == id)
				GameManager.instance.UpdateDetailProgress (mcheckTotal, mcheckRemain);

		// Power Off
		if (stopping == 1) 
			if (GameManager.instance.currentDetail == id)
				GameManager.instance.UpdateDetailProgress (stopTotal, stopRemain);

		// Power On
		if (starting == 1) 
			if (GameManager.instance.currentDetail == id)
				GameManager.instance.UpdateDetailProgress (startTotal, startRemain);
	}

	/// <summary>
	/// Clears the active process and hands its full cost to RestoreResources, whatever share of
	/// ticks has passed. Remain is left as is, because ActionBtnClick reloads it on the next start.
	/// </summary>
	public void CancelBtnClick ()
	{
		// Upgrading
		if (upgrading == 1) {
			busy = 0;
			upgrading = 0;
			// Uses the level - 1 index, which is still the level charged because level only
			// changes on completion.
			GameManager.instance.RestoreResources (upgradeMemory [level - 1], upgradePoint [level - 1], upgradeComponent [level - 1], 0);
			UpdateView ();
		}

		// Repairing
		if (repairing == 1) {
			busy = 0;
			repairing = 0;
			GameManager.instance.RestoreResources (repairMemory, repairPoint, repairComponent, 0);
			UpdateView ();
		}

		// Maintenance Check
		if (mchecking == 1) {
			busy = 0;
			mchecking = 0;
			GameManager.instance.RestoreResources (mcheckMemory, mcheckPoint, mcheckComponent, 0);
			UpdateView ();
		}

		// Power Off
		if (stopping == 1) {
			busy = 0;
			stopping = 0;
			GameManager.instance.RestoreResources (stopMemory, stopPoint, stopComponent, 0);
			UpdateView ();
		}

		// Power On
		if (starting == 1) {
			busy = 0;
			starting = 0;
			GameManager.instance.RestoreResources (startMemory, startPoint, startComponent, 0);
			UpdateView ();
		}
	}

	/// <summary>
	/// Redraws only the visible tab (INFO, MCHECK or ONOFF) and only while this system's detail is
	/// open.
	/// </summary>
	private void UpdateView ()
	{
		if (GameManager.instance.currentDetail == id) {
			if (GameManager.instance.currentTab == "INFO")
				ShowTabInfo ();
			if (GameManager.instance.currentTab == "MCHECK")
				ShowTabMaintenance ();
			if (GameManager.instance.currentTab == "ONOFF")
				ShowTabOnOff ();
		}
	}

	/// <summary>
	/// Primary indicator: 2 when running, 1 when off but intact, 0 when broken. Secondary
	/// indicator: 1 only when running with reliability at or below 50.
	/// </summary>
	private void UpdateIndicator ()
	{
		if (power == 1) {
			// Online
			GameManager.instance.DetailIndicatorAnim (2);
			// Secondary
			if (reliability > 50)
				GameManager.instance.DetailIndicator2Anim (0);
			else
				GameManager.instance.DetailIndicator2Anim (1);
		} else {
			if (reliability == 0)
			{
				GameManager.instance.DetailIndicatorAnim (0);
				// Secondary
				GameManager.instance.DetailIndicator2Anim (0);
			}
			else
			{
				GameManager.instance.DetailIndicatorAnim (1);
				// Secondary
				GameManager.instance.DetailIndicator2Anim (0);
			}
		}
	}

	/// <summary>
	/// rand is cast to int, so it must hold a boxed int or the cast throws. Wear applies only when
	/// the system is idle, intact and running. A negative value raises reliability, capped at 100.
	/// Example: 55 minus 10 gives 45, which logs the low-reliability message once.
	/// </summary>
	public void UpdateReliability (object rand)
	{
		if (busy != 1 && reliability != 0 && power == 1) {
			reliability -= (int)rand;
			if (reliability > 100) reliability = 100;
			
			// Low reliability is reported to the log once
			if(reliability<50 && !lowReliability)
			{
				lowReliability=true;
				GameManager.instance.UpdateLog ("Reliability is low on "+title);
			}
			
			// Example: 5 minus 8 gives -3, which is clamped to 0. The system then powers off, so
			// the maintenance tab offers a repair.
			if (reliability <= 0) {
				GameManager.instance.UpdateLog (title+" break down.");
				GameManager.instance.ShowMessageBox (title+" break down.", "OK");
				reliability = 0;
				power = 0;
				// Stored and health are zeroed here as they are on shutdown, and health only goes
				// back up through code elsewhere.
				stored=0;
				health=0;
				GameManager.instance.UpdateResources ();
				GameManager.instance.UpdateAnim (id, false);
				UpdateView ();
			}
		}
	}
	
}
