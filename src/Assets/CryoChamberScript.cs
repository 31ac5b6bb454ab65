/*
 * Builds one ModuleScript for a numbered sleep chamber and keeps its changing state in
 * PlayerPrefs. The chamber number is folded into mod.id, so each instance reads and writes its own
 * set of keys. The constructor sets fixed text, flags, parameter tables and two cost groups, and
 * then LoadUserData overlays saved state or stores defaults. SaveUserData writes the same fields
 * back, including a float health value the reclaimer module does not have.
 */
using UnityEngine;

public class CryoChamberScript {
	
	public ModuleScript mod;
	
	public CryoChamberScript(int no){
		
		mod = new ModuleScript ();

		// With no = 2 the id is "CRYOCHAMBER2" and keys look like "CRYOCHAMBER2_HEALTH"; for 1 to
		// 3 the id matches the spelling of the Enums.Module members CRYOCHAMBER1 to CRYOCHAMBER3.
		mod.id = "CRYOCHAMBER" + no;
		mod.title = "Cryo Sleep Chamber - " + no;
		mod.desc = "Cryosleep is sleeping or hibernating for long periods of time in a controlled environment. ";
		mod.upgradeable = false;
		mod.maintainable = true;
		mod.stoppable = false;

		// Only numbers 1 to 3 get a crew name and replace the generic description; any other
		// number keeps the text set above and leaves mod.name unassigned.
		switch (no) {
		case 1:  mod.name = "Daniel Collins"; mod.desc = mod.name + " - Selected by ISRA as a Mission Specialist in May 02, 2129 for the spaceship Quaser. "; break;
		case 2:  mod.name = "Gordon  Springer"; mod.desc = mod.name + " - Selected by ISRA as a Mission Specialist in May 02, 2123 for the spaceship Quaser. Unfortunately, first scheduled launch of Quaser cancelled in 2124."; break;
		case 3:  mod.name = "Alison Brown"; mod.desc = mod.name + " - Selected by ISRA as the Pilot in May 02, 2123 for the spaceship Quaser. Unfortunately, first scheduled launch of Quaser cancelled in 2124."; break;
		}
		
		// There are three labelled slots, each flagged 1 in bin1 at the same index, and a fourth
		// slot that is empty and flagged 0.
		mod.param1 = new string[]{ "Member Health", "Memory Consumption", "Electricity Consumption", string.Empty };
		mod.bin1 = new int[]{ 1, 1, 1, 0 };
		
		mod.param2 = new string[]{ "Reliability", string.Empty, string.Empty, string.Empty };
		mod.bin2 = new int[]{ 1, 0, 0, 0 };
		
		// Each table holds five entries: memory is 3 and electricity is -20 in every slot.
		mod.conspMemory = new float[]{ 3f, 3f, 3f, 3f, 3f };
		mod.conspElectricity = new int[]{ -20, -20, -20, -20, -20 };
		
		// Repair costs are all zero here, while the mcheck group below has non-zero time, memory
		// and point costs.
		mod.repairTotal = 0;
		mod.repairMemory = 0f;
		mod.repairPoint = 0f;
		mod.repairComponent = 0;

		mod.mcheckTotal = 60;
		mod.mcheckMemory = 27.5f;
		mod.mcheckPoint = -100f;
		mod.mcheckComponent = 0;

		// Must come after mod.id is set, since every key is built from it.
		LoadUserData ();
		
	}
	
	/// <summary>
	/// Uses the same read-or-store-default pattern as the reclaimer, but with different defaults:
	/// power starts at 1, health at 100 and reliability at 100.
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
			mod.power = 1;
			PlayerPrefs.SetInt (mod.id + extension, mod.power);
		}	
		
		// Health is the only value kept with GetFloat and SetFloat, and SaveUserData also uses the
		// float call for this key, so the two methods stay matched.
		extension = "_HEALTH";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.health = PlayerPrefs.GetFloat (mod.id + extension);
		}else{
			mod.health = 100f;
			PlayerPrefs.SetFloat (mod.id + extension, mod.health);
		}	
		
		extension = "_RELIABILITY";
		
		if (PlayerPrefs.HasKey (mod.id + extension)) {
			mod.reliability = PlayerPrefs.GetInt (mod.id + extension);
		}else{
			mod.reliability = 100; 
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
		
		// Defaults to 180, unlike the other remaining-cost fields, which start at 0.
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
	/// Writes all fifteen state fields, health included, under the suffixes LoadUserData reads; the
	/// keys only line up while both methods use the same suffix strings.
	/// </summary>
	public void SaveUserData(){
		PlayerPrefs.SetInt (mod.id + "_LEVEL", mod.level);
		PlayerPrefs.SetInt (mod.id + "_POWER", mod.power);
		PlayerPrefs.SetFloat (mod.id + "_HEALTH", mod.health);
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
