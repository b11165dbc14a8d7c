/*
 * Checks that a board program reaches its file. The test builds the chosen system on one
 * GameObject and makes it mirandamain's only selection. mirandamain's send methods then either
 * open a save dialog or write straight to a Downloads folder, and the writing finishes only as
 * frames run Update and step the coroutines. The test answers or cancels the file browser, then
 * checks the written file, the on-screen message and the editor lock. Scripted blocks are driven
 * by ticking the interpretor directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using SimpleFileBrowser;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs of a board export: a program sent to a board (micro:bit .hex/.py, Arduino C) and the Python of scripted blocks.
public class boardtests
{
	const uint whenrun = 0x06000001, setvar = 0x10000000, scripted = 0x20000000;

	/// <summary>
	/// Builds a block linked only forward through after; each value starts with -1 in valuesblock,
	/// meaning no block is plugged into that slot.
	/// </summary>
	static iscratch._iSi block(uint id, int type, int after, params string[] values) => new iscratch._iSi
	{
		id = id, type = type, name = "", values = values.ToList(), valuesblock = values.Select(v => -1).ToList(),
		before = -1, after = after, after2 = -1, after3 = -1, varindex = new List<int>(), isnum = new List<int>(),
		pcvalues = new List<double>(), pccvalues = new List<int>()
	};

	// a selected system (variable v) with its interpretor and Python runner
	static interpretor system(string devicename, string internalname, params iscratch._iSi[] blocks)
	{
		GameObject g = new GameObject("Board");
		// The exports find the board by either name: the tests set only devicename or only
		// internalname.
		g.AddComponent<msystem>().internalname = internalname;
		g.AddComponent<midevice>().devicename = devicename;
		ipython py = g.AddComponent<ipython>();
		// The Python runner reads its program from this InputField's text.
		py.pythonprog = g.AddComponent<InputField>();
		interpretor ip = g.AddComponent<interpretor>();
		ip.IPY = py;
		ip.myiS._iSis = blocks.ToList();
		ip.myiS._iVis = new List<iscratch._iVi> { new iscratch._iVi { name = "v", svalue = "" } };
		// The send methods act on the selected system, so it is made the only selection.
		mirandamain.selectedObjects = new List<GameObject> { g };
		// Without this, pending coroutines of an earlier test would run in this test's frames.
		MonoBehaviour.coroutines.Clear();
		mirandamain.inpythonedit = false;
		return ip;
	}

	static mirandamain main()
	{
		mirandamain m = new GameObject("Main").AddComponent<mirandamain>();
		m.msgdisplay = new GameObject("Message").AddComponent<Text>();
		return m;
	}

	// n frames: mirandamain's Update, then the coroutines
	static void frames(mirandamain m, int n = 12)
	{
		for (; n > 0; n--)
		{
			// Update is not public, so it is called through reflection; the 12 frames leave room
			// for the write coroutine to finish.
			typeof(mirandamain).GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m, null);
			MonoBehaviour.stepcoroutines();
		}
	}

	/// <summary>
	/// A fresh folder per call, so a file from an earlier run cannot pass the checks.
	/// </summary>
	static string temp() => Directory.CreateTempSubdirectory().FullName;
	static string asset(string name) => File.ReadAllText(Path.Combine(Application.streamingAssetsPath, name));

	[Fact]
	public void scratchtomicrobithexandpy()
	{
		// The hat's after of 1 chains it to the second block, which is the one run at start up.
		system("Codok", "", block(whenrun, 1, 1, "When starts up"), block(scripted + 1, 2, -1, "Speed ", "50", " and ", "-50"));
		mirandamain m = main();
		string dir = temp();
		m.sendtoreal();
		// The send opens a save dialog and locks the editor until the dialog closes.
		Assert.True(FileBrowser.isopen && FileBrowser.save && iseditor.disable);
		FileBrowser.answer(Path.Combine(dir, "p.hex"));
		frames(m);
		string[] hex = File.ReadAllLines(Path.Combine(dir, "p.hex"));
		// the runtime (its records up to the 0x30000 segment), the script at 0x3E000, the closing records
		string[] fw = asset("mpfw.bytes").Split('\n', StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(new[] { ":020000040000FA", ":1000000000400020D9CC010015CD010017CD010022" }, hex.Take(2));
		// The hex begins with the whole firmware file, record for record.
		Assert.Equal(fw, hex.Take(fw.Length));
		Assert.Equal(":020000040003F7", fw.Last(l => l.StartsWith(":02000004")));
		Assert.StartsWith(":10E00000", hex[fw.Length]);
		// Each ":10" record holds 16 data bytes. After the colon come 2 digits of count, 4 of
		// address and 2 of type, so the data is the 32 digits from index 9; TakeWhile stops at the
		// first record of another length, the closing ones.
		byte[] data = hex.Skip(fw.Length).TakeWhile(l => l.StartsWith(":10")).SelectMany(l => Convert.FromHexString(l.Substring(9, 32))).ToArray();
		Assert.Equal("MP", Encoding.ASCII.GetString(data, 0, 2));
		// After "MP" the script length is stored low byte first: bytes 44 and 1 would give 44 +
		// 256 = 300 characters, read from offset 4.
		string script = Encoding.ASCII.GetString(data, 4, data[2] + 256 * data[3]);
		Assert.StartsWith(asset("mirtopy.bytes"), script);
		// Speed 50 and -50 become one setspeed call per wheel, indented by two tabs.
		Assert.Contains("\t\tsetspeed(0,50)\n\t\tsetspeed(1,-50)\n", script);
		Assert.Equal(new[] { ":020000041000EA", ":1010C0007CB0EE17FFFFFFFF0A0000000000E30006", ":0C10D000FFFFFFFF2D6D0300000000007B", ":0400000500018E2147", ":00000001FF" }, hex.TakeLast(5));
		// The file holds nothing but the firmware, the script records and the five closing lines;
		// data.Length divides by 16 because every record adds exactly 16 bytes.
		Assert.Equal(fw.Length + data.Length / 16 + 5, hex.Length);
		Assert.Equal("Envoi vers la carte terminé", m.msgdisplay.text);
		// The editor lock taken by the send is released once the file is written.
		Assert.False(iseditor.disable);
		m.sendtoreal();
		// Answered with a .py path, the same program is written as plain text, equal to the script
		// packed in the hex.
		FileBrowser.answer(Path.Combine(dir, "p.py"));
		frames(m);
		Assert.Equal(script, File.ReadAllText(Path.Combine(dir, "p.py")));
	}

	[Fact]
	public void pythontomaqueen()
	{
		// This program comes from the Python editor's text, not from blocks.
		system("Maqueen", "").IPY.pythonprog.text = "import maqueen\nmaqueen.leftwheel.setpower(50)\nif maqueen.sleft.islinedetected():\n    maqueen.bottomled0.setcolor(100,0,0)\nx = true\n";
		mirandamain m = main();
		string dir = temp();
		m.sendtorealpython();
		FileBrowser.answer(Path.Combine(dir, "m.py"));
		frames(m);
		// Each maqueen call is rewritten to a prelude function: setpower on the left wheel becomes
		// setspeed(0,..), the left sensor becomes leftlinesensor(), and bottom led 0 becomes
		// setrgbled(0,..). In addition, true becomes True and the import line is not kept.
		Assert.Equal(asset("mirtopymaqueen.bytes") + "\nsetspeed(0,50)\nif leftlinesensor():\n    setrgbled(0,100,0,0)\nx = True\n", File.ReadAllText(Path.Combine(dir, "m.py")));
	}

	[Fact]
	public void mbotscratchtoarduinocindownloads()
	{
		system("", "Mbot", block(whenrun, 1, 1, "When starts up"), block(setvar, 2, -1, "Set ", "v", " to value ", "3"));
		mirandamain m = main();
		// HOME points at a temp folder so the C file lands in its Downloads; the finally puts it
		// back for later tests.
		string home = Environment.GetEnvironmentVariable("HOME"), dir = temp();
		Environment.SetEnvironmentVariable("HOME", dir);
		try
		{
			// No dialog is answered here: for this board the file is written without asking.
			m.sendtoreal();
			frames(m);
		}
		finally
		{
			Environment.SetEnvironmentVariable("HOME", home);
		}
		string c = File.ReadAllText(Path.Combine(dir, "Downloads", "mirandatoarduino.c"));
		// The variable v is declared both as float __0 and as int _0, before setup and loop.
		Assert.StartsWith(asset("mirtocmbot.bytes") + "float __0=0;\nint _0=0;\nvoid setup()\n{\nrgbled_7.fillPixelsBak(0, 2, 1);\n}\nvoid loop()\n{\n", c);
		// Set v to 3 is written against the float name.
		Assert.Contains("__0=3;", c);
	}

	[Fact]
	public void scriptedblocksrunpython()
	{
		// mode 1, a reporter: result = arg1; mode 2, a regular block: keeps running twice (gotonext 0), then passes on
		interpretor ip = system("", "", block(whenrun, 1, 1, "When starts up"), block(scripted + 2, 2, 2, "Wait"),
			block(0x0FFF0003, 2, -1, "Print ", ""), block(scripted + 1, 3, -1, "7"));
		// Plugs the reporter at index 3 into the print block's second value.
		ip.myiS._iSis[2].valuesblock[1] = 3;
		Text console = ip.gameObject.AddComponent<Text>();
		// Print writes to the system's mini console.
		ip.GetComponent<msystem>().miniconsole = console;
		GameObject s = new GameObject("Script");
		s.transform.SetParent(ip.transform);
		// Both scripted blocks run this child's script and talk through gvarp. The reporter copies
		// arg1 to result; the other block counts its calls in n, so calls 1 and 2 set gotonext to
		// '0' and call 3 sets it to '1'.
		s.AddComponent<scratchinterface>().scratchblockname =
			"if gvarp['mode'] == '1':\n\tgvarp['result'] = gvarp['arg1']\nelse:\n\tn = globals().get('n', 0) + 1\n\tgvarp['gotonext'] = '1' if n > 2 else '0'\n";
		ip.run();
		MethodInfo tick = typeof(interpretor).GetMethod("FixedUpdate", BindingFlags.NonPublic | BindingFlags.Instance);
		tick.Invoke(ip, null);
		tick.Invoke(ip, null);
		// After two ticks the scripted block still holds with stat 2, and nothing is printed.
		Assert.Equal(2, ip.myiS._iSis[1].stat);
		Assert.Equal("", console.text);
		tick.Invoke(ip, null);
		// On the third call gotonext is '1', so the print runs and shows 7, the reporter's arg1
		// returned through result.
		Assert.Equal("7", console.text);
	}

	[Fact]
	public void nothingsentwithoutaboardorwhencancelled()
	{
		system("Uno", "");
		mirandamain m = main();
		m.sendtoreal();
		// An Uno gets no dialog at all.
		Assert.False(FileBrowser.isopen);
		system("Codok", "");
		m.sendtoreal();
		// Cancelling must give back the editor and leave no coroutine behind.
		FileBrowser.cancel();
		frames(m);
		Assert.False(iseditor.disable);
		Assert.Empty(MonoBehaviour.coroutines);
	}

	[Fact]
	public void scriptsthatdonotcompileortoolongwritenothing()
	{
		ipython py = system("Codok", "", block(whenrun, 1, -1, "When starts up")).IPY;
		py.prog = "def f(:\n";
		StringWriter o = new StringWriter();
		TextWriter old = Console.Out;
		// pythonprepare2 reports syntax errors on the console, so Console.Out is captured and then
		// restored.
		Console.SetOut(o);
		int r = py.pythonprepare2("block");
		Console.SetOut(old);
		Assert.NotEqual(0, r);
		Assert.Contains("python: block: Python syntax error, line 1", o.ToString());
		mirandamain m = main();
		string dir = temp();
		// At over 9000 characters the code is too long for the board, so no file is written and
		// the message gives the reason.
		py.pythonprog.text = "x = 1\n" + new string('#', 9000);
		m.sendtorealpython();
		FileBrowser.answer(Path.Combine(dir, "long.hex"));
		frames(m);
		Assert.False(File.Exists(Path.Combine(dir, "long.hex")));
		Assert.Equal("Erreur à l'envoi vers la carte\n!Code too long", m.msgdisplay.text);
		Assert.False(iseditor.disable);
	}

	[Fact]
	public void thepythoneditorssendtothembotendsintherefusal()
	{
		string home = Environment.GetEnvironmentVariable("HOME");
		// HOME is moved so any file written lands in a temp folder; it is restored after the run.
		Environment.SetEnvironmentVariable("HOME", temp());
		// Host script: start, press Play, select the Mbot, open the Python editor, send, run 12
		// frames, dump the scene, close the editor.
		string o = host.run("run 1\npress PlayButton\nrun 1\nclick Mbot\npress PythonEditorButton\ncall Main mirandamain sendtorealpython\nrun 12\nshow\npress PythonEditorButton\n");
		Environment.SetEnvironmentVariable("HOME", home);
		Assert.Contains("Message: Text \"Erreur à l'envoi vers la carte\\nPython to C conversion is not available\"", o);
	}
}
