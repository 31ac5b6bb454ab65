/*
 * Builds one ModuleScript for the carbon dioxide reclaimer and keeps its changing state in
 * PlayerPrefs. The constructor first fills in the fixed settings: text, flags, parameter labels,
 * consumption tables and four cost groups. It then calls LoadUserData, which overlays the saved
 * state read under keys made from mod.id plus a suffix. SaveUserData writes the same fields back
 * under the same keys, so callers hold the mod field and call SaveUserData after changing its
 * state.
 */
using UnityEngine;

public class CO2ReclaimerScript {

	/// <summary>
	/// Holds every setting and state value for this module; it is created once in the constructor,
	/// and LoadUserData and SaveUserData read from and write to it.
	/// </summary>
	public ModuleScript mod;

	public CO2ReclaimerScript(){

		mod = new ModuleScript ();

		// The id is the prefix of every PlayerPrefs key, for example "CO2RECLAIMER_LEVEL"; if it
		// changes, values saved under the old keys are no longer read.
		mod.id = "CO2RECLAIMER";
		mod.title = "Carbon Dioxide Reclaimer";
		mod.desc = "Carbon Dioxide Reclaimer is part of the Environmental Control and Life Support System. Carbon Dioxide Reclaimer captures Carbon dioxide in the air. If this system breaks down, carbon dioxide level will start to rise leading to fatal results.";
		mod.upgradeable = false;
		mod.maintainable = true;
		mod.stoppable = true;
		
		// The label and flag arrays line up by position: the two labels have a 1 at indices 0 and
		// 1 in bin1, and the empty slots have 0.
		mod.param1 = new string[]{ "Memory Consumption", "Electricity Consumption", string.Empty, string.Empty };
		mod.bin1 = new int[]{ 1, 1, 0, 0 };
		
		mod.param2 = new string[]{ "Reliability", string.Empty, string.Empty, string.Empty };
		mod.bin2 = new int[]{ 1, 0, 0, 0 };
		
		// Both tables hold five entries; memory is 6 in the first slot and 5 in the rest, while
		// electricity is -20 in every slot.
		mod.conspMemory = new float[]{ 6f, 5f, 5f, 5f, 5f };
		mod.conspElectricity = new int[]{ -20, -20, -20, -20, -20 };

		// Each action (repair, mcheck, start, stop) has the same four cost fields, Total, Memory,
		// Point and Component; here every Point is negative, repair's Component is -100 and the
		// other Components are 0.
		mod.repairTotal = 15;
		mod.repairMemory = 5.5f;
		mod.repairPoint = -200f;
		mod.repairComponent = -100;

		mod.mcheckTotal = 60;
		mod.mcheckMemory = 27.5f;
		mod.mcheckPoint = -100f;
		mod.mcheckComponent = 0;

		mod.startTotal = 10;
		mod.startMemory = 4.5f;
		mod.startPoint = -100f;
		mod.startComponent = 0;

		mod.stopTotal = 10;
		mod.stopMemory = 4.5f;
		mod.stopPoint = -100f;
		mod.stopComponent = 0;

		// Runs last because every key it builds depends on mod.id set above; only the state fields
		// it loads are ever saved, never the fixed settings.
		LoadUserData ();
	}

	/// <summary>
	/// For each state field, reads the stored int if its key exists; otherwise it uses a default
	/// and writes it at once, so after the first run every key exists and later loads take the
	/// stored branch.
	/// </summary>
	private void LoadUserData(){

		string extension = "_LEVEL";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.level = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.level = 1;
			PlayerPrefs.SetInt (mod.id + extension, mod.level);
		}	

		extension = "_POWER";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.power = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.power = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.power);
		}	

		extension = "_RELIABILITY";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.reliability = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.reliability = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.reliability);
		}	

		extension = "_BUSY";	
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.busy = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.busy = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.busy);
		}	

		
		extension = "_UPGRADING";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.upgrading = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.upgrading = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.upgrading);
		}	

		// The default of 180 differs from the other remaining-cost defaults, which start at 0.
		extension = "_UPGRADE_COST_REMAIN";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.upgradeRemain = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.upgradeRemain = 180;
			PlayerPrefs.SetInt (mod.id + extension, mod.upgradeRemain);
		}	

		extension = "_MCHECKING";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.mchecking = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.mchecking = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.mchecking);			
		}
		
		extension = "_MCHECK_COST_REMAIN";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.mcheckRemain = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.mcheckRemain = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.mcheckRemain);
		}	

		extension = "_REPAIRING";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.repairing = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.repairing = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.repairing);			
		}
		
		extension = "_REPAIR_COST_REMAIN";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.repairRemain = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.repairRemain = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.repairRemain);
		}	
		
		extension = "_STARTING";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.starting = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.starting = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.starting);			
		}
		
		extension = "_START_COST_REMAIN";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.startRemain = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.startRemain = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.startRemain);
		}	
		
		extension = "_STOPPING";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.stopping = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.stopping = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.stopping);			
		}
		
		extension = "_STOP_COST_REMAIN";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.stopRemain = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.stopRemain = 0;
			PlayerPrefs.SetInt (mod.id + extension, mod.stopRemain);
		} 
	}

	/// <summary>
	/// Writes the fourteen state fields under exactly the suffixes LoadUserData reads; if a suffix
	/// is renamed in only one method, loads return a default or stale value.
	/// </summary>
	public void SaveUserData(){
		PlayerPrefs.SetInt (mod.id + "_LEVEL", mod.level);
		PlayerPrefs.SetInt (mod.id + "_POWER", mod.power);
		PlayerPrefs.SetInt (mod.id + "_RELIABILITY", mod.reliability);
		PlayerPrefs.SetInt (mod.id + "_BUSY", mod.busy);
		PlayerPrefs.SetInt (mod.id + "_UPGRADING", mod.upgrading);
		PlayerPrefs.SetInt (mod.id + "_UPGRADE_COST_REMAIN", mod.upgradeRemain);
		PlayerPrefs.SetInt (mod.id + "_MCHECKING", mod.mchecking);
		PlayerPrefs.SetInt (mod.id + "_MCHECK_COST_REMAIN", mod.mcheckRemain);			
		PlayerPrefs.SetInt (mod.id + "_REPAIRING", mod.repairing);
		PlayerPrefs.SetInt (mod.id + "_REPAIR_COST_REMAIN", mod.repairRemain);
		PlayerPrefs.SetInt (mod.id + "_STARTING", mod.starting);
		PlayerPrefs.SetInt (mod.id + "_START_COST_REMAIN", mod.startRemain);
		PlayerPrefs.SetInt (mod.id + "_STOPPING", mod.stopping);
		PlayerPrefs.SetInt (mod.id + "_STOP_COST_REMAIN", mod.stopRemain);	
	}

}
