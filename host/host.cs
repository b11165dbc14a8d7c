// The program's start: does the engine's part (scenes built in code, frame loop, typed commands, the screen).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using SimpleFileBrowser;
using SixThreeZero.UI;

public partial class host
{
	// scenes held: the main menu (first) and the simulation
	public const int menuscene = 2, simulationscene = 3;
	/// <summary>
	/// Number of the scene now built, set only by load; show prints it and lists the catalogue only
	/// while it equals simulationscene.
	/// </summary>
	static int scene;
	/// <summary>
	/// Components that have had Start. each("Start", true) adds them, and every other message goes
	/// only to members, so a component created during a frame gets nothing until the next frame's
	/// Start pass. Emptied by unload.
	/// </summary>
	static HashSet<Component> started = new HashSet<Component>();
	/// <summary>
	/// Cache of the lookup in send per concrete type and message name; a miss is stored as null
	/// too, so a type without the method is searched only once.
	/// </summary>
	static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

	/// <summary>
	/// Reads commands from standard input until quit or the end of the input.
	/// </summary>
	public static void Main()
	{
		exec(Console.In);
	}

	// runs the commands in-process and gives back what was written (standard output and error)
	public static string run(string commands)
	{
		// The previous writers are put back in the finally block even if exec throws. Error text
		// goes to the same StringWriter, so the returned text keeps output and errors in the order
		// they were written.
		TextWriter o = Console.Out, e = Console.Error;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		Console.SetError(w);
		try
		{
			exec(new StringReader(commands));
		}
		finally
		{
			Console.SetOut(o);
			Console.SetError(e);
		}
		return w.ToString();
	}

	// one command a line until quit or the end of the input
	public static void exec(TextReader commands)
	{
		// Static state is reset here, so a second exec (for example a later run call) starts from
		// the same input, time and dialogs as the first.
		MonoBehaviour.coroutines.Clear();
		SceneManager.requested = -1;
		GUI.labels.Clear();
		Input.keys.Clear();
		Input.mousebuttons = new bool[3];
		Input.mousePosition = Vector3.zero;
		EasyMessageBox.boxes.Clear();
		FileBrowser.isopen = UI_ColorPicker.isopen = false;
		Physics.autoSimulation = true;
		Time.time = 0f;
		load(menuscene);
		string line;
		// The loop ends on a null line (end of input) or when command returns false, which only
		// quit does.
		while ((line = commands.ReadLine()) != null && command(line))
		{
		}
		// Unloading at the end gives every component its OnDestroy before exec returns.
		unload();
	}

	static void load(int n)
	{
		// The old scene is unloaded before the new one is built, so its OnDestroy handlers run
		// against the old objects. Any n other than menuscene builds the simulation.
		unload();
		scene = n;
		if (n == menuscene)
			menu();
		else
			simulation();
	}

	static void unload()
	{
		// Two passes: every component gets OnDestroy before any object is destroyed, so a handler
		// can still reach other objects. Both loops walk copies because handlers may change the
		// lists.
		foreach (GameObject g in GameObject.all.ToArray())
			foreach (Component c in g.components.ToArray())
				send(c, "OnDestroy");
		foreach (GameObject g in GameObject.all.ToArray())
			UnityEngine.Object.Destroy(g);
		// Emptied after Destroy so the next scene starts with no objects. Coroutines, the started
		// set and the labels are dropped too, so nothing of the old scene runs or shows.
		GameObject.all.Clear();
		MonoBehaviour.coroutines.Clear();
		started.Clear();
		GUI.labels.Clear();
	}

	// one frame of 0.02 s: Start (new components), one FixedUpdate, Update, coroutines, OnGUI; then a scene change
	static void frame()
	{
		// Start first, so a component created during the previous frame gets Start before its
		// first FixedUpdate or Update.
		each("Start", true);
		each("FixedUpdate");
		each("Update");
		prog(MonoBehaviour.stepcoroutines, "coroutine");
		// Cleared just before OnGUI, so show prints only the labels of the last frame.
		GUI.labels.Clear();
		each("OnGUI");
		// Time advances after all messages, so scripts in the first frame see Time.time 0.
		Time.time += Time.deltaTime;
		// A scene request is read once, after the whole frame, and reset. The frame always
		// finishes in the old scene, and -1 means no request.
		int n = SceneManager.requested;
		SceneManager.requested = -1;
		if (n == menuscene || n == simulationscene)
			load(n);
		else if (n != -1)
			Console.WriteLine("scene " + n + " is not part of this program");
	}

	// the message to every enabled component of the active objects, in creation order
	static void each(string msg, bool start = false)
	{
		// The copies keep objects and components created during the pass out of it. With start,
		// started.Add is true only the first time, so Start is sent once. A component that is
		// disabled or inactive at that moment gets its Start in a later frame.
		foreach (GameObject g in GameObject.all.ToArray())
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour m && m.enabled && !m.destroyed && g.activeInHierarchy && (start ? started.Add(c) : started.Contains(c)))
					send(c, msg);
	}

	// calls a message by name, public or not, as the engine does; its exception is logged
	static void send(Component c, string name, params object[] args)
	{
		// The walk starts at the concrete type and stops before MonoBehaviour, using DeclaredOnly,
		// so the most derived declaration wins. The first method with the name is taken, whatever
		// its overloads.
		Type t = c.GetType();
		if (!messages.TryGetValue((t, name), out MethodInfo mi))
		{
			for (Type b = t; mi == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
				mi = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == name);
			messages[(t, name)] = mi;
		}
		// n is -1 when there is no method. A method with no parameters is called with the
		// arguments dropped, and one whose parameter count equals args.Length is called with them.
		// Any other method is skipped without a message, for example an OnTriggerEnter with two
		// parameters when one argument is given.
		int n = mi == null ? -1 : mi.GetParameters().Length;
		if (n == 0 || n == args.Length)
			prog(() => mi.Invoke(c, n == 0 ? null : args), t.Name + "." + name);
	}

	/// <summary>
	/// Runs a, logs any exception with where, and returns normally, so one failing handler does not
	/// stop the frame or the command. Reflection wraps a callee's exception, so the inner one is
	/// logged instead.
	/// </summary>
	static void prog(Action a, string where)
	{
		try
		{
			a();
		}
		catch (Exception e)
		{
			if (e is TargetInvocationException && e.InnerException != null)
				e = e.InnerException;
			Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + where + ")");
		}
	}

	static bool command(string line)
	{
		// Quoted text becomes one token without its quotes, and other tokens are runs of non-space
		// characters. For example, type CodeField "ab  cd" gives type, CodeField and "ab  cd".
		List<string> a = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToList();
		if (a.Count == 0 || line.TrimStart().StartsWith("#"))
			return true;
		// Set by the msgbox, file and picker handlers. It stays false when the handler throws, so
		// the log line is followed by the "?" line.
		bool done = false;
		try
		{
			// Commands that name an object in a[1] resolve it here, so an unknown name throws "no
			// object ..." before the switch runs. The catch below prints it.
			GameObject g = a.Count > 1 && Array.IndexOf(new[] { "call", "press", "type", "set", "enter", "exit", "pointerdown", "click", "touch", "part" }, a[0]) >= 0 ? obj(a[1]) : null;
			switch (a[0])
			{
				case "quit":
					return false;
				case "run":
					// Runs the frames back to back without sleeping; the N comes from the command
					// text.
					for (int i = int.Parse(a[1]); i > 0; i--)
						frame();
					break;
				case "wait":
					// Real time, not Time.time. At least one frame runs, each followed by a 20 ms
					// sleep until the elapsed milliseconds reach a[1], so "wait 100" runs about
					// five frames, fewer when frames are slow.
					System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();
					do
					{
						frame();
						Thread.Sleep(20);
					}
					while (sw.ElapsedMilliseconds < int.Parse(a[1]));
					break;
				case "show":
					show();
					break;
				case "call":
					Component c = comp(g, a[2]);
					// Takes the first public instance method with that name and exactly as many
					// parameters as there are tokens after it. conv converts each token to its
					// parameter type. A non-void result is printed as "= value".
					MethodInfo mi = c.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(m => m.Name == a[3] && m.GetParameters().Length == a.Count - 4) ?? throw new Exception("no method " + a[3] + " with " + (a.Count - 4) + " arguments");
					object[] args = mi.GetParameters().Select((p, i) => conv(a[i + 4], p.ParameterType)).ToArray();
					prog(() =>
					{
						object r = mi.Invoke(c, args);
						if (mi.ReturnType != typeof(void))
							Console.WriteLine("= " + r);
					}, a[2] + "." + a[3]);
					break;
				case "press":
					// The object must be active; the button's onClick listeners are invoked
					// directly.
					Button b = active(g).GetComponent<Button>() ?? throw new Exception(a[1] + " is not a button");
					prog(b.onClick.Invoke, "press " + a[1]);
					break;
				case "type":
					(g.GetComponent<InputField>() ?? throw new Exception(a[1] + " is not an input field")).text = string.Join(" ", a.Skip(2));
					break;
				case "set":
					Component sc = comp(g, a[2]);
					// Only public instance fields. GetField without flags also finds static public
					// fields, so a hit there means the name is static and nothing is set.
					FieldInfo f = sc.GetType().GetField(a[3], BindingFlags.Public | BindingFlags.Instance) ?? throw new Exception(sc.GetType().GetField(a[3]) != null ? a[3] + " is static: not set" : "no public field " + a[3]);
					f.SetValue(sc, conv(a[4], f.FieldType));
					break;
				case "key":
					// The key name is matched case-insensitively. "down" adds it and any other
					// word removes it, and a held key stays held across frames until released.
					KeyCode k = Enum.Parse<KeyCode>(a[2], true);
					if (a[1] == "down")
						Input.keys.Add(k);
					else
						Input.keys.Remove(k);
					break;
				case "mouse":
					// Only buttons 0 to 2 exist; any other index throws and is reported with "?".
					Input.mousebuttons[int.Parse(a[2])] = a[1] == "down";
					break;
				case "mousepos":
					Input.mousePosition = new Vector3(float.Parse(a[1], CultureInfo.InvariantCulture), float.Parse(a[2], CultureInfo.InvariantCulture));
					break;
				case "enter":
				case "exit":
				case "pointerdown":
					// One event at the current mouse position; selectedObject is set only for
					// pointerdown. Only the object's own components are asked, not its parents or
					// children.
					PointerEventData d = new PointerEventData { position = Input.mousePosition, selectedObject = a[0] == "pointerdown" ? g : null };
					foreach (Component h in active(g).components.ToArray())
						if (a[0] == "enter" && h is IPointerEnterHandler en)
							prog(() => en.OnPointerEnter(d), h.GetType().Name + ".OnPointerEnter");
						else if (a[0] == "exit" && h is IPointerExitHandler ex)
							prog(() => ex.OnPointerExit(d), h.GetType().Name + ".OnPointerExit");
						else if (a[0] == "pointerdown" && h is IPointerDownHandler pd)
							prog(() => pd.OnPointerDown(d), h.GetType().Name + ".OnPointerDown");
					break;
				case "click":
					foreach (Component h in active(g).components.ToArray())
						send(h, "OnMouseDown");
					break;
				case "touch":
				case "part":
					// Both objects must be active. Each side hears about the other: touch sends
					// the Enter messages and part sends the Exit ones.
					GameObject o = active(obj(a[2]));
					contact(active(g), o, a[0] == "touch");
					contact(o, g, a[0] == "touch");
					break;
				case "msgbox":
					// "msgbox prompt A B" answers the two input fields; "msgbox 2" presses the
					// second button.
					int bn = a[1] == "prompt" ? 0 : int.Parse(a[1]);
					string p1 = bn == 0 ? a[2] : null, p2 = bn == 0 ? a[3] : null;
					prog(() => done = bn == 0 ? EasyMessageBox.answer(p1, p2) : EasyMessageBox.press(bn), "msgbox");
					if (!done)
						Console.WriteLine("? no message box or no such button");
					break;
				case "file":
					prog(() => done = a[1] == "cancel" ? FileBrowser.cancel() : FileBrowser.answer(a[1]), "file");
					if (!done)
						Console.WriteLine("? no file dialog");
					break;
				case "picker":
					// Cancel needs no colour. Preview and confirm read r, g and b from a[2] to
					// a[4], and alpha is always 255.
					Color32 col = a[1] == "cancel" ? default : new Color32(byte.Parse(a[2]), byte.Parse(a[3]), byte.Parse(a[4]), 255);
					prog(() => done = a[1] == "cancel" ? UI_ColorPicker.cancel() : a[1] == "preview" ? UI_ColorPicker.preview(col) : UI_ColorPicker.confirm(col), "picker");
					if (!done)
						Console.WriteLine("? no colour picker");
					break;
				case "spawn":
					// the level-design asset places a catalogue entry: an instance of its prefab, handed to misystems
					RLD.RTPrefab pf = misystems.prefabs?.FirstOrDefault(x => x.UnityPrefab.name == a[1]) ?? throw new Exception(a[1] + " is not in the catalogue");
					GameObject si = UnityEngine.Object.Instantiate(pf.UnityPrefab);
					prog(() => UnityEngine.Object.FindObjectsOfType<misystems>()[0].spawn(si), "misystems.spawn");
					break;
				case "physics":
					// Any word but "on" turns automatic physics off.
					Physics.autoSimulation = a[1] == "on";
					break;
				case "lang":
					// the login page's part: the language chosen, then the menu
					language.newlang = a[1];
					// Reloading the menu rebuilds its components, so they start again with the
					// language just set.
					load(menuscene);
					break;
				default:
					Console.WriteLine("? unknown command " + a[0]);
					break;
			}
		}
		catch (Exception e)
		{
			// Parse errors, missing tokens and failed lookups all end here as "? message", and
			// reading goes on.
			Console.WriteLine("? " + e.Message);
		}
		return true;
	}

	/// <summary>
	/// Finds the first object with that name in creation order, inactive ones included.
	/// </summary>
	static GameObject obj(string name) => GameObject.all.FirstOrDefault(g => g.name == name) ?? throw new Exception("no object " + name);
	static GameObject active(GameObject g) => g.activeInHierarchy ? g : throw new Exception(g.name + " is not active");
	static Component comp(GameObject g, string type) => g.components.FirstOrDefault(c => c.GetType().Name == type) ?? throw new Exception("no " + type + " on " + g.name);

	// a typed value as the parameter or field type wants it: numbers, bool, string, enum, colour "r,g,b[,a]",
	// position "x,y,z", rotation as Euler angles "x,y,z"
	static object conv(string s, Type t)
	{
		// Enum names are matched case-insensitively. Vector3 and Quaternion read three
		// comma-separated invariant floats: fewer throw and extra ones are ignored.
		if (t.IsEnum)
			return Enum.Parse(t, s, true);
		if (t == typeof(Vector3) || t == typeof(Quaternion))
		{
			float[] f = s.Split(',').Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();
			return t == typeof(Vector3) ? new Vector3(f[0], f[1], f[2]) : Quaternion.Euler(f[0], f[1], f[2]);
		}
		if (t == typeof(Color32) || t == typeof(Color))
		{
			// Bytes 0 to 255 with alpha 255 by default; "255,0,0" given to a Color field becomes
			// red at full alpha.
			byte[] v = s.Split(',').Select(byte.Parse).ToArray();
			Color32 c = new Color32(v[0], v[1], v[2], v.Length > 3 ? v[3] : (byte)255);
			return t == typeof(Color) ? (Color)c : c;
		}
		// Anything else goes through Convert with the invariant culture, so "1.5" reads as one and
		// a half and "true" as a bool.
		return Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
	}

	// collision and trigger messages on a's components, about b (b gets a collider if it has none)
	static void contact(GameObject a, GameObject b, bool enter)
	{
		// A collider added here stays on b afterwards. Every component of a is offered both the
		// collision and the trigger message, and send calls only those declaring them.
		Collider col = b.GetComponent<Collider>() ?? b.AddComponent<Collider>();
		foreach (Component c in a.components.ToArray())
		{
			send(c, enter ? "OnCollisionEnter" : "OnCollisionExit", new Collision(b));
			send(c, enter ? "OnTriggerEnter" : "OnTriggerExit", col);
		}
	}

	// the screen: widgets of the active objects, the open dialogs, the labels of the last frame
	static void show()
	{
		Console.WriteLine("scene " + scene + " fullscreen " + (Screen.fullScreen ? "on" : "off") + " physics " + (Physics.autoSimulation ? "on" : "off"));
		foreach (GameObject g in GameObject.all)
			if (g.activeInHierarchy)
				foreach (Component c in g.components)
				{
					// Disabled Behaviours are skipped, and the first matching case gives the line.
					// Images with alpha 0, such as the clear tooltip highlights, are left out. An
					// Image on an object that has a Button is shown as that Button.
					string s = c is Behaviour b && !b.enabled ? null : c switch
					{
						Text t => "Text " + q(t.text),
						TMPro.TMP_Text t => "Text " + q(t.text),
						InputField f => "InputField " + q(f.text),
						Image i when i.color.a > 0f => (g.GetComponent<Button>() ? "Button " : "Image ") + rgba(i.color),
						RawImage r => "RawImage " + rgba(r.color),
						Slider sl => "Slider " + sl.value.ToString(CultureInfo.InvariantCulture),
						subbasicwheel w => "Wheel gm " + w.gm + (w.externaldriving ? " external" : ""),
						subledrgb d => "Led " + rgba(d.GetComponent<Renderer>().material.color),
						contactmanager cm => "Contacts entered " + cm.entered.Count + " incontact " + cm.incontact.Count,
						collisiondetection cd => "Collision " + cd.collision,
						inspectorgroup ig => "Group " + (ig.opened ? "open" : "closed") + ", button turned " + vec(ig.openclose.transform.rotation.eulerAngles),
						msystem ms => "System at " + vec(ms.transform.position) + " turned " + vec(ms.transform.rotation.eulerAngles),
						_ => null
					};
					if (s != null)
						Console.WriteLine(g.name + ": " + s);
				}
		if (scene == simulationscene)
			for (int i = 0; i < (misystems.prefabs?.Length ?? 0); i++)
				Console.WriteLine("catalogue: " + misystems.prefabs[i].UnityPrefab.name + " (" + misystems.catnames[i] + ")");
		EasyMessageBox m = EasyMessageBox.current;
		// The first button is shown as "OK" when it has no text.
		if (m != null)
			Console.WriteLine("msgbox: " + q(m.message) + " [1] " + (m.btn1Text ?? "OK") + (m.btn2Text != null ? " [2] " + m.btn2Text : "") + (m.input1Caption != null ? " prompt " + q(m.input1Caption) + " " + q(m.input2Caption) : ""));
		if (FileBrowser.isopen)
			Console.WriteLine("file: " + (FileBrowser.save ? "save " : "load ") + q(FileBrowser.title) + " " + string.Join(" ", FileBrowser.filters ?? new string[0]) + " [" + FileBrowser.selectText + "] [" + FileBrowser.cancelText + "]");
		if (UI_ColorPicker.isopen)
			Console.WriteLine("picker: " + rgba(UI_ColorPicker.colour));
		foreach (string l in GUI.labels)
			Console.WriteLine("label: " + q(l));
	}

	/// <summary>
	/// Up to two decimals, with trailing zeros dropped: 1.234 gives 1.23 and 2 gives 2.
	/// </summary>
	static string vec(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##},{2:0.##}", v.x, v.y, v.z);

	/// <summary>
	/// Null prints as "", carriage returns are dropped and newlines become \n, so each entry stays
	/// on one output line.
	/// </summary>
	static string q(string s) => "\"" + (s ?? "").Replace("\r", "").Replace("\n", "\\n") + "\"";
	static string rgba(Color32 c) => c.r + "," + c.g + "," + c.b + "," + c.a;
}
