// The host example: does the Unity engine's part on the stand-in in stubs/. It makes the kept
// object, builds each scene's objects when a level loads, and turns the commands read from
// standard input (tap, wait, key, type, send, set, show) into frames and input.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The first argument names the opening scene, Menu when there is none; two frames have run before
// the first command is read.
Host.Start(args.Length > 0 ? args[0] : "Menu");
string line;
while ((line = Console.ReadLine()) != null) {
	// A failing command prints its message and the loop goes on; exceptions from methods called by
	// reflection arrive wrapped, so the inner message is shown.
	try { Host.Run(line); }
	catch (Exception e) { Console.WriteLine("error: " + (e.InnerException ?? e).Message); }
}

public static class Host
{
	static int cell;

	public static void Start(string scene)
	{
		// Destroys every object, kept ones too, and zeroes time and timers, so a second Start
		// begins fresh.
		Engine.Reset();
		Engine.build = Build;
		// Made before any scene; gameConfigs' Awake marks this object kept, so level loads never
		// destroy it.
		GameObject kept = new GameObject("gameConfigs");
		kept.AddComponent<gameConfigs>();
		kept.AddComponent<WebViewTest>();
		kept.AddComponent<GSConfig>();
		// LoadLevel only records the scene: the first Frame runs the kept components and then
		// builds it, and the second gives the new objects Start and a first Update.
		Application.LoadLevel(scene);
		Engine.Frame();
		Engine.Frame();
	}

	public static void Run(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, 2);
		string arg = w.Length > 1 ? w[1] : "";
		int last = arg.LastIndexOf(' ');
		// Splitting the argument at its last space lets names hold spaces: "WATS UP Foo" gives
		// head "WATS UP" and tail "Foo"; with no space both are the whole argument.
		string head = last < 0 ? arg : arg.Substring(0, last), tail = arg.Substring(last + 1);
		switch (w[0]) {
		case "tap":
			GameObject o = Find(arg);
			// A GUITexture is tapped at its screen rect's centre, anything else at its cell's left
			// edge at height 0: a Gui object in cell 3 gets (3890, 50).
			Rect r = o.guiTexture ? o.guiTexture.GetScreenRect() : new Rect(o.transform.position.x * Screen.width, 0, 0, 0);
			Engine.mouse = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
			int loads = Engine.loads;
			Engine.down = true;
			Engine.Frame();
			// The button comes up in the next frame, unless the tap loaded another scene.
			Engine.up = loads == Engine.loads;
			Engine.Frame();
			break;
		case "wait":
			// Counts frames, not Time.time: "wait 2.1" runs about 105 frames even while timeScale
			// is 0.
			for (float t = 0; t < float.Parse(arg, CultureInfo.InvariantCulture); t += 0.02f) Engine.Frame();
			break;
		case "key":
			Engine.key = (KeyCode)Enum.Parse(typeof(KeyCode), arg);
			Engine.Frame();
			break;
		case "type":
			// With no keyboard opened since the last Reset, Engine.keyboard is null and the
			// command fails.
			Engine.keyboard.text = arg;
			Engine.keyboard.done = true;
			Engine.Frame();
			break;
		case "send":
			// Runs at once, outside any frame; no frame follows it.
			Find(head).SendMessage(tail);
			break;
		case "set":
			int dot = head.LastIndexOf('.');
			// The text before the last dot is a full type name, taken from the first loaded
			// assembly that has it.
			Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(head.Substring(0, dot))).First(x => x != null);
			FieldInfo f = type.GetField(head.Substring(dot + 1));
			// An instance field goes to the first component of that type over all objects,
			// inactive ones included.
			object target = f.IsStatic ? null : Engine.objects.SelectMany(x => x.components).First(type.IsInstanceOfType);
			f.SetValue(target, Convert.ChangeType(tail, f.FieldType, CultureInfo.InvariantCulture));
			break;
		case "show":
			GameObject s = Find(arg);
			Console.WriteLine(s.name + ": " + (s.activeInHierarchy ? "active" : "inactive")
				+ (s.guiTexture && !s.guiTexture.enabled || s.guiText && !s.guiText.enabled ? ", hidden" : "")
				+ (s.guiText ? ", text \"" + s.guiText.text + "\"" : "")
				+ (s.guiTexture && s.guiTexture.texture ? ", texture " + s.guiTexture.texture.name : ""));
			break;
		default:
			Console.WriteLine("commands: tap NAME, wait SECONDS, key NAME, type TEXT, send NAME METHOD, set CLASS.FIELD VALUE, show NAME");
			break;
		}
	}

	static GameObject Find(string name)
	{
		// Unlike GameObject.Find this also finds inactive objects, so show can report them; the
		// earliest made wins a duplicate name.
		GameObject o = Engine.objects.FirstOrDefault(x => x.name == name);
		if (o == null) throw new ArgumentException("no object " + name);
		return o;
	}

	// Each object gets a screen-sized cell of its own, so no two GUI elements overlap.
	static GameObject Make(string name)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(cell++, 0, 0);
		return o;
	}

	static GameObject Gui(string name)
	{
		GameObject o = Make(name);
		o.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 100, 100);
		return o;
	}

	static GameObject Text(string name)
	{
		GameObject o = Make(name);
		o.AddComponent<GUIText>().fontSize = 30;
		return o;
	}

	static GameObject Enemy(string name)
	{
		GameObject o = Make(name);
		o.AddComponent<Animator>();
		o.AddComponent<Enemy>();
		return o;
	}

	// Sets each empty public field to the scene's object of the field's name, made under the
	// component's object where there is none, as a scene's Inspector does.
	static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
			// Fields already set, even by the component's Awake, are kept.
			if (f.GetValue(c) != null) continue;
			GameObject o = Engine.objects.FirstOrDefault(x => x.name == f.Name);
			if (f.FieldType == typeof(Texture)) f.SetValue(c, new Texture { name = f.Name });
			if (o == null && f.FieldType == typeof(GUIText)) o = Text(f.Name);
			if (o == null && f.FieldType == typeof(GUITexture)) o = Gui(f.Name);
			if (o == null && f.FieldType == typeof(GameObject)) o = Make(f.Name);
			if (o == null) continue;
			// Only unparented objects move under the component's object, so built hierarchies
			// stay, and SetActive on that object also switches them.
			if (o.transform.parent == null && o != c.gameObject) o.transform.parent = c.transform;
			if (f.FieldType == typeof(GUITexture)) f.SetValue(c, o.guiTexture);
			if (f.FieldType == typeof(GUIText)) f.SetValue(c, o.guiText);
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, o);
		}
	}

	static void Build(string scene)
	{
		cell = 0;
		// Every scene's camera carries a GUILayer, which GUnSelection hit-tests through
		// Camera.main.
		GameObject camera = Make("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<GUILayer>();
		switch (scene) {
		case "Menu":
			GameObject ui = Make("Ui");
			ui.AddComponent<ButtonParent>();
			foreach (string b in new[] { "PLAY", "SETTINGS", "STORE", "MG" }) {
				GameObject button = Gui(b);
				// Under Ui, ButtonParent.PlayAll finds their Animators through
				// GetComponentsInChildren.
				button.transform.parent = ui.transform;
				button.AddComponent<Animator>();
			}
			camera.AddComponent<Animator>();
			Fill(camera.AddComponent<CameraTempFunction>());
			Make("MainMenu").AddComponent<MainMenu>();
			break;
		case "Settings":
			Fill(Make("Settings").AddComponent<Settings>());
			break;
		case "Store":
			Fill(Make("Store").AddComponent<JStore>());
			break;
		case "UpgradeWeapon":
			Make("GUnSelection").AddComponent<GUnSelection>();
			foreach (string b in new[] { "Gun1", "Gun2", "Gun3", "Gun4", "Gun5", "BUY", "MISSIONS", "HOME" }) Gui(b);
			break;
		case "NewMission":
			NewMission m = Make("NewMission").AddComponent<NewMission>();
			m.Level = Enumerable.Range(1, 11).Select(i => Gui("Level" + i).guiTexture).ToArray();
			m._guiText = Enumerable.Range(1, 11).Select(i => Text("LevelText" + i).guiText).ToArray();
			Fill(m);
			break;
		case "Loading":
			Make("Loading").AddComponent<Loading>();
			break;
		default:
			// Any scene name not listed above is built as a level, Level7 included.
			GameManager g = Make("GameManager").AddComponent<GameManager>();
			// Level2 needs 3 targets, Level3 2, every other level 1.
			g.LevelTarget = scene == "Level2" ? 3 : scene == "Level3" ? 2 : 1;
			// Made before PauseScreen's Fill, so its GUI and GameObject fields with these names
			// link to these objects, which Fill then moves under it.
			foreach (string n in "StartGame,TargetPic,TaskBG,mGamesFinal,TITLE,TITLE 1,b BACE,b BACE 1,HomeFinal,UpgradeFinal,MC-Next,MF-Retry,BOARD 1,BOARD,Shoot,PauseBtn,ZoomBG,FB,MSSENGER,WATS UP,TWITTER,ZoomSlider".Split(',')) Gui(n);
			foreach (string n in "TaskTitle,TaskText,MFMsg,RewardMoney,RewardBonus,TotalBonus".Split(',')) Text(n);
			g.LevelCompledScreen = Gui("LevelCompledScreen").guiTexture;
			g.LevelFailedScreen = Gui("LevelFailedScreen").guiTexture;
			g.Player = Make("Player");
			g.Player.AddComponent<Renderer>();
			Make("AS_ActionCamera").AddComponent<AS_ActionCamera>();
			Fill(Make("PauseScreen").AddComponent<PauseScreen>());
			AlertManager a = Make("AlertManager").AddComponent<AlertManager>();
			a.AlertChars = new[] { Enemy("AlertChar") };
			a.RunChars = new[] { Enemy("RunChar") };
			a.AlertNRunChars = new[] { Enemy("AlertNRunChar") };
			break;
		}
	}
}
