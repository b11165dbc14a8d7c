/*
 * Tests the menu scene through host.run, which plays a typed script (run n frames, press, type,
 * call, show) and returns the log that show dumps. Settings in login and mirandamainmenu are
 * statics, so each test restores what it sets.
 */
using Xunit;

// The jobs of the start, driven through the host's typed commands.
public class hosttests
{
	[Fact]
	public void menustartshowsversionlicenceandhidestheeditors()
	{
		// The user name feeds the licence line; it is cleared afterwards so later tests see none.
		login.mirandausername = "Alice";
		string o = host.run("run 1\nshow\npress LevelEditorButton\n");
		login.mirandausername = "";
		Assert.Contains("VersionText: Text \"1.0\"", o);
		Assert.Contains("LicenceText: Text \"Licence accordée à Alice Mode Player\"", o);
		Assert.DoesNotContain("SceneEditorTitle", o);
		Assert.DoesNotContain("DeviceEditorTitle", o);
		Assert.DoesNotContain("SetupButton", o);
		Assert.Contains("? LevelEditorButton is not active", o);
	}

	[Fact]
	public void menubuttons()
	{
		string o = host.run("run 1\ntype CodeField 1234\ntype AliasField bob\npress PlayButton\nrun 1\nshow\n");
		// Play sets mode 1, keeps the typed code and alias, and loads scene 3.
		Assert.Equal(1, mirandamainmenu.mode);
		Assert.Equal("1234", mirandamainmenu.multiusercode);
		Assert.Equal("bob", mirandamainmenu.multiuserdisplayname);
		Assert.Contains("scene 3 ", o);
		o = host.run("run 1\npress FullscreenButton\nshow\npress FullscreenButton\nshow\npress QuitButton\nrun 1\nshow\n");
		Assert.Contains("scene 2 fullscreen on", o);
		Assert.Contains("scene 2 fullscreen off", o);
		// Quit asks for scene 1, which is absent, so scene 2 still shows; the Replace lets the
		// check ignore carriage returns.
		Assert.Contains("scene 1 is not part of this program\nscene 2 ", o.Replace("\r", ""));
		Assert.Contains("scene 5 is not part of this program", host.run("run 1\ncall MainMenu mirandamainmenu setup\nrun 1\n"));
		// Status "2" makes the level editor available; pressing it gives mode 0 and scene 3.
		login.mirandauserstatus = "2";
		o = host.run("run 1\npress LevelEditorButton\nrun 1\nshow\n");
		login.mirandauserstatus = "5";
		Assert.Equal(0, mirandamainmenu.mode);
		Assert.Contains("scene 3 ", o);
	}

	[Fact]
	public void anexceptioninamessageisloggedandtheloopgoeson()
	{
		// This full name makes mirandamainmenu.Start throw. The host logs the exception with the
		// method and keeps running frames, so show still prints, but the tooltip text is never
		// set.
		login.mirandafullname = "x::2";
		string o = host.run("run 2\nshow\n");
		login.mirandafullname = "";
		Assert.Contains("ArgumentOutOfRangeException", o);
		Assert.Contains("(mirandamainmenu.Start)", o);
		Assert.DoesNotContain("Tooltip: Text", o);
		Assert.Contains("label: \"", o);
	}
}
