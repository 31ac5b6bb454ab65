/*
 * Keeps the state of the station's modules and its resources, and drives the screens that show
 * them. Awake registers every module along with its save action and loads points and components
 * from PlayerPrefs. Start wires the module buttons, detail tabs and message box to those modules,
 * then starts navigation. Update turns game time into one-second ticks: each tick adds ANN's point
 * income, updates the modules and their reliability, then refreshes the alarms and the HUD.
 * OnApplicationQuit writes module data, resources and sound settings back and saves them in one
 * step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour {

	// Detail Panel Field
	public GameObject pnlDetail;
	public Text txtDetailTitle;
	public Text txtDetailDesc;
	public Button btnTabInfo;
	public Button btnTabMaintenance;
	public Button btnTabOnOff;
	public Animator animDetailIndicator;
	public Animator animDetailIndicator2;

	public GameObject pnlDetailReq;
	public Text txtDetailReqTitle;
	public Text[] txtDetailReq;

	public GameObject pnlDetailStat;
	public Text txtDetailStatTitle;
	public Text[] txtDetailStat;

	public GameObject pnlDetailCost;
	public Text txtDetailCostTitle;
	public Text[] txtDetailCost;
	public Button btnAction;

	public GameObject pnlDetailProg;
	public Text txtDetailProgTitle;
	public Text txtDetailProg;
	public Button btnCancel;

	// HUD and Log Field
	public Text txtPoint;
	public Text txtComponent;
	public Text txtMemory;
	public Text txtLog;

	// Message Box Field
	public GameObject pnlMessageBox;
	public Text txtMessageBox;
	public Button btnMessageBox;
	public Text txtMessageBoxBtn;

	// Module Button Field, each button named by its module id and holding its Animator
	public Button[] btnModule;

	/// <summary>
	/// This is the id of the module whose detail panel is open. The tab, action and cancel
	/// listeners look their module up by it, so ShowDetail must set it first.
	/// </summary>
	public string currentDetail;
	public string currentTab;
	public string currentDetailAction;

	public float point;
	public int component;

	// Module ids in each room, by NavigationManager's index
	public static readonly string[][] rooms = {
		new string[] {"POWERPLANT1", "POWERPLANT2", "POWERDIST"},
		new string[] {"STORAGE", "BATTERY1", "BATTERY2", "BATTERY3", "BATTERY4"},
		new string[] {"ANN", "BIOMONITOR"},
		new string[] {"CRYOCHAMBER1", "CRYOCHAMBER2", "CRYOCHAMBER3"},
		new string[] {"PLANTATION", "O2GENERATOR", "CO2RECLAIMER"}
	};

	public static GameManager instance = null;

	private Dictionary<string, ModuleScript> modules = new Dictionary<string, ModuleScript>();
	/// <summary>
	/// Holds one save action per module, in registration order; OnApplicationQuit calls all of
	/// them.
	/// </summary>
	private List<System.Action> moduleSavers = new List<System.Action>();
	private Dictionary<string, Animator> anims = new Dictionary<string, Animator>();
	/// <summary>
	/// Holds the last known on/off animation state of each module, by id, so it survives room
	/// changes through SaveAnimStates and LoadAnimStates.
	/// </summary>
	private Dictionary<string, bool> animStates = new Dictionary<string, bool>();
	private ModuleScript ann;
	private float timer;

	void Awake () {
		if (instance == null)
			//If not, set instance to this
			instance = this;

		//If instance already exists and it's not this:
		else if (instance != this)

			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a GameManager.
			Destroy(gameObject);

		// ANN is registered first and kept in ann, which the tick and every resource method read.
		// Dictionary.Add throws if two modules share an id.
		AnnScript annScript = new AnnScript();
		ann = annScript.mod;
		AddModule(ann, annScript.SaveUserData);
		for (int no = 1; no <= 2; no++) {
			PowerPlantScript powerPlant = new PowerPlantScript(no);
			AddModule(powerPlant.mod, powerPlant.SaveUserData);
		}
		PowerDistScript powerDist = new PowerDistScript();
		AddModule(powerDist.mod, powerDist.SaveUserData);
		StorageControlScript storageControl = new StorageControlScript();
		AddModule(storageControl.mod, storageControl.SaveUserData);
		for (int no = 1; no <= 4; no++) {
			BatteryScript battery = new BatteryScript(no);
			AddModule(battery.mod, battery.SaveUserData);
		}
		BioMonitorScript bioMonitor = new BioMonitorScript();
		AddModule(bioMonitor.mod, bioMonitor.SaveUserData);
		for (int no = 1; no <= 3; no++) {
			CryoChamberScript cryoChamber = new CryoChamberScript(no);
			AddModule(cryoChamber.mod, cryoChamber.SaveUserData);
		}
		PlantationScript plantation = new PlantationScript();
		AddModule(plantation.mod, plantation.SaveUserData);
		O2GeneratorScript o2Generator = new O2GeneratorScript();
		AddModule(o2Generator.mod, o2Generator.SaveUserData);
		CO2ReclaimerScript co2Reclaimer = new CO2ReclaimerScript();
		AddModule(co2Reclaimer.mod, co2Reclaimer.SaveUserData);

		SettingManager setting = new SettingManager();
		// Both power plants take their description from SettingManager, overwriting whatever their
		// own scripts set.
		modules["POWERPLANT1"].desc = setting.powerPlantDesc;
		modules["POWERPLANT2"].desc = setting.powerPlantDesc;

		LoadUserData();
	}

	private void AddModule (ModuleScript mod, System.Action saveUserData) {
		modules.Add(mod.id, mod);
		moduleSavers.Add(saveUserData);
	}

	private void LoadUserData () {
		string key;

		key = "POINT";
		if (PlayerPrefs.HasKey(key)) {
			point = PlayerPrefs.GetFloat(key);
		} else {
			// On a first start each value is 1000 and is written back, but the file changes only
			// when OnApplicationQuit calls Save.
			point = 1000;
			PlayerPrefs.SetFloat(key, point);
		}
		key = "COMPONENT";
		if (PlayerPrefs.HasKey(key)) {
			component = PlayerPrefs.GetInt(key);
		} else {
			component = 1000;
			PlayerPrefs.SetInt(key, component);
		}
	}

	// on quitting: the modules, the resources and the sound levels are kept for the next start
	void OnApplicationQuit () {
		// Save comes last, so module data, resources and sound settings all reach the file in one
		// write; SoundManager.instance must exist by then.
		foreach (System.Action saveUserData in moduleSavers)
			saveUserData();
		PlayerPrefs.SetFloat("POINT", point);
		PlayerPrefs.SetInt("COMPONENT", component);
		SoundManager.instance.SaveSoundSettings();
		PlayerPrefs.Save();
	}

	void Start () {
		// Each module button is named by its module id, and an unknown name throws
		// KeyNotFoundException. The Animator goes into anims before UpdateAnim, which needs it
		// there, and because mod is declared inside the loop, each listener opens its own module.
		foreach (Button btn in btnModule) {
			ModuleScript mod = modules[btn.gameObject.name];
			anims.Add(mod.id, btn.GetComponent<Animator>());
			UpdateAnim(mod.id, mod.power == 1);
			btn.onClick.AddListener(delegate {ShowDetail(mod);});
		}
		this.btnTabInfo.onClick.AddListener(delegate {currentTab = "INFO"; modules[currentDetail].ShowTabInfo();});
		this.btnTabMaintenance.onClick.AddListener(delegate {currentTab = "MCHECK"; modules[currentDetail].ShowTabMaintenance();});
		this.btnTabOnOff.onClick.AddListener(delegate {currentTab = "ONOFF"; modules[currentDetail].ShowTabOnOff();});
		this.btnAction.onClick.AddListener(delegate {modules[currentDetail].ActionBtnClick();});
		this.btnCancel.onClick.AddListener(delegate {modules[currentDetail].CancelBtnClick();});
		this.btnMessageBox.onClick.AddListener(delegate {pnlMessageBox.SetActive(false);});
		// Both panels start hidden, after their listeners are wired.
		this.pnlDetail.SetActive(false);
		this.pnlMessageBox.SetActive(false);

		NavigationManager.instance.InitManager();
		NavigationManager.instance.StartGame();
		UpdateResources();
	}

	// open the detail panel of a module on its Info tab
	private void ShowDetail (ModuleScript mod) {
		// The id and tab are set before ShowTabInfo runs, so they are already in place during it.
		currentDetail = mod.id;
		currentTab = "INFO";
		txtDetailTitle.text = mod.title;
		txtDetailDesc.text = mod.desc;
		pnlDetail.SetActive(true);
		mod.ShowTabInfo();
	}

	// the tick, once a second of game time
	void Update () {
		// Leftover time carries over: at 0.125 seconds per frame the eighth frame ticks, and a
		// single frame of 2.5 seconds ticks twice and keeps 0.5.
		timer += Time.deltaTime;
		while (timer >= 1f) {
			timer -= 1f;
			Tick();
		}
	}

	private void Tick () {
		// Adds ANN's income for its level, at index level - 1, so level 1 reads the first entry;
		// with power 0 nothing is added.
		point += ann.conspPoint[ann.level - 1] * ann.power;
		// Every module is updated before any reliability changes, and only maintainable modules
		// roll Random.Range(0, 2), which gives 0 or 1.
		foreach (ModuleScript mod in modules.Values)
			mod.UpdateModule();
		foreach (ModuleScript mod in modules.Values)
			if (mod.maintainable)
				mod.UpdateReliability(Random.Range(0, 2));
		UpdateAlarms();
		UpdateResources();
	}

	// a room with a broken module blinks its alarm light, and the alarm sounds while any is broken
	private void UpdateAlarms () {
		bool anyBroken = false;
		for (int room = 0; room < rooms.Length; room++) {
			// A room counts as broken when any of its modules has reliability 0; the alarm sound
			// is set once, after all five rooms are checked.
			bool broken = System.Array.Exists(rooms[room], id => modules[id].reliability == 0);
			if (broken)
				NavigationManager.instance.SoundAlarm(room);
			else
				NavigationManager.instance.TurnOffAlarm(room);
			anyBroken |= broken;
		}
		if (anyBroken)
			SoundManager.instance.PlayAlarm1();
		else
			SoundManager.instance.StopAlarm1();
	}

	public void HideDetailPanels () {
		pnlDetailReq.SetActive(false);
		pnlDetailProg.SetActive(false);
		pnlDetailCost.SetActive(false);
		pnlDetailStat.SetActive(false);
		currentDetailAction = "";
	}

	// the requirement panel: its title and its non-empty rows, checked once met
	public void SetDetailReq (string title, bool required, bool met, string req1, string req2, string req3, string req4) {
		string[] req = {req1, req2, req3, req4};
		txtDetailReqTitle.text = title;
		for (int i = 0; i < txtDetailReq.Length; i++) {
			// One met flag serves every row, so met false with req1 "Power" gives "[ ] Power".
			// There must be no more rows than the four req values; the scene has four.
			txtDetailReq[i].text = (met ? "[x] " : "[ ] ") + req[i];
			txtDetailReq[i].gameObject.SetActive(required && req[i] != "");
		}
		pnlDetailReq.SetActive(true);
	}

	// one "param: value" row for each bin[i] == 1
	public void SetDetailStat (string title, int[] bin, string[] param, object[] val) {
		txtDetailStatTitle.text = title;
		for (int i = 0; i < txtDetailStat.Length; i++) {
			// bin, param and val each need an entry per row, and a hidden row keeps its old text.
			if (bin[i] == 1)
				txtDetailStat[i].text = param[i] + ": " + val[i];
			txtDetailStat[i].gameObject.SetActive(bin[i] == 1);
		}
		pnlDetailStat.SetActive(true);
	}

	// memory, points, components and time from val[0] to val[3]
	public void SetDetailCost (string title, object[] val) {
		string[] label = {"Memory", "Research points", "Components", "Time"};
		txtDetailCostTitle.text = title;
		for (int i = 0; i < txtDetailCost.Length; i++)
			txtDetailCost[i].text = label[i] + ": " + val[i];
		pnlDetailCost.SetActive(true);
	}

	public void SetDetailProg (string title) {
		txtDetailProgTitle.text = title;
		pnlDetailProg.SetActive(true);
	}

	public void UpdateDetailProgress (int total, int remain) {
		// The percentage is a whole number, rounded down: total 8 with 3 remaining gives 500 / 8 =
		// 62, so "62% done". A total of 0 counts as done.
		int done = total == 0 ? 100 : (total - remain) * 100 / total;
		txtDetailProg.text = done + "% done";
	}

	public void DetailIndicatorAnim (int state) {
		animDetailIndicator.SetInteger("state", state);
	}

	public void DetailIndicator2Anim (int state) {
		animDetailIndicator2.SetInteger("state", state);
	}

	// costs come as negatives, gains as positives; memory is taken out of 100
	public bool CheckResourceAvailibility (float memory, float point, int component, int electricity) {
		// Nothing changes unless all three checks pass. For example, totalMemory 90 plus memory 15
		// gives 105, so the request is refused and every value stays as it was.
		if (ann.totalMemory + memory <= 100 && this.point + point >= 0 && this.component + component >= 0) {
			ann.totalMemory += memory;
			this.point += point;
			this.component += component;
			UpdateResources();
			return true;
		}
		ShowMessageBox("Not enough resources", "OK");
		return false;
	}

	public void RestoreResources (float memory, float point, int component, int electricity) {
		// Subtracts what CheckResourceAvailibility added, so calling it with the same arguments
		// undoes a successful check.
		ann.totalMemory -= memory;
		this.point -= point;
		this.component -= component;
		UpdateResources();
	}

	public void UpdateAnnMemory (float memory) {
		// The HUD shows this change only at the next UpdateResources.
		ann.totalMemory += memory;
	}

	public void UpdateResources () {
		txtPoint.text = point.ToString();
		txtComponent.text = component.ToString();
		txtMemory.text = ann.totalMemory + "/100";
	}

	public void UpdateLog (string line) {
		txtLog.text += line + "\n";
	}

	public void ShowMessageBox (string text, string label) {
		txtMessageBox.text = text;
		txtMessageBoxBtn.text = label;
		pnlMessageBox.SetActive(true);
	}

	public void UpdateAnim (string id, bool on) {
		// The state is kept even while the module's room is not shown; an id with no Animator in
		// anims throws.
		animStates[id] = on;
		anims[id].SetBool("on", on);
	}

	// keep the animation states of a room's modules as NavigationManager leaves it (99: no room yet)
	public void SaveAnimStates (int room) {
		// Reads each of the room's animators back into animStates; any index past the last room
		// does nothing.
		if (room < rooms.Length)
			foreach (string id in rooms[room])
				animStates[id] = anims[id].GetBool("on");
	}

	// put the kept animation states back as NavigationManager enters a room
	public void LoadAnimStates (int room) {
		// Writes the kept states back onto the room's animators, the reverse of SaveAnimStates.
		if (room < rooms.Length)
			foreach (string id in rooms[room])
				anims[id].SetBool("on", animStates[id]);
	}
}
