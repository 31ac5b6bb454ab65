/*
 * Describes one numbered battery module and keeps its state in Unity PlayerPrefs. The constructor
 * takes a number that becomes part of both the id and the title, fills capacity, memory and cost
 * tables, then restores saved state through LoadUserData. SaveUserData writes the same keys back.
 * Because each key starts with "BATTERY" plus the number, every battery keeps separate saved data,
 * while two instances built with the same number read and write the same keys.
 */
using UnityEngine;

public class BatteryScript {
    public ModuleScript mod;

    /// <summary>
    /// With no = 2, the id is "BATTERY2", the title is "Battery-2" and the level key is
    /// "BATTERY2_LEVEL".
    /// </summary>
    public BatteryScript(int no) {
        mod = new ModuleScript();
        mod.id = "BATTERY" + no;
		mod.title = "Battery-" + no;
        mod.desc = "The new lithium-carbon batteries are long-lasting and durable. They store surplus electricity generated from Power Plants. Upgrading batteries increase their capacity. If a battery breaks down, all the stored electricity on it will be lost.";
        mod.upgradeable = true;		//is ModuleUpgradeButton active
		mod.maintainable = true;		//is ModuleMaintainButton active
		mod.stoppable = true;			//is ModuleStopButton active
		//details
		mod.param1 = new string[] {"Stored Electricity", "Total Capacity", "Memory Consumption", ""};
		// Each flag in bin1 and bin2 is 1 where the label at the same index is non-empty. The
		// fourth label in param1 is "", so its flag is 0.
		mod.bin1  = new int[] {1, 1, 1, 0};
		mod.param2 = new string[] {"Reliability", "", "", ""};
		mod.bin2  = new int[] {1, 0, 0, 0};
		// conspMemory and capacity have five per-level entries. The upgrade tables below have
		// four, one fewer.
		mod.conspMemory = new float[] {4, 5, 6.5f, 8, 11};
		mod.capacity = new int[] {12000, 18000, 25000, 35000, 50000};
		mod.upgradeTotal = new int[] {60, 120, 180, 300};
		mod.upgradeMemory = new float[] {22, 25, 28, 34};
		mod.upgradePoint = new float[] {-500, -1000, -3500, -6000};
		mod.upgradeComponent = new int[] {-50, -100, -150, -250};
		// Repair, maintenance check, start and stop each use one fixed set of total, memory, point
		// and component values rather than a per-level table.
		mod.repairTotal = 15;
		mod.repairMemory = 5.5f;
		mod.repairPoint = -200;
		mod.repairComponent = -100;
		mod.mcheckTotal = 60;
		mod.mcheckMemory = 27.5f;
		mod.mcheckPoint = -100;
		mod.mcheckComponent = 0;
		mod.startTotal = 10;
		mod.startMemory = 4.5f;
		mod.startPoint = -100;
		mod.startComponent = 0;
		mod.stopTotal = 10;
		mod.stopMemory = 4.5f;
		mod.stopPoint = -100;
		mod.stopComponent = 0;
        // Called after mod.id is set, since every key depends on it.
        LoadUserData();
    }

    /// <summary>
    /// Each key is read if present. Otherwise a default is stored immediately: level 1, power 1,
    /// stored 10000, reliability 100, upgradeRemain 180, and 0 for the flags and other remaining
    /// costs.
    /// </summary>
    private void LoadUserData() {
        string key = "_LEVEL";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.level = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.level = 1;
            PlayerPrefs.SetInt(mod.id + key, mod.level);
        }
        key = "_POWER";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.power = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.power = 1;
            PlayerPrefs.SetInt(mod.id + key, mod.power);
        }
        key = "_STORED";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            // Stored electricity is saved as an int, so fractional charge is not kept.
            mod.stored = PlayerPrefs.GetInt(mod.id + key);
        } else {
            // The default charge of 10000 is below the first capacity entry of 12000.
            mod.stored = 10000;
            PlayerPrefs.SetInt(mod.id + key, mod.stored);
        }
        key = "_RELIABILITY";
        if (PlayerPrefs.HasKey(mod.id + key)) {
            mod.reliability = PlayerPrefs.GetInt(mod.id + key);
        } else {
            mod.reliability = 100;
            PlayerPrefs.SetInt(mod.id + key, mod.reliability);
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
    /// Mirrors LoadUserData key for key and type for type, including _STORED. Any field added to
    /// one of the two methods needs the same key and Get/Set type in the other.
    /// </summary>
    public void SaveUserData() {
        PlayerPrefs.SetInt(mod.id + "_LEVEL", mod.level);
        PlayerPrefs.SetInt(mod.id + "_POWER", mod.power);
        PlayerPrefs.SetInt(mod.id + "_STORED", mod.stored);
        PlayerPrefs.SetInt(mod.id + "_RELIABILITY", mod.reliability);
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
