/*
 * Builds small UI scenes by hand and calls their Start, Update and FixedUpdate through the
 * reflection helpers of screentests. The tests check the help button and tutorial, hover tooltips,
 * inspector groups, the on-screen keyboard, label translation and the frame-time readout. Several
 * classes keep static state (tutomode, simulate, the menu mode, the language), so Dispose resets
 * it, and the constructor calls Dispose too, so every test starts from the same point. The last
 * two tests run the whole program through host.run instead.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static screentests;

// Help, tutorial, tooltips, inspector groups, on-screen keyboard, translation and FPS
public class uitests : IDisposable
{
	public uitests() => Dispose();

	public void Dispose()
	{
		GameObject.all.Clear();
		EasyMessageBox.boxes.Clear();
		Input.mousebuttons = new bool[3];
		highlightandtooltip.simulate = false;
		help.tutomode = 0;
		mirandamainmenu.mode = 0;
		language.oldlang = language.newlang = "fr";
	}

	static GameObject make(string name, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Wires an element to a highlight image and a 200 by 50 tooltip text, then runs Start. After
	/// Start the tooltip text stays disabled until a hover has lasted long enough.
	/// </summary>
	static highlightandtooltip tooltip(string text)
	{
		highlightandtooltip h = make("element").AddComponent<highlightandtooltip>();
		h.tooltip = text;
		h.highlight = make("highlight").AddComponent<Image>();
		GameObject t = make("tooltip");
		t.AddComponent<RectTransform>().rect = new Rect(0f, 0f, 200f, 50f);
		h.tooltiptext = t.AddComponent<Text>();
		call(h, "Start");
		return h;
	}

	/// <summary>
	/// The help button and panels start inactive so the test sees what Start decides. The menu
	/// button sits at x 100, so the arrow and tooltip positions can be checked against it.
	/// </summary>
	static help helpscene()
	{
		help h = make("help").AddComponent<help>();
		h.helpbuttonobj = make("helpbutton", false);
		h.helpbuttonobj.AddComponent<Image>();
		h.helpbuttonobj.AddComponent<Button>();
		h.helppanelobj = make("helppanel", false);
		h.tutopanel = new[] { make("tuto0", false), make("tuto1", false) };
		h.tutoarrow = make("arrow", false);
		h.sceneeditormainmenubutton = make("menubutton");
		h.sceneeditormainmenubutton.transform.position = new Vector3(100f, 200f, 0f);
		h.sceneeditormainmenubuttonhltooltip = tooltip("Annuler");
		call(h, "Start");
		return h;
	}

	/// <summary>
	/// Backdates overtime so the pointer seems to have been over the element for ms milliseconds,
	/// then runs one FixedUpdate to apply it.
	/// </summary>
	static void over(highlightandtooltip h, int ms)
	{
		set(h, "overtime", Environment.TickCount - ms);
		call(h, "FixedUpdate");
	}

	/// <summary>
	/// Gives alpha as a byte from 0 to 255, so the highlight can be compared with whole numbers
	/// such as 64.
	/// </summary>
	static byte alpha(Image i) => ((Color32)i.color).a;

	[Fact]
	public void helpbuttonpulsesandthepanelandlinksopen()
	{
		help h = helpscene();
		Assert.True(h.helpbuttonobj.activeSelf);
		Image img = h.helpbuttonobj.GetComponent<Image>();
		// The first frame starts the pulse at 0.03. Over the next 70 frames the alpha must reach 1
		// and afterwards fall back to 0.1 or below.
		call(h, "FixedUpdate");
		Assert.Equal(0.03f, img.color.a, 3);
		float max = 0f, low = 1f;
		for (int i = 0; i < 70; i++)
		{
			call(h, "FixedUpdate");
			max = Math.Max(max, img.color.a);
			if (max >= 1f)
				low = Math.Min(low, img.color.a);
		}
		Assert.True(max >= 1f && low <= 0.1f);
		h.onhelpbutton();
		Assert.True(h.helppanelobj.activeSelf);
		h.onhelpquitbutton();
		Assert.False(h.helppanelobj.activeSelf);
		// Application.lasturl keeps the last address passed to OpenURL, so each link is checked
		// only by its form.
		h.onopenmanual();
		Assert.EndsWith(".pdf", Application.lasturl);
		h.gotoforum();
		Assert.Contains("forum", Application.lasturl);
		h.contactirai();
		Assert.StartsWith("mailto:", Application.lasturl);
		h.seevideos();
		Assert.Contains("youtube", Application.lasturl);
	}

	[Fact]
	public void helpbuttonstayshiddenoutoffrenchorthemainscene()
	{
		language.newlang = "en";
		Assert.False(helpscene().helpbuttonobj.activeSelf);
		language.newlang = "fr";
		mirandamainmenu.mode = 1;
		Assert.False(helpscene().helpbuttonobj.activeSelf);
	}

	[Fact]
	public void tutorialaskspointsthemenubuttonandstops()
	{
		help h = helpscene();
		highlightandtooltip tt = h.sceneeditormainmenubuttonhltooltip;
		h.tuto();
		Assert.Equal("Super, allons-y", EasyMessageBox.current.btn1Text);
		EasyMessageBox.press(1);
		Assert.True(h.tutopanel[0].activeSelf);
		Assert.False(h.helpbuttonobj.activeSelf);
		h.continuetuto();
		Assert.True(!h.tutopanel[0].activeSelf && h.tutopanel[1].activeSelf && h.tutoarrow.activeSelf);
		set(h, "arrowmovestarttime", Environment.TickCount - 2500);
		set(h, "arrowmoveendtime", Environment.TickCount + 2500);
		// Half of the 5000 ms move window set above has passed, so the arrow is at x 50, and the
		// tooltip is not yet simulated while the arrow moves.
		call(h, "FixedUpdate");
		Assert.Equal(50f, h.tutoarrow.transform.position.x, 0);
		Assert.False(tt.simulateon);
		set(h, "arrowmovestarttime", Environment.TickCount - 5000);
		set(h, "arrowmoveendtime", Environment.TickCount);
		// Once the window has ended, two frames turn on the simulated hover, and the tooltip is
		// then placed at the menu button's x of 100.
		call(h, "FixedUpdate");
		call(h, "FixedUpdate");
		Assert.True(highlightandtooltip.simulate && tt.simulateon);
		call(tt, "FixedUpdate");
		Assert.Equal(100f, tt.tooltiptext.transform.position.x);
		// Holding the left button does not stop the simulated tooltip, unlike the right button in
		// the next test.
		Input.mousebuttons[0] = true;
		over(tt, 600);
		Assert.Equal("Annuler", tt.tooltiptext.text);
		Input.mousebuttons[0] = false;
		// Stopping the tutorial must clear the static simulate flag. Otherwise the real hover
		// below would stay hidden, as the last step of the next test shows.
		h.stoptuto();
		Assert.Equal(0, help.tutomode);
		Assert.True(!h.tutopanel[1].activeSelf && h.helpbuttonobj.activeSelf);
		Assert.False(tt.tooltiptext.enabled);
		tt.OnPointerEnter(null);
		over(tt, 600);
		Assert.True(tt.tooltiptext.enabled);
	}

	[Fact]
	public void tooltipfadesinthenshowsthetranslatedtextonscreen()
	{
		language.newlang = "en";
		highlightandtooltip h = tooltip("Annuler");
		Assert.False(h.tooltiptext.enabled);
		Input.mousePosition = new Vector3(300f, 500f, 0f);
		h.OnPointerEnter(null);
		// The tooltip sits 100 to the right of the pointer and 100 below it: (300, 500) gives
		// (400, 400).
		Assert.Equal(new Vector3(400f, 400f, 0f), h.tooltiptext.transform.position);
		over(h, 250);
		// After 250 ms the highlight is partway, at 30 to 34 of 255, and the text is still hidden.
		// By 600 ms the alpha is 64 and the English text is shown.
		Assert.InRange(alpha(h.highlight), 30, 34);
		Assert.False(h.tooltiptext.enabled);
		over(h, 600);
		Assert.Equal(64, alpha(h.highlight));
		Assert.Equal("Cancel", h.tooltiptext.text);
		h.OnPointerExit(null);
		Assert.True(alpha(h.highlight) == 0 && !h.tooltiptext.enabled);
		Input.mousePosition = new Vector3(1900f, 10f, 0f);
		h.OnPointerEnter(null);
		// Near the lower right of the screen the offset is not kept: (1900, 10) gives (1820, 250).
		Assert.Equal(new Vector3(1820f, 250f, 0f), h.tooltiptext.transform.position);
		over(h, 600);
		// Holding the right button hides a tooltip that is shown.
		Input.mousebuttons[1] = true;
		call(h, "FixedUpdate");
		Assert.False(h.tooltiptext.enabled);
		Input.mousebuttons[1] = false;
		// While simulate is set, a real hover does not show the tooltip.
		highlightandtooltip.simulate = true;
		h.OnPointerEnter(null);
		over(h, 600);
		Assert.False(h.tooltiptext.enabled);
	}

	[Fact]
	public void inspectorgroupturnsonlywhenthestatechanges()
	{
		inspectorgroup g = make("group").AddComponent<inspectorgroup>();
		g.openclose = make("button").AddComponent<Button>();
		call(g, "Start");
		g.open();
		Assert.Equal(0f, g.openclose.transform.rotation.eulerAngles.z, 2);
		g.toggle();
		// Calling close on a group that toggle has already closed must not turn the button again,
		// so the angle stays 90 rather than 180.
		g.close();
		Assert.False(g.opened);
		Assert.Equal(90f, g.openclose.transform.rotation.eulerAngles.z, 2);
		g.toggle();
		Assert.True(g.opened);
		Assert.Equal(0f, g.openclose.transform.rotation.eulerAngles.z % 360f, 2);
	}

	[Fact]
	public void pointerdowngivesaninputfieldthekeyboard()
	{
		virtualkeyboard vk = make("vk").AddComponent<virtualkeyboard>();
		vk.OSK = make("osk").AddComponent<OnScreenKeyboard>();
		InputField f = make("field", false).AddComponent<InputField>();
		// Start attaches an EventTrigger to the input field even though the field is inactive.
		call(vk, "Start");
		// A press whose selected object is not the field gives the field no focus. A press on the
		// field itself routes typed keys into its text.
		f.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData { selectedObject = make("label") });
		Assert.Null(vk.OSK.focus);
		f.GetComponent<EventTrigger>().OnPointerDown(new PointerEventData { selectedObject = f.gameObject });
		vk.OSK.type("abc");
		Assert.Equal("abc", f.text);
	}

	[Fact]
	public void initrewriteslabelsandfpsshowsthesmoothedframetime()
	{
		Text a = make("a", false).AddComponent<Text>();
		a.text = "Annuler";
		Text b = make("b").AddComponent<Text>();
		b.text = "Echec de l'initialisation de la session multi utilisateurs";
		Text c = make("c").AddComponent<Text>();
		c.text = "Annuler ";
		TMPro.TMP_Text d = make("d").AddComponent<TMPro.TextMeshProUGUI>();
		d.text = "Oui";
		language.newlang = "cn";
		// init also rewrites the inactive label and the TextMeshPro label. Matching is on the
		// whole text, so the trailing space leaves c unchanged.
		language.init();
		Assert.Equal("取消", a.text);
		Assert.Equal("Online multi users session initialization failed", b.text);
		Assert.Equal("Annuler ", c.text);
		Assert.Equal("是", d.text);
		language l = make("lang").AddComponent<language>();
		// One Update with a 0.02 s frame gives a smoothed time of a tenth of it, 0.002 s. That
		// shows as 2.0 ms and 1 / 0.002 = 500 fps.
		Time.unscaledDeltaTime = 0.02f;
		GUI.labels.Clear();
		call(l, "Update");
		call(l, "OnGUI");
		Assert.Equal("2.0 ms (500 fps)", GUI.labels[0]);
	}

	[Fact]
	public void themenuisinenglishafterlangen()
	{
		Assert.Contains("CodeLabel: Text \"Multi users simulation code\"", host.run("run 1\nlang en\nrun 1\nshow\n"));
	}

	[Fact]
	public void helpandtooltiprunfromthestart()
	{
		// Hovering PlayButton for 600 ms in the running program shows its French tooltip.
		string o = host.run("run 1\npress HelpButton\npress ManualButton\nshow\nmousepos 300 500\nenter PlayButton\nwait 600\nshow\n");
		Assert.Contains("ManualButton: Button", o);
		Assert.Contains("OpenURL: http://docs.vendor.example/", o);
		Assert.Contains("Tooltip: Text \"Lance le joueur de simulations\"", o);
	}
}
