/*
 * Builds the fixed description and cost table of the greenhouse module, then restores its
 * changeable state from PlayerPrefs under keys made of mod.id plus a suffix, such as
 * PLANTATION_FOOD. The constructor sets the constants, then calls LoadUserData, which takes each
 * of fifteen stored ints or writes a default for any missing key. SaveUserData writes those
 * fifteen keys back. Unlike the oxygen generator record, this one also keeps a food value, and its
 * defaults differ: power starts at 0 and reliability at 100.
 */
using System;
using UnityEngine;

public class PlantationScript {
	
	/// <summary>
	/// Holds both the constants set here and the state stored between runs.
	/// </summary>
	public ModuleScript mod;
	
	public PlantationScript()
	{
		mod = new ModuleScript();
		
		// Prefixes every stored key; changing it makes the next load fall back to defaults.
		mod.id = "PLANTATION"; //Identifier
		mod.title = "Greenhouse"; //Title
		mod.desc = "Greenhouse is part of the Environmental Control and Life Support System. Greenhouse produces food. If this system breaks down, food level will start to drop leading to fatal results."; //Description

		mod.upgradeable = false;
		mod.maintainable = true;
		mod.stoppable = true;
		
		// Four label slots, with bin1 set to 1 only where param1 is non-empty; keep both arrays
		// the same length and aligned.
		mod.param1 = new string[]{"Memory Consumption","Electricity Consumption",string.Empty,string.Empty};
		mod.bin1 = new int[]{1,1,0,0};
		
		mod.param2 = new string[]{"Reliability",string.Empty,string.Empty,string.Empty};
		mod.bin2 = new int[]{1,0,0,0};
		
		//Memory Consumption (Earth Hour)
		mod.conspMemory = new float[]{6f, 5f, 5f, 5f, 5f};
		
		//Electricity Consumption (Credit)
		mod.conspElectricity = new int[]{-20,-20,-20,-20,-20};
		
		//CORRECTION ACTION REPAIR
		mod.repairTotal = 15; 
		mod.repairMemory = 5.5f;
		mod.repairPoint = -200; //Engineering Point
		mod.repairComponent = -100; //Credit
		
		//CORRECTION ACTION MAINTENANCE CHECKUP
		mod.mcheckTotal = 60; //Hour
		mod.mcheckMemory = 27.5f;
		mod.mcheckPoint = -100; //Engineering Point
		mod.mcheckComponent = 0; //Credit
		
		mod.startTotal = 10; //Loading
		mod.startMemory = 4.5f;
		mod.startPoint = -100; //Engineering Point
		mod.startComponent = 0; //Credit
		
		mod.stopTotal = 10; //Loading
		mod.stopMemory = 4.5f;
		mod.stopPoint = -100; //Engineering Point
		mod.stopComponent = 0; //Credit
		
		// Called after mod.id is assigned, since every key depends on it.
		this.LoadUserData();
	}
	
	/// <summary>
	/// For each key: read the stored value when present, otherwise assign the default and store it
	/// immediately. On a first run, for example, PLANTATION_RELIABILITY is missing, so reliability
	/// is set to 100 and 100 is written.
	/// </summary>
	private void LoadUserData(){
		string suffix = "_LEVEL";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.level = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.level = 1;
			PlayerPrefs.SetInt(mod.id+suffix, mod.level);
		}
		
		suffix = "_POWER";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.power = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			// Starts at 0 here, whereas the oxygen generator starts at 1.
			mod.power = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.power);
		}
		
		// Of the two modules here, only this one stores food; it defaults to 0 and is saved like
		// the other fields.
		suffix = "_FOOD";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.food = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.food = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.food);
		}
		
		suffix = "_RELIABILITY";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.reliability = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.reliability = 100;
			PlayerPrefs.SetInt(mod.id+suffix, mod.reliability);
		}
		
		suffix = "_BUSY";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.busy = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.busy = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.busy);
		}
		
		suffix = "_UPGRADING";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.upgrading = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.upgrading = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.upgrading);
		}
		
		suffix = "_UPGRADE_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.upgradeRemain = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			// upgradeRemain is the only remaining counter with a nonzero default, 180.
			mod.upgradeRemain = 180;
			PlayerPrefs.SetInt(mod.id+suffix, mod.upgradeRemain);
		}
		
		suffix = "_MCHECKING";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.mchecking = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.mchecking = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.mchecking);
		}
		
		suffix = "_MCHECK_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.mcheckRemain = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.mcheckRemain = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.mcheckRemain);
		}
		
		suffix = "_REPAIRING";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.repairing = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.repairing = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.repairing);
		}
		
		suffix = "_REPAIR_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.repairRemain = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.repairRemain = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.repairRemain);
		}
		
		suffix = "_STARTING";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.starting = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.starting = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.starting);
		}
		
		suffix = "_START_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.startRemain = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.startRemain = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.startRemain);
		}
		
		suffix = "_STOPPING";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.stopping = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.stopping = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.stopping);
		}
		
		suffix = "_STOP_COST_REMAIN";
		if(PlayerPrefs.HasKey(mod.id+suffix )){
			mod.stopRemain = PlayerPrefs.GetInt(mod.id+suffix);
		}else{
			mod.stopRemain = 0;
			PlayerPrefs.SetInt(mod.id+suffix, mod.stopRemain);
		}
	}
	
	/// <summary>
	/// Mirrors LoadUserData key for key, including _FOOD, but with no defaults; keep the two lists
	/// in step when adding a field.
	/// </summary>
	public void SaveUserData(){
		PlayerPrefs.SetInt(mod.id+"_LEVEL", mod.level);
		PlayerPrefs.SetInt(mod.id+"_POWER", mod.power);
		PlayerPrefs.SetInt(mod.id+"_FOOD", mod.food);
		PlayerPrefs.SetInt(mod.id+"_RELIABILITY", mod.reliability);
		PlayerPrefs.SetInt(mod.id+"_BUSY", mod.busy);
		PlayerPrefs.SetInt(mod.id+"_UPGRADING", mod.upgrading);
		PlayerPrefs.SetInt(mod.id+"_UPGRADE_COST_REMAIN", mod.upgradeRemain);
		PlayerPrefs.SetInt(mod.id+"_MCHECKING", mod.mchecking);
		PlayerPrefs.SetInt(mod.id+"_MCHECK_COST_REMAIN", mod.mcheckRemain);
		PlayerPrefs.SetInt(mod.id+"_REPAIRING", mod.repairing);
		PlayerPrefs.SetInt(mod.id+"_REPAIR_COST_REMAIN", mod.repairRemain);
		PlayerPrefs.SetInt(mod.id+"_STARTING", mod.starting);
		PlayerPrefs.SetInt(mod.id+"_START_COST_REMAIN", mod.startRemain);
		PlayerPrefs.SetInt(mod.id+"_STOPPING", mod.stopping);
		PlayerPrefs.SetInt(mod.id+"_STOP_COST_REMAIN", mod.stopRemain);
	}
}
