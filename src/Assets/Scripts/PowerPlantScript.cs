/*
 * Sets up a ModuleScript for one numbered power plant and keeps its state in PlayerPrefs. The
 * constructor fills in fixed tables and the costs of each action, then calls LoadUserData.
 * LoadUserData reads the saved state under keys built from mod.id plus a suffix, and writes a
 * default for any key not yet stored. SaveUserData writes the same fourteen values back under the
 * same keys. Because the plant number is part of the id, each plant number keeps its own set of
 * saved entries.
 */
using UnityEngine;

public class PowerPlantScript
{
    /// <summary>
    /// Holds both the fixed definition and the saved runtime state; callers read and change it
    /// directly.
    /// </summary>
    public ModuleScript mod;

    /// <summary>
    /// The number goes into both the id and the title: no = 2 gives id "POWERPLANT2", title "Power
    /// Plant-2", and keys such as "POWERPLANT2_LEVEL".
    /// </summary>
    public PowerPlantScript(int no)
    {
        mod = new ModuleScript();
        // The id has to be set before LoadUserData runs, because it is the prefix of every
        // PlayerPrefs key.
        mod.id = "POWERPLANT" + no;
        mod.title = "Power Plant-"+ no;
        mod.desc = "Ruby II is a closed cycle magneto hydrodynamic (MHD) power generation system directly driven by nuclear fission reactor (NFR). The Power Plant provides your ship with electricity. Upgrading the Power Plant increases the production of electricity.";
        mod.upgradeable = true;
        mod.maintainable = true;
        mod.stoppable = true;
        // Each param1 label has a flag at the same index in bin1, and the flag is 0 where the
        // label is empty; param2 and bin2 follow the same rule.
        mod.param1 = new string[] { "Generation Efficiency", "Memory Consumption", "", "Electricity Generation" };
        mod.bin1 = new int[] { 1, 1, 0, 1 };
        mod.param2 = new string[] { "Reliability", "", "", "" };
        mod.bin2 = new int[] { 1, 0, 0, 0 };
        // efficiency, conspMemory and conspElectricity have five entries each, while the four
        // upgrade tables below have four.
        mod.efficiency = new int[5] { 52, 54, 56, 58, 62 };
        mod.conspMemory = new float[5] { 1.0f, 1.5f, 2.0f, 2.5f, 3.0f };
        mod.conspElectricity = new int[] { 700, 800, 900, 1000, 1200 };
        mod.upgradeTotal = new int[4] { 60, 120, 180, 300 };
        mod.upgradeMemory = new float[4] { 22.0f, 25.0f, 28.0f, 34.0f };
        // Point and component costs here and below are negative amounts, and zero where an action
        // costs none.
        mod.upgradePoint = new float[4] { -600.0f, -1600.0f, -3600.0f, -6400.0f };
        mod.upgradeComponent = new int[4] { -50, -100, -150, -250 };
        mod.repairTotal = 20;
        mod.repairMemory = 5.5f;
        mod.repairPoint = -500.0f;
        mod.repairComponent = -400;
        mod.mcheckTotal = 60;
        mod.mcheckMemory = 24.5f;
        mod.mcheckPoint = -100.0f;
        mod.mcheckComponent = 0;
        mod.startTotal = 10;
        mod.startMemory = 4.5f;
        mod.startPoint = -100.0f;
        mod.startComponent = 0;
        mod.stopTotal = 10;
        mod.stopMemory = 4.5f;
        mod.stopPoint = -100.0f;
        mod.stopComponent = 0;

        // This runs last, after mod.id is set; it replaces the runtime fields with saved values or
        // defaults.
        LoadUserData();
    }

    /// <summary>
    /// Each field follows one pattern: read the key if it exists, otherwise assign a default and
    /// store it at once. After the first construction, every key this method reads exists in
    /// PlayerPrefs.
    /// </summary>
    private void LoadUserData()
    {
        string key;

        key = "_LEVEL";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.level = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.level = 1;
            PlayerPrefs.SetInt(mod.id + key, mod.level);
        }
        key = "_POWER";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.power = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            // The fresh-save defaults depend on the id: POWERPLANT1 starts with power 0, and every
            // other number starts with power 1. The reliability branch below does the same, giving
            // 0 against 55. These apply only when the key is absent.
            if (mod.id == "POWERPLANT1")
            {
                mod.power = 0;
            }
            else {
                mod.power = 1;
            }
            PlayerPrefs.SetInt(mod.id + key, mod.power);
        }
        key = "_RELIABILITY";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.reliability = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            if (mod.id == "POWERPLANT1")
            {
                mod.reliability = 0;
            } else
            {
                mod.reliability = 55;
            }
            PlayerPrefs.SetInt(mod.id + key, mod.reliability);
        }
        key = "_BUSY";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.busy = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.busy = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.busy);
        }

        key = "_UPGRADING";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.upgrading = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.upgrading = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.upgrading);
        }
        key = "_UPGRADE_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.upgradeRemain = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            // The default is 180, which equals upgradeTotal[2]; every other *_REMAIN default here
            // is 0.
            mod.upgradeRemain = 180;
            PlayerPrefs.SetInt(mod.id + key, mod.upgradeRemain);
        }
        key = "_MCHECKING";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.mchecking = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.mchecking = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.mchecking);
        }
        key = "_MCHECK_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.mcheckRemain = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.mcheckRemain = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.mcheckRemain);
        }
        key = "_REPAIRING";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.repairing = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.repairing = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.repairing);
        }
        key = "_REPAIR_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.repairRemain = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.repairRemain = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.repairRemain);
        }
        key = "_STARTING";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.starting = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.starting = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.starting);
        }
        key = "_START_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.startRemain = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.startRemain = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.startRemain);
        }
        key = "_STOPPING";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.stopping = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.stopping = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.stopping);
        }
        key = "_STOP_COST_REMAIN";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.stopRemain = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.stopRemain = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.stopRemain);
        }
        
    }

    /// <summary>
    /// Overwrites all fourteen keys that LoadUserData reads, using the current values in mod. The
    /// key strings must match LoadUserData exactly, or saved values will not be found on the next
    /// load.
    /// </summary>
    public void SaveUserData()
    {
        PlayerPrefs.SetInt(mod.id + "_LEVEL", mod.level);
        PlayerPrefs.SetInt(mod.id + "_POWER", mod.power);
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
