using System;
using Xunit;

// The main menu's jobs (issue 10): licence line, renewal reminder, device editor rights, sub-user login.
// login's statics are set here only, and reset after each test.
public class menutests : IDisposable
{
	public void Dispose()
	{
		login.mirandauserstatus = "5";
		login.mirandamainuserstatus = login.mirandauserid = login.mirandausername = login.mirandafullname = "";
		login.lastconnectioncode = login.connectionusername = login.connectionpassword = "";
		login.pleaseselectmode = null;
		mirandamainmenu.subuserid = null;
		language.newlang = "fr";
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
}
