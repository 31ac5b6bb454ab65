using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Singleton that shows one ship module at a time (background, panel and selected nav button) and
/// drives the alarm icons.
/// </summary>
public class NavigationManager : MonoBehaviour {

	public GameObject bgPowerModule;
	public GameObject bgEngineModule;
	public GameObject bgCockpit;
	public GameObject bgCryoModule;
	public GameObject bgGreenhouseModule;
	
	// Panel Field for Selected Equipment
	public GameObject pnlAlarm;
	public GameObject pnlLog;
	public GameObject pnlNAV;
	public GameObject pnlHUD;
		
	public GameObject pnlPowerModule;
	public GameObject pnlStorageModule;
	public GameObject pnlCockpit;
	public GameObject pnlCryoModule;
	public GameObject pnlGreenhouseModule;
		
	//UI Field
	public Text txtAnn;
	
	//Navigation Button Field
	public Button btnNav0;
	public Button btnNav1;
	public Button btnNav2;
	public Button btnNav3;
	public Button btnNav4;
	/// <summary>
	/// Two sprites per nav button: the even index is the idle look and the odd index the selected
	/// look, so at least 10 entries are needed.
	/// </summary>
	public Sprite[] tileNavigationBtn;
	
	public Image[] imgAlarm;

	private bool[] alarmOn;
	private bool[] alarmSw;
	public Sprite[] tileAlarm;
	
	/// <summary>
	/// 99 means no module is shown yet. It matches no case in SwitchBackgrounds and differs from
	/// every button index, so the first EnterModule always runs.
	/// </summary>
	public int currentModuleIndex = 99;
	
	public static NavigationManager instance = null;

	// Use this for initialization
	void Awake () {
		if (instance == null)
			//If not, set instance to this
			instance = this;
		
		//If instance already exists and it's not this:
		else if (instance != this)
			
			//Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a NavigationManager.
			Destroy(gameObject);
		
		// Ten slots, so alarm numbers passed to SoundAlarm and TurnOffAlarm must be 0 to 9, and
		// imgAlarm needs an image for each number used.
		alarmOn = new bool[10];
		alarmSw = new bool[10];
	}
	
	// Use this for initialization
	public void InitManager () {
		
		this.bgPowerModule.SetActive(false);
		this.bgEngineModule.SetActive(false);
		this.bgCockpit.SetActive(false);
		this.bgCryoModule.SetActive(false);
		this.bgGreenhouseModule.SetActive(false);
		this.pnlPowerModule.SetActive(false);
		this.pnlStorageModule.SetActive(false);
		this.pnlCockpit.SetActive(false);
		this.pnlCryoModule.SetActive(false);
		this.pnlGreenhouseModule.SetActive(false);
		this.pnlAlarm.SetActive(false);
		this.pnlLog.SetActive(false);
		this.pnlNAV.SetActive(false);
		this.pnlHUD.SetActive(false);
		
		//Navigation Button Event
		this.btnNav0.image.overrideSprite = tileNavigationBtn[0];
		this.btnNav1.image.overrideSprite = tileNavigationBtn[2];
		this.btnNav2.image.overrideSprite = tileNavigationBtn[4];
		this.btnNav3.image.overrideSprite = tileNavigationBtn[6];
		this.btnNav4.image.overrideSprite = tileNavigationBtn[8];
		// AddListener stacks, so calling InitManager again makes each click call EnterModule
		// twice; the second call is ignored by its same-index check.
		this.btnNav0.onClick.AddListener(delegate {SwitchToReactorRoom();}); //This changes the room to the reactor.
		this.btnNav1.onClick.AddListener(delegate {SwitchToEngineRoom();}); //This changes the room to the storage + engine.
		this.btnNav2.onClick.AddListener(delegate {SwitchToCockpit();}); //This changes the room to the cockpit.
		this.btnNav3.onClick.AddListener(delegate {SwitchToCryoRoom();}); //This changes the room to the cryo.
		this.btnNav4.onClick.AddListener(delegate {SwitchToGreenHouse();}); //This changes the room to the greenhouse.
		
		
	}
	
	public void StartGame() {
		InitGame();
	}
	
	public void ShowStart()
	{
	}
	
	private void InitGame() {
		
		SwitchToCockpit();
		this.pnlAlarm.SetActive(true);
		this.pnlLog.SetActive(true);
		this.pnlNAV.SetActive(true);
		this.pnlHUD.SetActive(true);
		
	}
	
	// swicth to reactor room
	private void SwitchToReactorRoom(){
		EnterModule(0);
	}
	
	// swicth to engine room
	private void SwitchToEngineRoom(){
		EnterModule(1);
	}
	
	// swicth to cockpit
	private void SwitchToCockpit(){
		EnterModule(2);
	}
	
	// swicth to cryo
	private void SwitchToCryoRoom(){
		EnterModule(3);
	}
	
	// swicth to greenhouse
	private void SwitchToGreenHouse(){
		EnterModule(4);
	}
	
	/// <summary>
	/// Anim states are saved under the old index before currentModuleIndex changes and loaded under
	/// the new one afterwards; swapping these steps would mix up modules. Re-entering the current
	/// module does nothing.
	/// </summary>
	private void EnterModule(int index){
		if(index != currentModuleIndex){
			GameManager.instance.SaveAnimStates(currentModuleIndex);
			
			SwitchBackgrounds(currentModuleIndex, false);
			currentModuleIndex = index;
			SwitchBackgrounds(currentModuleIndex, true);
			
			GameManager.instance.LoadAnimStates(currentModuleIndex);
		}
	}
	
	// switch background
	private void SwitchBackgrounds(int index, bool state){
		// off_on picks the sprite within a button's pair. For example, the cockpit turned on uses
		// tileNavigationBtn[4 + 1] = [5].
		int off_on = 0;
		
		if(state == true){
			off_on = 1;
		}
		
		switch(index){
			case 0:
				this.btnNav0.image.overrideSprite = tileNavigationBtn[0 + off_on];
				bgPowerModule.SetActive(state);
				pnlPowerModule.SetActive(state);
				break;
			case 1:
				this.btnNav1.image.overrideSprite = tileNavigationBtn[2 + off_on];
				bgEngineModule.SetActive(state);
				pnlStorageModule.SetActive(state);
				break;
			case 2:
				this.btnNav2.image.overrideSprite = tileNavigationBtn[4 + off_on];
				bgCockpit.SetActive(state);
				pnlCockpit.SetActive(state);
				break;
			case 3:
				this.btnNav3.image.overrideSprite = tileNavigationBtn[6 + off_on];
				bgCryoModule.SetActive(state);
				pnlCryoModule.SetActive(state);
				break;
			case 4:
				this.btnNav4.image.overrideSprite = tileNavigationBtn[8 + off_on];
				bgGreenhouseModule.SetActive(state);
				pnlGreenhouseModule.SetActive(state);
				break;
		}
	}
	
	/// <summary>
	/// Each call flips alarmSw, so repeated calls alternate between tileAlarm[2] and tileAlarm[1].
	/// The first call after Awake shows [2].
	/// </summary>
	public void SoundAlarm(int no){
		if(!alarmOn[no]) alarmOn[no] = true;
		
		if(alarmSw[no]) {
			alarmSw[no] = false;
			imgAlarm[no].overrideSprite = tileAlarm[1];
		}else{
			alarmSw[no] = true;
			imgAlarm[no].overrideSprite = tileAlarm[2];
		}
	}
	
	/// <summary>
	/// alarmSw is left as it is, so the next SoundAlarm may start on either sprite.
	/// </summary>
	public void TurnOffAlarm(int no){
		if(alarmOn[no]) {
			alarmOn[no] = false;
			imgAlarm[no].overrideSprite = tileAlarm[0];
		}
	}
}
