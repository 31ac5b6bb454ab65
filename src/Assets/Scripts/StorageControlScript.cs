/*
 * Sets up the ModuleScript for the energy storage control module and keeps its state in
 * PlayerPrefs. The constructor fills in fixed tables and action costs, then calls LoadUserData.
 * LoadUserData restores each saved value under a key made of mod.id plus a suffix, and writes a
 * default when the key is missing. SaveUserData writes the same fourteen values back. The id is
 * the fixed string "STORAGE", so there is only one set of saved entries for this module.
 */
using UnityEngine;

public class StorageControlScript
{
    /// <summary>
    /// Holds both the fixed definition and the runtime state; callers read and change it directly.
    /// </summary>
    public ModuleScript mod;

    public StorageControlScript()
    {
        mod = new ModuleScript();
        // This fixed id prefixes every PlayerPrefs key, for example "STORAGE_LEVEL". It must be
        // set before LoadUserData.
        mod.id = "STORAGE";
        mod.title = "Energy Storage Control";
        mod.desc = "Energy Storage Control system handles the operation of energy storage in lithium-carbon batteries. If this system is not active, surplus energy will be radiated into space as heat. Upgrading this system increases battery reliability.";
        mod.upgradeable = true;
        mod.maintainable = true;
        mod.stoppable = true;
        // Each param1 label has a flag at the same index in bin1, and the flag is 0 where the
        // label is empty.
        mod.param1 = new string[] { "Memory Consumption", "Battery Reliability+", "", "" };
        mod.bin1 = new int[] { 1, 1, 0, 0 };
        mod.param2 = new string[] { "Reliability", "", "", "" };
        mod.bin2 = new int[] { 1, 0, 0, 0 };
        // Only the memory table is set here. The efficiency and electricity tables of ModuleScript
        // are not assigned by this class.
        mod.conspMemory = new float[] { 1f, 1.5f, 2f, 2.5f, 3f };
        mod.upgradeTotal = new int[4] { 60, 120, 180, 300 };
        mod.upgradeMemory = new float[4] { 22.0f, 25.0f, 28.0f, 34.0f };
        // Upgrade point costs are negative and grow with each entry, from -500 to -6000 across
        // four steps.
        mod.upgradePoint = new float[4] { -500.0f, -1000.0f, -3500.0f, -6000.0f };
        mod.upgradeComponent = new int[4] { -50, -100, -150, -250 };
        mod.repairTotal = 15;
        mod.repairMemory = 5.5f;
        mod.repairPoint = -200.0f;
        mod.repairComponent = -100;
        mod.mcheckTotal = 60;
        mod.mcheckMemory = 27.5f;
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

        // This runs after all fixed values and the id are set, and it overrides the runtime
        // fields.
        LoadUserData();
    }

    /// <summary>
    /// For each key it reads the stored value if present, otherwise it assigns a default and stores
    /// it immediately. After the first construction, every key here exists in PlayerPrefs.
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
            // On a fresh save, power and reliability both start at 0.
            mod.power = 0;
            PlayerPrefs.SetInt(mod.id + key, mod.power);
        }
        key = "_RELIABILITY";
        if (PlayerPrefs.HasKey(mod.id + key))
        {
            mod.reliability = PlayerPrefs.GetInt(mod.id + key);
        }
        else
        {
            mod.reliability = 0;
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
    /// Writes all fourteen keys that LoadUserData reads, using the current values in mod. The key
    /// strings have to match those in LoadUserData, or the saved values will not be read back.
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
