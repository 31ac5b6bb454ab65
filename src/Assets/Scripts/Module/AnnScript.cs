/*
 * Builds the description of the "ANN" module, restores its saved state from Unity PlayerPrefs, and
 * writes that state back when asked. The constructor fills a ModuleScript with fixed text and
 * per-level tables, then calls LoadUserData. For each state field, LoadUserData either reads the
 * stored value or writes a default. SaveUserData writes the same fields back under the same keys.
 * The id must be set before loading because every key is the id followed by a suffix, such as
 * "ANN_LEVEL".
 */
using UnityEngine;

public class AnnScript {
    /// <summary>
    /// Holds all of this module's data. Other code reads and changes it, and SaveUserData persists
    /// whatever it holds at call time.
    /// </summary>
    public ModuleScript mod;

    public AnnScript() {
        mod = new ModuleScript();
        mod.id = "ANN";
		mod.title = "Advanced Neural Network";
        mod.desc = "Ann, The onboard computer is responsible for overall management, high-level fault protection, safing routines and research point production. Upgrade Ann's level to get components and increase research point production.";
        mod.upgradeable = true;		//is ModuleUpgradeButton active
		mod.maintainable = false;		//is ModuleMaintainButton active
		mod.stoppable = false;			//is ModuleStopButton active
		//details
		mod.param1 = new string[] {"Processing Efficiency", "Memory Consumption", "Point Generation", "Electricity Consumption"};
		mod.bin1  = new int[] {1, 1, 1, 1};
		mod.param2 = new string[] {"Reliability", "", "", ""};
		mod.bin2  = new int[] {1, 0, 0, 0};
		// The efficiency and conspPoint tables have five entries each, while the upgrade tables
		// from upgradeTotal onward have four. Keep that one-entry difference when adding levels.
		mod.efficiency = new int[] {70, 75, 80, 85, 90};
		mod.conspPoint = new float[] {8, 10, 13, 17, 22};
		mod.upgradeTotal = new int[] {60, 120, 180, 300};
		mod.upgradeMemory = new float[] {18, 21, 24, 30};
		mod.upgradePoint = new float[] {-1000, -1500, -2000, -3000};
		mod.upgradeComponent = new int[] {600, 750, 900, 1200};
		// Must stay last: the keys are built from mod.id, and the loaded values overwrite the
		// defaults that ModuleScript would otherwise hold.
		LoadUserData();
    }

    /// <summary>
    /// Every block follows the same pattern. If the key exists, its value is read. Otherwise a
    /// default is assigned and written at once, so a first run stores level 1, power 1, reliability
    /// 100, totalMemory 10, upgradeRemain 180 and 0 for every flag and remaining cost.
    /// </summary>
    private void LoadUserData() {
        string key = "_LEVEL";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.level = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.level = 1;
            // Writing the default here means HasKey is true on the next load.
            PlayerPrefs.SetInt(mod.id + key, mod.level);
        }
        key = "_POWER";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.power = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.power = 1;
            PlayerPrefs.SetInt(mod.id + key, mod.power);
        }
        key = "_RELIABILITY";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.reliability = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.reliability = 100;
            PlayerPrefs.SetInt(mod.id + key, mod.reliability);
        }
        key = "_CONSP_MEMORY";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            // This key is read and written as a float, because totalMemory is fractional. Every
            // other key in this module is an int, so the Get/Set type for each key must match
            // between load and save.
            mod.totalMemory = PlayerPrefs.GetFloat(mod.id + key);
        } else {
            mod.totalMemory = 10;
            PlayerPrefs.SetFloat(mod.id + key, mod.totalMemory);
        }
        key = "_BUSY";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.busy = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.busy = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.busy);
        }
        key = "_UPGRADING";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.upgrading = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.upgrading = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.upgrading);
        }
        key = "_UPGRADE_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.upgradeRemain = PlayerPrefs.GetInt(mod.id + key);
        } else {
            // The only non-zero remaining cost among the defaults: a fresh ANN starts with 180 in
            // upgradeRemain.
            mod.upgradeRemain = 180;
            PlayerPrefs.SetInt(mod.id + key, mod.upgradeRemain);
        }
        key = "_MCHECKING";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.mchecking = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.mchecking = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.mchecking);
        }
        key = "_MCHECK_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.mcheckRemain = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.mcheckRemain = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.mcheckRemain);
        }
        key = "_REPAIRING";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.repairing = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.repairing = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.repairing);
        }
        key = "_REPAIR_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.repairRemain = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.repairRemain = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.repairRemain);
        }
        key = "_STARTING";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.starting = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.starting = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.starting);
        }
        key = "_START_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.startRemain = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.startRemain = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.startRemain);
        }
        key = "_STOPPING";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.stopping = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.stopping = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.stopping);
        }
        key = "_STOP_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.stopRemain = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.stopRemain = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.stopRemain);
        }
    }

    /// <summary>
    /// Writes the same fifteen keys that LoadUserData reads, with the same types. It calls no
    /// PlayerPrefs.Save, so when the data reaches disk depends on Unity's PlayerPrefs handling.
    /// </summary>
    public void SaveUserData() {
        PlayerPrefs.SetInt(mod.id + "_LEVEL", mod.level);
        PlayerPrefs.SetInt(mod.id + "_POWER", mod.power);
        PlayerPrefs.SetInt(mod.id + "_RELIABILITY", mod.reliability);
        // Uses SetFloat to match the GetFloat in LoadUserData.
        PlayerPrefs.SetFloat(mod.id + "_CONSP_MEMORY", mod.totalMemory);
        PlayerPrefs.SetInt(mod.id + "_BUSY", mod.busy);
        PlayerPrefs.SetInt(mod.id + "_UPGRADING", mod.upgrading);
        PlayerPrefs.SetInt(mod.id + "_UPGRADE_COST_REMAIN", mod.upgradeRemain);
        PlayerPrefs.SetInt(mod.id + "_MCHECKING", mod.mchecking);
        PlayerPrefs.SetInt(mod.id + "_MCHECK_COST_REMAIN", mod.mcheckRemain);
        PlayerPrefs.SetInt(mod.id + "_REPAIRING", mod.repairing);
        PlayerPrefs.SetInt(mod.id + "_REPAIR_COST_REMAIN", mod.repairRemain);
        PlayerPrefs.SetInt(mod.id + "_STARTING", mod.starting);
		PlayerPrefs.SetInt(mod.id + "_START_COST_REMAIN", mod.startRemain);
        PlayerPrefs.SetInt(mod.id + "_STOPPING", mod.stopping);
		PlayerPrefs.SetInt(mod.id + "_STOP_COST_REMAIN", mod.stopRemain);
    }
}
