using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Xunit;

// The main menu's jobs: licence line, renewal reminder, device editor rights, sub-user login.
// login's statics are set here only, and reset after each test.
public class menutests : IDisposable
{
	WebApplication app;

	public void Dispose()
	{
		app?.StopAsync().Wait();
		login.mirandauserstatus = "5";
		login.mirandamainuserstatus = login.mirandauserid = login.mirandausername = login.mirandafullname = "";
		login.lastconnectioncode = login.connectionusername = login.connectionpassword = "";
		login.pleaseselectmode = null;
		mirandamainmenu.subuserid = null;
		language.newlang = "fr";
	}

	// the menu against the web service stand-in (main account "7"), with a connection code
	string sub(string commands)
	{
		if (app == null)
		{
			app = server.start("http://127.0.0.1:0");
			new System.Net.Http.HttpClient().PostAsync(app.Urls.First(), null).Wait(); // warms the service and the client
		}
		login.mirandauserid = "7";
		login.lastconnectioncode = "ABCD";
		return host.run("set xyz xyz endpoint " + app.Urls.First() + "/xyz/xyz.php\n" + commands);
	}

	static string day(int n) => DateTime.Today.AddDays(n).ToString("yyyy-MM-dd");

	[Fact]
	public void licenceline()
	{
		login.mirandausername = "Alice";
		// status, licence line, editors and setup shown
		foreach ((string status, string line, bool editors) in new[] { ("2", "Edition Premium", true), ("3", "Edition Standard", true),
			("5", "Mode Player", false), ("4:Mbot", "Edition Un robot, Mbot", true), ("6:Mbot", "Mode Player Un robot, Mbot", false) })
		{
			login.mirandauserstatus = status;
			string o = host.run("run 1\nshow\n");
			Assert.Contains("LicenceText: Text \"Licence accordée à Alice " + line + "\"", o);
			foreach (string s in new[] { "SceneEditorTitle:", "DeviceEditorTitle:", "SetupButton:" })
				Assert.Equal(editors, o.Contains(s));
		}
	}

	[Fact]
	public void renewalreminder()
	{
		login.mirandauserstatus = "2";
		login.mirandausername = "alice";
		login.mirandafullname = "Alice Martin::" + day(10);
		string o = host.run("run 1\nshow\nmsgbox 2\n");
		Assert.Contains("LicenceText: Text \"Licence accordée à Alice Martin Edition Premium\"", o);
		Assert.Contains("msgbox: \"Votre licence est encore active pour 10 jours\" [1] OK [2] Demande de renouvellement", o);
		Assert.Contains("OpenURL: mailto:", o);
	}

	[Fact]
	public void noreminderfarahead_forasubuser_orwithaconnectioncode()
	{
		login.mirandafullname = "Alice Martin::" + day(50);
		string o = host.run("run 1\nshow\n");
		Assert.Contains("Licence accordée à Alice Martin Mode Player", o);
		Assert.DoesNotContain("msgbox:", o);
		mirandamainmenu.subuserid = "7";
		login.mirandafullname = "Alice Martin::" + day(3);
		Assert.DoesNotContain("msgbox:", host.run("run 1\nshow\n"));
		mirandamainmenu.subuserid = null;
		login.mirandafullname = "Alice Martin::" + day(3);
		login.lastconnectioncode = "abc";
		Assert.DoesNotContain("Votre licence", host.run("run 1\nshow\n"));
	}

	[Fact]
	public void deviceeditorneedspremium()
	{
		string o = host.run("run 1\ncall MainMenu mirandamainmenu ondeviceeditor\nshow\nmsgbox 2\nrun 1\n");
		Assert.Contains("msgbox: \"Vous devez disposer d'une licence Premium pour accéder à l'éditeur de systèmes\" [1] Ok [2] En savoir plus sur les versions", o);
		Assert.Contains("OpenURL: http://miranda.example?lang=fr", o);
		Assert.DoesNotContain("scene 4", o);
		login.mirandauserstatus = "3";
		Assert.Contains("msgbox: \"Vous devez", host.run("run 1\npress DeviceEditorButton\nshow\n"));
		foreach (string[] s in new[] { new[] { "2", "" }, new[] { "3", "2" } })
		{
			login.mirandauserstatus = s[0];
			login.mirandamainuserstatus = s[1];
			mirandamainmenu.mode = 0;
			o = host.run("run 1\npress DeviceEditorButton\nrun 1\nshow\n");
			Assert.Contains("scene 4 is not part of this program", o);
			Assert.Equal(2, mirandamainmenu.mode);
			Assert.DoesNotContain("msgbox:", o);
		}
	}

	static int count(string o, string s) => (o.Length - o.Replace(s, "").Length) / s.Length;

	[Fact]
	public void subuserloginwithstoredcredentials()
	{
		login.connectionusername = "bob";
		login.connectionpassword = "b1";
		string o = sub("run 1\nshow\nwait 2500\nshow\n");
		Assert.DoesNotContain("msgbox:", o);
		Assert.Equal(1, count(o, "checksubuser bob: *OKI*72"));
		Assert.Equal("72", mirandamainmenu.subuserid);
	}

	[Fact]
	public void arefusedloginasksagain()
	{
		string o = sub("run 1\nshow\nmsgbox prompt bob bad\nwait 2500\nshow\nmsgbox prompt bob b1\nwait 2500\nshow\n");
		// the prompt before and after the refusal, none after the login
		Assert.Equal(2, count(o, "msgbox: \"\" [1] OK [2] Annuler prompt \"Nom d'utilisateur\" \"Mot de passe\""));
		Assert.Equal(2, count(o, "msgbox:"));
		Assert.Contains("checksubuser bob: *NOK*", o);
		Assert.Equal("72", mirandamainmenu.subuserid);
		// refused stored credentials: asked once, then the prompt asks (in English here)
		language.newlang = "en";
		login.connectionusername = "bob";
		login.connectionpassword = "bad";
		o = sub("run 1\nwait 2500\nshow\n");
		Assert.Equal(1, count(o, "checksubuser bob: *NOK*"));
		Assert.Contains("msgbox: \"\" [1] OK [2] Cancel prompt \"User Name\" \"Password\"", o);
	}

	[Fact]
	public void cancellingthepromptdisconnects()
	{
		sub("");
		int n = server.logins.Count;
		string o = sub("run 1\nmsgbox prompt bob bad\nwait 2500\nmsgbox 2\nrun 1\n");
		Assert.Contains("checksubuser bob: *NOK*", o);
		Assert.Contains("scene 1 is not part of this program", o);
		// the login session that the refused check opened ends
		System.Diagnostics.Stopwatch w = System.Diagnostics.Stopwatch.StartNew();
		while (server.logins.Count > n)
			Assert.True(w.ElapsedMilliseconds < 10000, "not disconnected");
	}

	[Fact]
	public void groupuserrightsshowtheeditorpanels()
	{
		string o = sub("run 1\nmsgbox prompt class1:alice a1\nwait 2500\nshow\n");
		Assert.Contains("getgrpprops : *OKI*$maze;line$1$0", o);
		Assert.Contains("SceneEditorTitle:", o);
		Assert.DoesNotContain("DeviceEditorTitle:", o);
		Assert.DoesNotContain("msgbox:", o);
		Assert.Equal("71", mirandamainmenu.subuserid);
		Assert.Equal("maze;line", mirandamainmenu.subuservisiblescenes);
		server.store("/xyz/xyz.php").groups[0].caneditor = "0";
		server.store("/xyz/xyz.php").groups[0].candeviceeditor = "1";
		login.connectionusername = "class1:alice";
		login.connectionpassword = "a1";
		o = sub("run 1\nwait 2500\nshow\n");
		Assert.DoesNotContain("SceneEditorTitle:", o);
		Assert.Contains("DeviceEditorTitle:", o);
		// a group the service does not know: the login is done all the same (the requested play opens)
		mirandamainmenu.mode = 0;
		server.store("/xyz/xyz.php").subusers.Add(new server.subuser { mainuserid = "7", name = "class2:carol", password = "c1", id = "73" });
		login.connectionusername = "class2:carol";
		login.connectionpassword = "c1";
		login.pleaseselectmode = "2";
		o = sub("run 1\nwait 2500\nshow\n");
		Assert.Contains("getgrpprops : *NOK*", o);
		Assert.Contains("scene 3 ", o);
		Assert.Equal(1, mirandamainmenu.mode);
	}

	[Fact]
	public void arequestedmodeopensafterthelogin()
	{
		login.mirandauserstatus = "3";
		login.pleaseselectmode = "1";
		mirandamainmenu.mode = 1;
		string o = sub("run 3\nshow\nmsgbox prompt bob b1\nwait 2500\nshow\n");
		Assert.Contains("scene 2 ", o);
		Assert.Contains("scene 3 ", o);
		Assert.Equal(0, mirandamainmenu.mode);
		Assert.Null(login.pleaseselectmode);
		// the scene editor hidden by the licence: nothing opens, the request is dropped
		login.mirandauserstatus = "5";
		login.pleaseselectmode = "1";
		login.connectionusername = "bob";
		login.connectionpassword = "b1";
		o = sub("run 1\nwait 2500\nshow\n");
		Assert.DoesNotContain("scene 3 ", o);
		Assert.Null(login.pleaseselectmode);
	}
}
