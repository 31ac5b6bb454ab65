// Plays Unity's part: the scene that the editor would hold, built in code with blank placeholder sprites,
// and the player loop that sends Awake, Start and Update to its behaviours.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the object tree under its root objects and plays the player loop. Load builds the tree and
/// sends Awake then Start, Wait sends Update, Click and Find look objects up by name, Show prints
/// what is visible, and Quit ends the scene.
/// </summary>
public class Scene {

	/// <summary>
	/// Game seconds per Update frame. Eight frames make one second, so GameManager's one-second
	/// timer ticks on every eighth frame.
	/// </summary>
	public const float frameTime = 0.125f;

	/// <summary>
	/// Only objects with no parent are kept here; every other object is reached by walking down
	/// through Transform children.
	/// </summary>
	private readonly List<GameObject> roots = new List<GameObject>();

	/// <summary>
	/// Every behaviour gets Awake before any gets Start, as in Unity, so a Start can use whatever
	/// any Awake set up; GameManager.Start, for one, reads the modules its Awake registered.
	/// </summary>
	public static Scene Load () {
		Scene scene = new Scene();
		scene.Build();
		scene.Send("Awake");
		scene.Send("Start");
		return scene;
	}

	// runs the frames of that much game time
	public void Wait (float seconds) {
		// The loop counts equal frames, not exact time: 1 second gives 8 frames (time 0 to 0.875),
		// 0.1 gives one frame since 0 < 0.1, and zero or a negative value gives none. Steps of
		// 0.125 add up in a float without rounding error.
		Time.deltaTime = frameTime;
		for (float time = 0; time < seconds; time += frameTime)
			Send("Update");
	}

	// invokes the onClick of the visible Button of that name; false where there is none
	public bool Click (string name) {
		// Only an object active in the hierarchy that has a Button can be clicked; where names
		// repeat, the first in depth-first order wins.
		GameObject button = Objects().FirstOrDefault(go => go.name == name && go.activeInHierarchy && go.GetComponent<Button>() != null);
		if (button == null)
			return false;
		// Runs the listeners wired in GameManager.Start, such as the one that opens a module's
		// detail panel.
		button.GetComponent<Button>().onClick.Invoke();
		return true;
	}

	public void Quit () {
		// Quitting is sent while every object still lives, so GameManager can write its
		// PlayerPrefs; only then are the roots, and through them their children, destroyed.
		Send("OnApplicationQuit");
		foreach (GameObject root in roots)
			Object.Destroy(root);
	}

	public GameObject Find (string name) {
		// Unlike Click and Show, this also finds inactive objects; it gives null when no object
		// has that name.
		return Objects().FirstOrDefault(go => go.name == name);
	}

	// each visible object with what it shows: text, sprite, button, animator values
	public string Show () {
		StringBuilder screen = new StringBuilder();
		// Objects that are inactive themselves or under an inactive parent are left out, and an
		// object whose components all describe as empty gets no line.
		foreach (GameObject go in Objects().Where(go => go.activeInHierarchy)) {
			// Components come in the order they were added, so the Transform that every GameObject
			// adds first leads the line; a module button reads its name, then "  [button]", then
			// its animator parameters as key=value.
			string shown = string.Concat(go.GetComponents<Component>().Select(Describe));
			if (shown != "")
				screen.AppendLine(go.name + shown);
		}
		return screen.ToString();
	}

	private static string Describe (Component component) {
		switch (component) {
		case Text text:
			// Empty text shows nothing. Trailing newlines are dropped and each inner line is
			// indented, so "a\nb\n" prints "a" and then an indented "b" inside one pair of quotes.
			return text.text == "" ? "" : "  \"" + text.text.TrimEnd('\n').Replace("\n", "\n    ") + "\"";
		case Image image:
			// An override sprite, when set, is shown in place of the image's own sprite.
			Sprite sprite = image.overrideSprite != null ? image.overrideSprite : image.sprite;
			return sprite == null ? "" : "  image " + sprite.name;
		case Button button:
			return "  [button]";
		case Animator animator:
			return string.Concat(animator.parameters.Select(parameter => "  " + parameter.Key + "=" + parameter.Value));
		case AudioSource audio:
			return "  audio " + (audio.isPlaying ? "playing" : "silent") + (audio.oneShotClip != null ? ", played " + audio.oneShotClip.name : "") + ", volume " + audio.volume;
		case Camera camera:
			return "  camera rect " + camera.rect;
		case Transform transform:
			// An unrotated object adds nothing here, so of the objects as Build leaves them, only
			// Main Camera shows a rotation.
			return transform.rotation.Equals(Quaternion.identity) ? "" : "  rotation " + transform.rotation;
		default:
			return "";
		}
	}

	private IEnumerable<GameObject> Objects () {
		// ToList takes a snapshot, so a behaviour that adds or destroys objects during Send cannot
		// break the enumeration; destroyed roots compare equal to null and are skipped.
		return roots.Where(root => root != null).SelectMany(root => Walk(root.transform)).ToList();
	}

	private static IEnumerable<GameObject> Walk (Transform transform) {
		// Depth-first: each object comes before its children, and children come in index order;
		// Show prints in this order and Send calls in it.
		yield return transform.gameObject;
		for (int i = 0; i < transform.childCount; i++)
			foreach (GameObject go in Walk(transform.GetChild(i)))
				yield return go;
	}

	// sends a message to every behaviour of every active object, as Unity does
	private void Send (string message) {
		// The snapshot is taken before any call, so an object destroyed or deactivated by an
		// earlier behaviour in the same pass is checked again here. Private methods such as Awake
		// are found too, and a behaviour without the method is skipped.
		foreach (GameObject go in Objects())
			if (go != null && go.activeInHierarchy)
				foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
					if (behaviour != null)
						behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
	}

	private GameObject Add (string name, Transform parent) {
		GameObject go = new GameObject(name);
		// A parentless object must be in roots, or Objects, Show and Send never reach it.
		if (parent == null)
			roots.Add(go);
		else
			go.transform.SetParent(parent);
		return go;
	}

	private Text AddText (string name, Transform parent) {
		return Add(name, parent).AddComponent<Text>();
	}

	private Text[] AddTexts (string name, int count, Transform parent) {
		// Names count from 0, so AddTexts("txtDetailReq", 4, ...) gives txtDetailReq0 to
		// txtDetailReq3.
		return Enumerable.Range(0, count).Select(i => AddText(name + i, parent)).ToArray();
	}

	private Image AddImage (string name, Transform parent, Sprite sprite) {
		Image image = Add(name, parent).AddComponent<Image>();
		image.sprite = sprite;
		return image;
	}

	private Button AddButton (string name, Transform parent) {
		GameObject go = Add(name, parent);
		// The Image has no sprite, so Show leaves it out.
		go.AddComponent<Image>();
		return go.AddComponent<Button>();
	}

	private static Sprite[] Blank (string name, int count) {
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + "_" + i }).ToArray();
	}

	// the scene, its fields set as the inspector would
	private void Build () {
		// Every field is set here, before Load sends Awake, just as inspector values are in place
		// before a scene starts.
		GameObject camera = Add("Main Camera", null);
		camera.tag = "MainCamera";
		camera.transform.rotation = new Quaternion(0.258819f, 0f, 0f, 0.9659258f);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraManager>();
		Add("BillBoard", null).AddComponent<BillBoard>();

		SoundManager sound = Add("SoundManager", null).AddComponent<SoundManager>();
		sound.audioAmbient = Add("audioAmbient", sound.transform).AddComponent<AudioSource>();
		sound.alarm1 = Add("alarm1", sound.transform).AddComponent<AudioSource>();

		NavigationManager nav = Add("NavigationManager", null).AddComponent<NavigationManager>();
		GameManager game = Add("GameManager", null).AddComponent<GameManager>();
		Transform canvas = Add("Canvas", null).transform;

		// the five rooms: background, panel and the module buttons in it
		string[] bgName = {"bgPowerModule", "bgEngineModule", "bgCockpit", "bgCryoModule", "bgGreenhouseModule"};
		string[] pnlName = {"pnlPowerModule", "pnlStorageModule", "pnlCockpit", "pnlCryoModule", "pnlGreenhouseModule"};
		GameObject[] bg = new GameObject[5];
		GameObject[] pnl = new GameObject[5];
		List<Button> btnModule = new List<Button>();
		// Each room gets a background, a panel and one button per module id in GameManager.rooms.
		// The button's name must be that id, since GameManager.Start looks its module up by it,
		// and its Animator is the one GameManager.UpdateAnim drives.
		for (int room = 0; room < 5; room++) {
			bg[room] = AddImage(bgName[room], canvas, new Sprite { name = bgName[room] }).gameObject;
			pnl[room] = Add(pnlName[room], canvas);
			foreach (string id in GameManager.rooms[room]) {
				Button button = AddButton(id, pnl[room].transform);
				button.gameObject.AddComponent<Animator>();
				btnModule.Add(button);
			}
		}
		// The backgrounds and panels go to NavigationManager by room index, 0 to 4, matching the
		// rows of GameManager.rooms.
		nav.bgPowerModule = bg[0];
		nav.bgEngineModule = bg[1];
		nav.bgCockpit = bg[2];
		nav.bgCryoModule = bg[3];
		nav.bgGreenhouseModule = bg[4];
		nav.pnlPowerModule = pnl[0];
		nav.pnlStorageModule = pnl[1];
		nav.pnlCockpit = pnl[2];
		nav.pnlCryoModule = pnl[3];
		nav.pnlGreenhouseModule = pnl[4];
		game.btnModule = btnModule.ToArray();

		nav.pnlAlarm = Add("pnlAlarm", canvas);
		nav.tileAlarm = Blank("tileAlarm", 3);
		// There is one alarm image per room, and each starts on the first alarm tile.
		nav.imgAlarm = Enumerable.Range(0, 5).Select(room => AddImage("imgAlarm" + room, nav.pnlAlarm.transform, nav.tileAlarm[0])).ToArray();
		nav.pnlLog = Add("pnlLog", canvas);
		game.txtLog = AddText("txtLog", nav.pnlLog.transform);

		nav.pnlNAV = Add("pnlNAV", canvas);
		nav.tileNavigationBtn = Blank("tileNavigationBtn", 10);
		nav.btnNav0 = AddButton("btnNav0", nav.pnlNAV.transform);
		nav.btnNav1 = AddButton("btnNav1", nav.pnlNAV.transform);
		nav.btnNav2 = AddButton("btnNav2", nav.pnlNAV.transform);
		nav.btnNav3 = AddButton("btnNav3", nav.pnlNAV.transform);
		nav.btnNav4 = AddButton("btnNav4", nav.pnlNAV.transform);

		nav.pnlHUD = Add("pnlHUD", canvas);
		game.txtPoint = AddText("txtPoint", nav.pnlHUD.transform);
		game.txtComponent = AddText("txtComponent", nav.pnlHUD.transform);
		game.txtMemory = AddText("txtMemory", nav.pnlHUD.transform);
		nav.txtAnn = AddText("txtAnn", nav.pnlHUD.transform);

		// the detail panel of a module, with its tabs and its four panels
		game.pnlDetail = Add("pnlDetail", canvas);
		Transform detail = game.pnlDetail.transform;
		game.txtDetailTitle = AddText("txtDetailTitle", detail);
		game.txtDetailDesc = AddText("txtDetailDesc", detail);
		game.animDetailIndicator = Add("animDetailIndicator", detail).AddComponent<Animator>();
		game.animDetailIndicator2 = Add("animDetailIndicator2", detail).AddComponent<Animator>();
		game.btnTabInfo = AddButton("btnTabInfo", detail);
		game.btnTabMaintenance = AddButton("btnTabMaintenance", detail);
		game.btnTabOnOff = AddButton("btnTabOnOff", detail);

		game.pnlDetailReq = Add("pnlDetailReq", detail);
		game.txtDetailReqTitle = AddText("txtDetailReqTitle", game.pnlDetailReq.transform);
		// Each panel gets four rows, the count that GameManager's detail methods loop over.
		game.txtDetailReq = AddTexts("txtDetailReq", 4, game.pnlDetailReq.transform);

		game.pnlDetailStat = Add("pnlDetailStat", detail);
		game.txtDetailStatTitle = AddText("txtDetailStatTitle", game.pnlDetailStat.transform);
		game.txtDetailStat = AddTexts("txtDetailStat", 4, game.pnlDetailStat.transform);

		game.pnlDetailCost = Add("pnlDetailCost", detail);
		game.txtDetailCostTitle = AddText("txtDetailCostTitle", game.pnlDetailCost.transform);
		game.txtDetailCost = AddTexts("txtDetailCost", 4, game.pnlDetailCost.transform);
		game.btnAction = AddButton("btnAction", game.pnlDetailCost.transform);

		game.pnlDetailProg = Add("pnlDetailProg", detail);
		game.txtDetailProgTitle = AddText("txtDetailProgTitle", game.pnlDetailProg.transform);
		game.txtDetailProg = AddText("txtDetailProg", game.pnlDetailProg.transform);
		game.btnCancel = AddButton("btnCancel", game.pnlDetailProg.transform);

		game.pnlMessageBox = Add("pnlMessageBox", canvas);
		game.txtMessageBox = AddText("txtMessageBox", game.pnlMessageBox.transform);
		game.btnMessageBox = AddButton("btnMessageBox", game.pnlMessageBox.transform);
		game.txtMessageBoxBtn = AddText("txtMessageBoxBtn", game.btnMessageBox.transform);
	}
}
