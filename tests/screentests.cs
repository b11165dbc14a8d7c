/*
 * Drives one mirandamain through repeated FixedUpdate calls to check how the split slider moves to
 * its goal, how the library panel rises and falls, how timed messages expire and how often
 * displays are asked to redraw. The constructor rebuilds the scene for each test because
 * GameObject.all and the mouse buttons are static. The reflection helpers reach private members
 * and are reused by uitests through a static import.
 */
using System;
using System.Reflection;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The simulation screen's split view, library panel, messages and redraw (mirandamain.FixedUpdate)
public class screentests
{
	const BindingFlags bf = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
	internal static object call(object o, string m, params object[] a) => o.GetType().GetMethod(m, bf).Invoke(o, a);
	internal static object get(object o, string f) => o.GetType().GetField(f, bf).GetValue(o);
	internal static void set(object o, string f, object v) => o.GetType().GetField(f, bf).SetValue(o, v);

	mirandamain mm;

	/// <summary>
	/// The slider listener is wired by hand so that writing split.value runs onsplitchanged, as a
	/// drag on the slider would.
	/// </summary>
	public screentests()
	{
		GameObject.all.Clear();
		Input.mousebuttons = new bool[3];
		Physics.autoSimulation = true;
		GameObject g = new GameObject("mirandamain");
		mm = g.AddComponent<mirandamain>();
		mm.xyz = g.AddComponent<xyz>();
		mm.split = new GameObject("split").AddComponent<Slider>();
		mm.split.onValueChanged.AddListener(mm.onsplitchanged);
		mm.msgdisplay = new GameObject("msg").AddComponent<Text>();
		mm.library = new GameObject("library");
		mm.library.AddComponent<RectTransform>().rect = new Rect(0f, 0f, 300f, 20f);
	}

	void step(int n = 1)
	{
		for (int i = 0; i < n; i++)
			call(mm, "FixedUpdate");
	}

	[Fact]
	public void splitmovestoitsgoalandstops()
	{
		mm.playermode = mm.autosplit = true;
		mm.setsplitgoal = 0.12f;
		step(2);
		Assert.Equal(0.1f, mm.split.value, 4);
		// Holding the left button freezes the move: one more step leaves the value at 0.1.
		Input.mousebuttons[0] = true;
		step();
		Assert.Equal(0.1f, mm.split.value, 4);
		Input.mousebuttons[0] = false;
		step(3);
		// After release the value reaches 0.12 exactly and autosplit switches off. Moves made by
		// the code do not count as manual, but the direct write below goes through onsplitchanged
		// and does.
		Assert.Equal(0.12f, mm.split.value);
		Assert.False(mm.autosplit);
		Assert.False((bool)get(mm, "splithasbeenchangedmanually"));
		mm.split.value = 0.3f;
		Assert.True((bool)get(mm, "splithasbeenchangedmanually"));
	}

	[Fact]
	public void splitmovesdownonlyinplayermode()
	{
		mm.split.value = 0.5f;
		mm.autosplit = true;
		mm.setsplitgoal = 0.42f;
		step();
		// Outside playermode the goal is ignored and the value stays at 0.5.
		Assert.Equal(0.5f, mm.split.value);
		mm.playermode = true;
		step(3);
		Assert.Equal(0.42f, mm.split.value);
	}

	[Fact]
	public void libraryslidesupthendown2safterthepointerleaves()
	{
		Transform t = mm.library.transform;
		mm.onenterlib();
		step(10);
		Assert.Equal(100f, t.position.y);
		mm.onexitlib();
		// Leaving does not hide the panel at once: three steps later it is still at 100.
		step(3);
		Assert.Equal(100f, t.position.y);
		set(mm, "pleasehidelib", Environment.TickCount - 2001);
		// Backdating pleasehidelib by 2001 ms passes the two-second delay, so the panel now
		// descends, from 100 to 60 over these four steps.
		step(4);
		Assert.Equal(60f, t.position.y);
		mm.onenterlib();
		step(6);
		Assert.Equal(100f, t.position.y);
		mm.onexitlib();
		step();
		set(mm, "pleasehidelib", Environment.TickCount - 2001);
		step(12);
		Assert.Equal(0f, t.position.y);
		Assert.Equal(0, get(mm, "poslib"));
	}

	[Fact]
	public void amessageishiddenwhenitstimeisover()
	{
		mm.showmsg("Chargement terminé", 0.05f, "détail");
		step();
		Assert.True(mm.msgdisplay.gameObject.activeSelf);
		Assert.Equal("Chargement terminé\ndétail", mm.msgdisplay.text);
		// The 80 ms sleep outlasts the 0.05 duration, so the next step hides the text.
		Thread.Sleep(80);
		step();
		Assert.False(mm.msgdisplay.gameObject.activeSelf);
		string[] msgs = (string[])get(mm, "msgs");
		Assert.Equal(13, msgs.Length);
		// A duration of 0 does not hide the message at once. 80 ms later it is still shown, and
		// msgendtime lies two to three seconds ahead.
		mm.showmsg(msgs[2], 0f);
		Thread.Sleep(80);
		step();
		Assert.Equal("Erreur au chargement", mm.msgdisplay.text);
		Assert.True(mm.msgdisplay.gameObject.activeSelf);
		Assert.InRange((int)get(mm, "msgendtime") - Environment.TickCount, 2000, 3000);
	}

	[Fact]
	public void displaysareaskedtoredrawevery200mswhilerunning()
	{
		int n = display.pleaseinvalidate;
		// Five quick steps raise the counter only once. Another rise comes only after 210 ms, and
		// none comes while Physics.autoSimulation is false.
		step(5);
		Assert.Equal(n + 1, display.pleaseinvalidate);
		Thread.Sleep(210);
		step();
		Assert.Equal(n + 2, display.pleaseinvalidate);
		Physics.autoSimulation = false;
		Thread.Sleep(210);
		step();
		Physics.autoSimulation = true;
		Assert.Equal(n + 2, display.pleaseinvalidate);
	}

	[Fact]
	public void splitandmessagerunfromthestart()
	{
		// The two show commands bracket a 100 ms wait, so the 0.05 message appears in exactly one
		// of them. Split returns two pieces for a single occurrence.
		string o = host.run("run 1\npress PlayButton\nrun 1\nset Main mirandamain setsplitgoal 0.3\n" +
			"set Main mirandamain autosplit true\nrun 10\ncall Main mirandamain showmsg Chargé 0.05 \"\"\nrun 1\nshow\nwait 100\nshow\n");
		Assert.Contains("Split: Slider 0.3", o);
		Assert.Equal(2, o.Split("Message: Text \"Chargé\"").Length);
	}
}
