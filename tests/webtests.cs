/*
 * Runs the xyz web client against an in-process ASP.NET server and checks the device catalogue,
 * spawning, device copying, sub-user login and logout, refusals, transport errors and the session
 * code. Requests run in numbered slots. Each slot has a public phaseN field that is nonzero while
 * the request is in flight and 3 or more when it is done, and it must be set back to 0 before the
 * slot is reused. The result sits in answerN, or in data19 for slot 19. The until helper polls
 * these fields, calling Update on components that consume the results.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using RLD;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The xyz client against the web service stand-in, started here on a free port.
public class webtests : IDisposable
{
	/// <summary>
	/// Port 0 lets the system pick a free port, and the constructor reads the real address back
	/// from Urls.
	/// </summary>
	WebApplication app = server.start("http://127.0.0.1:0");
	xyz x = new GameObject("xyz").AddComponent<xyz>();

	public webtests() { x.endpoint = app.Urls.First() + "/xyz/xyz.php"; }
	public void Dispose() { app.StopAsync().Wait(); }

	static object get(object o, string name) => o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
	/// <summary>
	/// Invokes a non-public, parameterless instance method; here that is the Start and Update
	/// messages the engine would send.
	/// </summary>
	static void msg(object o, string m) => o.GetType().GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null);
	static void until(Func<bool> c)
	{
		Stopwatch w = Stopwatch.StartNew();
		// Polls every millisecond and fails the test after 20 seconds.
		while (!c()) { Assert.True(w.ElapsedMilliseconds < 20000, "timed out"); Thread.Sleep(1); }
	}
	// Issues a request of slot n and returns its answer (text, or bytes for phase 4).
	object ask(int n, Action a)
	{
		a();
		Assert.NotEqual(0, get(x, "phase" + n)); // in flight before the call returns
		until(() => (int)get(x, "phase" + n) >= 3);
		// Setting the phase back to 0 frees the slot for the next ask on it.
		typeof(xyz).GetField("phase" + n).SetValue(x, 0);
		return get(x, (n == 19 ? "data" : "answer") + n);
	}

	misystems catalogue()
	{
		misystems ms = new GameObject("misystems").AddComponent<misystems>();
		ms.xyz = x;
		// The library db is a singleton, so libraries left by an earlier test are cleared first.
		MonoSingleton<RTPrefabLibDb>.Get.libs.Clear();
		// The user id is needed only while Start issues the request. It is cleared afterwards so
		// later tests start with none.
		login.mirandauserid = "7";
		msg(ms, "Start");
		login.mirandauserid = "";
		until(() => { msg(ms, "Update"); return misystems.prefabs != null; });
		return ms;
	}

	[Fact]
	public void cataloguelistsownandshareddevices()
	{
		catalogue();
		// Two entries come back, one owned by user 7 and one shared by user 9. Each has a
		// category, and each category also becomes a prefab library.
		Assert.Equal(new[] { "ledstrip", "gripper" }, misystems.prefabs.Select(p => p.UnityPrefab.name));
		Assert.Equal(new[] { "558", "559" }, misystems.ids);
		Assert.Equal(new[] { "7", "9" }, misystems.userids);
		Assert.Equal(new[] { "Lights", "Arms" }, misystems.catnames);
		Assert.Equal(new[] { "Lights", "Arms" }, MonoSingleton<RTPrefabLibDb>.Get.libs.Select(l => l.Name));
		Assert.Equal(new Color32(255, 128, 0, 255), misystems.prefabs[0].PreviewTexture.pixels[9999]);
		Assert.Equal(new Color32(0, 0, 0, 0), misystems.prefabs[1].PreviewTexture.pixels[0]);
		// The device id from the listing is set on the prefab's midevice component.
		Assert.Equal(559, misystems.prefabs[1].UnityPrefab.GetComponent<midevice>().deviceid);
	}

	[Fact]
	public void spawnrequeststhedevicefilebyname()
	{
		misystems ms = catalogue();
		GameObject o = new GameObject("gripper(Clone)");
		o.AddComponent<msystem>();
		// A clone of a catalogue entry is matched by its name before "(Clone)", and its file is
		// requested. The next Update consumes the data and frees slot 19.
		Assert.Equal(0, ms.spawn(o));
		until(() => x.phase19 == 4);
		Assert.Equal(new byte[] { 4, 0, 0, 0, 64, 64, 64, 255 }, x.data19);
		msg(ms, "Update");
		Assert.Equal(0, x.phase19);
		Assert.Null(ms.lastspawned);
		// A name that is not in the catalogue returns -1 without sending a request.
		Assert.Equal(-1, ms.spawn(new GameObject("nothing")));
		Assert.Equal(0, x.phase19);
	}

	[Fact]
	public void copygoesonuntil1000andretriesarefusedupload()
	{
		// internaltools posts to the vendor's addresses: the proxy sends them to the stand-in.
		IWebProxy old = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy(app.Urls.First()) { BypassProxyOnLocal = true }; // no_proxy=127.0.0.1
		try
		{
			server.store("/xyz/xyz22.php").devices[1].locked = true;
			internaltools it = new GameObject("tools").AddComponent<internaltools>();
			it.xyz = x;
			it.doit();
			List<string> ups = new List<string>();
			until(() =>
			{
				// Each finished upload is logged as the current gid followed by the answer. After
				// three uploads, device 559 is unlocked.
				if (x.phase18 == 3 && ups.Count < 9)
				{
					ups.Add(get(it, "gid") + x.answer18);
					if (ups.Count == 3) server.store("/xyz/xyz22.php").devices[1].locked = false;
				}
				msg(it, "Update");
				return (int)get(it, "gid") == 1000 && x.phase19 == 0;
			});
			// The refused device 559 is sent again rather than skipped, and gid moves on only
			// after an upload is accepted.
			Assert.Equal(new[] { "558*OKI1*", "559*NO1*", "559*NO1*", "559*OKI1*", "560*OKI1*" }, ups);
		}
		finally { HttpClient.DefaultProxy = old; }
	}

	// the simulation from the start, its client pointed at this service
	string sim(string commands) => host.run("run 1\npress PlayButton\nrun 1\nset xyz xyz endpoint " + app.Urls.First() + "/xyz/xyz.php\nwait 1500\n" + commands);

	[Fact]
	public void thesimulationstartshowsthesharedcatalogue()
	{
		// Only the shared gripper appears in the simulation's catalogue, not ledstrip.
		string o = sim("show\n");
		Assert.Contains("catalogue: gripper (Arms)", o);
		Assert.DoesNotContain("catalogue: ledstrip", o);
	}

	[Fact]
	public void aspawnedcataloguedeviceisasystem()
	{
		string o = sim("spawn ledstrip\nspawn gripper\nwait 1500\nshow\n");
		Assert.Contains("? ledstrip is not in the catalogue", o);
		Assert.Contains("loaddevice -1gripper: 8 bytes", o);
		Assert.Contains("gripper(Clone): System at 0,0,0", o);
	}

	[Fact]
	public void doitcopiesadevicetotheotheraddress()
	{
		IWebProxy old = HttpClient.DefaultProxy;
		HttpClient.DefaultProxy = new WebProxy(app.Urls.First()) { BypassProxyOnLocal = true }; // no_proxy=127.0.0.1
		try
		{
			Assert.DoesNotContain(server.store("/xyz/xyz22.php").devices, d => d.id == 560);
			Assert.Contains("sent ok #560", host.run("run 1\npress PlayButton\nrun 2\npress DoItButton\nwait 2500\n"));
			Assert.Equal("BAAAAACA//8=", server.store("/xyz/xyz22.php").devices.Single(d => d.id == 560).blob);
		}
		finally { HttpClient.DefaultProxy = old; }
	}

	[Fact]
	public void subuserloginappliesthegrouprights()
	{
		mirandamainmenu mm = new GameObject("menu").AddComponent<mirandamainmenu>();
		mm.xyz = x;
		mm.sceneeditorpanel = new GameObject("se");
		mm.deviceeditorpanel = new GameObject("de");
		mm.sceneeditorpanel.SetActive(false);
		mm.deviceeditorpanel.SetActive(false);
		login.mirandauserid = "7";
		login.lastconnectioncode = "c";
		login.connectionusername = "class1:alice";
		login.connectionpassword = "a1";
		try
		{
			// the menu sends checksubuser again while the group answer is pending: wait for both to settle
			until(() => { msg(mm, "Update"); return (bool)get(mm, "sublogged") && mirandamainmenu.subuserid != "" && x.phase21 == 0 && x.phase27 == 0; });
			// The login yields sub-user id 71 and the group's visible scenes. The group rights
			// open the scene editor but not the device editor.
			Assert.Equal("71", mirandamainmenu.subuserid);
			Assert.Equal("maze;line", mirandamainmenu.subuservisiblescenes);
			Assert.True(mm.sceneeditorpanel.activeSelf);
			Assert.False(mm.deviceeditorpanel.activeSelf);
		}
		finally { login.mirandauserid = login.lastconnectioncode = login.connectionusername = login.connectionpassword = ""; }
	}

	[Fact]
	public void quitendstheloginsession()
	{
		// A successful check opens one session on the server. Quitting closes it and requests
		// scene 1, and logging in again gets a different session id.
		Assert.Equal("*OKI*72", ask(21, () => x.checksubuser("7", "bob", "b1")));
		string sid = server.logins.Keys.Single();
		mirandamainmenu mm = new GameObject("menu").AddComponent<mirandamainmenu>();
		mm.xyz = x;
		mm.onquit();
		until(() => server.logins.Count == 0);
		Assert.Equal(1, SceneManager.requested);
		SceneManager.requested = -1;
		ask(21, () => x.checksubuser("7", "bob", "b1"));
		Assert.NotEqual(sid, server.logins.Keys.Single());
	}

	[Fact]
	public void answersofrefusalsandfailures()
	{
		// A wrong password, a wrong owner and an unknown group are all refused with *NOK*.
		Assert.Equal("*NOK*", ask(21, () => x.checksubuser("7", "class1:alice", "bad")));
		Assert.Equal("*NOK*", ask(21, () => x.checksubuser("8", "bob", "b1")));
		Assert.Equal("*NOK*", ask(27, () => x.getgrpprops("7", "class2")));
		Assert.Equal("*OKI*gripper%Gripper%9%559%Arms%", ask(20, () => x.getdeviceslistwithsharingread("9", false)));
		// A load with no name and an id, or with an unknown name, returns null. A save with a
		// non-numeric id is refused, while a numeric one is stored and can be read back.
		Assert.Null(ask(19, () => x.loaddevice("", 560)));
		Assert.Null(ask(19, () => x.loaddevice("nothing", -1)));
		Assert.Equal("*NOK*", ask(18, () => x.savedevicebin("abc", new byte[] { 1 })));
		Assert.Equal("*OKI1*", ask(18, () => x.savedevicebin("600", new byte[] { 1, 2 })));
		Assert.Equal(new byte[] { 1, 2 }, ask(19, () => x.loaddevice("600", -1)));
		// a record with fewer than 6 fields is skipped
		misystems.prefabs = null;
		// Records are split on ';' and fields on '%'. The first record has three fields, and the
		// second has six and becomes prefab z.
		new misystems().doload("a%b%7;z%%7%12%Cat%");
		Assert.Equal("z", misystems.prefabs.Single().UnityPrefab.name);
		// transport error: text "*ERR*...", binary null
		x.endpoint = "http://127.0.0.1:1/";
		// Nothing answers on port 1, so the text slot returns *ERR* and the binary slot returns
		// null.
		Assert.StartsWith("*ERR*", (string)ask(21, () => x.checksubuser("7", "bob", "b1")));
		Assert.Null(ask(19, () => x.loaddevice("", 558)));
	}

	[Fact]
	public void sessioncodegoesbothways()
	{
		string code = "", back = "";
		x.CryptString("=42", ref code, 0);
		// Mode 0 encodes, here three characters into five. Mode 1 decodes and also accepts the
		// code in lower case.
		Assert.Equal(5, code.Length);
		x.CryptString(code.ToLower(), ref back, 1);
		Assert.Equal("=42", back);
		x.CryptString("=123456789", ref code, 0);
		x.CryptString(code, ref back, 1);
		Assert.Equal("=123456789", back);
		// Changing the third character makes decoding yield an empty string, so a damaged code
		// gives no value.
		x.CryptString(code.Substring(0, 2) + (code[2] == 'A' ? 'B' : 'A') + code.Substring(3), ref back, 1);
		Assert.Equal("", back);
	}
}
