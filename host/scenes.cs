// The two scenes, built in code, with their public fields wired as the inspector would.
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

public partial class host
{
	/// <summary>
	/// With no parent the object sits at the root. Inactive objects get no messages and do not show
	/// until activated.
	/// </summary>
	static GameObject go(string name, GameObject parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent?.transform);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Creates an object of that name holding one T and returns the component; the name is what
	/// commands look up.
	/// </summary>
	static T add<T>(string name, GameObject parent = null, bool active = true) where T : Component => go(name, parent, active).AddComponent<T>();

	static Text text(string name, GameObject parent, string s)
	{
		Text t = add<Text>(name, parent);
		t.text = s;
		return t;
	}

	/// <summary>
	/// The Image makes show list the object as a Button, and onclick is the listener that the press
	/// command invokes.
	/// </summary>
	static GameObject button(string name, GameObject parent, UnityAction onclick, bool active = true)
	{
		GameObject g = go(name, parent, active);
		g.AddComponent<Image>();
		g.AddComponent<Button>().onClick.AddListener(onclick);
		return g;
	}

	// a hover tooltip on a button: a clear highlight over it and the shared tooltip text
	static highlightandtooltip tip(GameObject button, string tooltip, Text tooltiptext)
	{
		highlightandtooltip h = button.AddComponent<highlightandtooltip>();
		h.tooltip = tooltip;
		h.highlight = add<Image>(button.name + "Highlight", button);
		// Fully transparent, so show leaves the highlight out until something gives it alpha.
		h.highlight.color = new Color(0f, 0f, 0f, 0f);
		h.tooltiptext = tooltiptext;
		return h;
	}

	static void menu()
	{
		// The main menu object and its fields, wired by hand; each object name is one that
		// commands can use, for example "press PlayButton".
		mirandamainmenu mm = add<mirandamainmenu>("MainMenu");
		mm.xyz = add<xyz>("xyz");
		mm.versioninfo = text("VersionText", null, "");
		mm.licenceinfos = text("LicenceText", null, "");
		text("CodeLabel", null, "Code simulation multi utilisateurs");
		mm.muif = add<InputField>("CodeField");
		text("AliasLabel", null, "Pseudonyme");
		mm.mualiasif = add<InputField>("AliasField");
		GameObject play = button("PlayButton", null, mm.onplay);
		mm.fullscreenbutton = button("FullscreenButton", null, mm.onfullscreenmode);
		GameObject quit = button("QuitButton", null, mm.onquit);
		mm.sceneeditorpanel = go("SceneEditorPanel");
		text("SceneEditorTitle", mm.sceneeditorpanel, "Editeur de scènes");
		GameObject led = button("LevelEditorButton", mm.sceneeditorpanel, mm.onleveleditor);
		mm.deviceeditorpanel = go("DeviceEditorPanel");
		text("DeviceEditorTitle", mm.deviceeditorpanel, "Editeur de systèmes");
		GameObject ded = button("DeviceEditorButton", mm.deviceeditorpanel, mm.ondeviceeditor);
		mm.setupbutton = button("SetupButton", null, mm.setup);
		mm.startingpanel = go("StartingPanel");
		text("StartingText", mm.startingpanel, "Démarrage en cours...");

		Text tt = text("Tooltip", null, "");
		// The shared tooltip text gets a 300 by 60 rectangle.
		tt.gameObject.AddComponent<RectTransform>().rect = new Rect(0f, 0f, 300f, 60f);
		highlightandtooltip ledtip = tip(led, "Lance l'éditeur de simulations", tt);
		tip(ded, "Lance l'éditeur de système", tt);
		tip(play, "Lance le joueur de simulations", tt);
		tip(mm.fullscreenbutton, "Active ou désactive le mode plein écran", tt);
		tip(quit, "Retour vers la page de connexion", tt);
		tip(mm.setupbutton, "Ouvre la page de configuration", tt);

		// help: its button shows in French on the main menu only (help.Start)
		help h = add<help>("Help");
		h.helpbuttonobj = button("HelpButton", null, h.onhelpbutton, false);
		h.helpcircle = add<Image>("HelpCircle", h.helpbuttonobj).gameObject;
		h.helppanelobj = go("HelpPanel", null, false);
		button("HelpQuitButton", h.helppanelobj, h.onhelpquitbutton);
		button("ManualButton", h.helppanelobj, h.onopenmanual);
		button("ForumButton", h.helppanelobj, h.gotoforum);
		button("ContactButton", h.helppanelobj, h.contactirai);
		button("VideosButton", h.helppanelobj, h.seevideos);
		button("TutoButton", h.helppanelobj, h.tuto);
		h.sceneeditormainmenubutton = led;
		h.sceneeditormainmenubuttonhltooltip = ledtip;
		h.tutoarrow = add<Image>("TutoArrow", null, false).gameObject;
		// Two tutorial panels, both starting hidden; only the first has a Next button, and both
		// have a Stop button.
		h.tutopanel = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			h.tutopanel[i] = go("TutoPanel" + i, null, false);
			if (i == 0)
				button("TutoNextButton" + i, h.tutopanel[i], h.continuetuto);
			button("TutoStopButton" + i, h.tutopanel[i], h.stoptuto);
		}

		language l = add<language>("Language");
		l.helpbutton = add<RawImage>("HelpIcon", h.helpbuttonobj);
		// An empty array, not null.
		l.allInputField = new Text[0];
		inspectorgroup ig = add<inspectorgroup>("InspectorGroup");
		// The toggle button is a child of the group; show reports its rotation.
		ig.openclose = button("InspectorGroupButton", ig.gameObject, ig.toggle).GetComponent<Button>();
		ig.title = text("InspectorGroupTitle", ig.gameObject, "Propriétés, E/S");
		add<virtualkeyboard>("VirtualKeyboard").OSK = add<OnScreenKeyboard>("OnScreenKeyboard");
	}

	static void simulation()
	{
		// The camera is stored as Camera.main before the other objects are made.
		Camera.main = add<Camera>("MainCamera");
		Camera.main.gameObject.AddComponent<PlayerCamera>();
		xyz x = add<xyz>("xyz");
		add<keystats>("KeyStats");
		mirandamain m = add<mirandamain>("Main");
		m.xyz = x;
		m.playeronlyloadbutton = go("PlayerLoadButton");
		m.playeronlyloadbutton.AddComponent<Image>();
		m.playeronlyloadbutton.AddComponent<Button>(); // its handler, the player's load dialog, is not among the files
		m.webicon = add<Image>("WebIcon", null, false).gameObject;
		m.webiconclient = add<Image>("WebIconClient", null, false).gameObject;
		m.multiusercodeinputtext = add<InputField>("MultiUserCodeText");
		m.split = add<Slider>("Split");
		// Moving the slider calls onsplitchanged through this listener.
		m.split.onValueChanged.AddListener(m.onsplitchanged);
		m.msgdisplay = add<Text>("Message", null, false);
		m.library = go("Library");
		m.library.AddComponent<RectTransform>().rect = new Rect(0f, 0f, 400f, 200f);
		EventTrigger lt = m.library.AddComponent<EventTrigger>();
		// Entry 0 is enter and entry 1 is exit; the listeners below are attached by those indexes,
		// so the order matters.
		lt.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerEnter });
		lt.triggers.Add(new EventTrigger.Entry { eventID = EventTriggerType.PointerExit });
		lt.triggers[0].callback.AddListener(d => m.onenterlib());
		lt.triggers[1].callback.AddListener(d => m.onexitlib());
		misystems ms = add<misystems>("MiSystems");
		ms.xyz = x;
		ms.MM = m;
		add<gateway>("Gateway");
		internaltools it = add<internaltools>("InternalTools");
		it.xyz = add<xyz>("InternalToolsXyz"); // its own: doit rewrites the endpoint
		it.bdoit = button("DoItButton", null, it.doit);
		// The collision detection object gets its own collider, so touch and part can use it as an
		// existing one.
		add<collisiondetection>("CollisionDetection").gameObject.AddComponent<Collider>();
		add<devicecache>("DeviceCache");

		// the robot: a system Mbot and its parts
		msystem s = add<msystem>("Mbot");
		s.displayname = s.internalname = "Mbot";
		// The system's components all go on this one object, and its parts become its children.
		GameObject b = s.gameObject;
		s.miniconsole = text("MiniConsole", b, "");
		s.miniconsole.gameObject.SetActive(false);
		// The same collider is handed to the contactmanager below.
		Collider col = b.AddComponent<Collider>();
		b.AddComponent<Renderer>();
		ipython py = b.AddComponent<ipython>();
		py.pythonprog = add<InputField>("PythonProg");
		interpretor ip = b.AddComponent<interpretor>();
		ip.IPY = py;
		ip.debugtxt = text("DebugText", null, "");
		iseditor ed = add<iseditor>("Editor");
		ed.editorconsole = text("EditorConsole", null, "");
		button("PythonEditorButton", null, ed.onpythoneditor);
		button("PauseButton", null, ed.onpause);
		button("StepButton", null, ed.onstep);
		cube cb = b.AddComponent<cube>();
		cb.bodycolor = button("BodyColor", null, cb.setbodycolor).GetComponent<Image>();
		b.AddComponent<contactmanager>().collider = col;
		b.AddComponent<midevice>(); // no board until its devicename is set (Codok, Maqueen)
		add<scratchinterface>("Script", b); // the Python of its scripted blocks, "" for none
		part<subbasicwheel>("LeftWheel", b);
		part<subbasicwheel>("RightWheel", b);
		part<subsensorline>("RightLineSensor", b);
		part<subsensorline>("LeftLineSensor", b);
		part<subsensordistance>("DistanceSensor", b);
		part<subsensorlightintensity>("LightSensor", b);
		// The LEDs get a Renderer because show reads the LED colour from its material.
		part<subledrgb>("RightLed", b).gameObject.AddComponent<Renderer>();
		part<subledrgb>("LeftLed", b).gameObject.AddComponent<Renderer>();
		part<sounds>("Buzzer", b);
		go("(vup#1)mBot.a", b).AddComponent<msubsystem>(); // its body, as collisiondetection names it
	}

	/// <summary>
	/// Each part is a child object of the system holding an msubsystem and a T. A T that is a
	/// contactmanager gets a collider of its own.
	/// </summary>
	static T part<T>(string name, GameObject system) where T : Component
	{
		GameObject g = go(name, system);
		g.AddComponent<msubsystem>();
		T t = g.AddComponent<T>();
		if (t is contactmanager c)
			c.collider = g.AddComponent<Collider>();
		return t;
	}
}
