/*
 * Tests the gateway against a local WebSocket server. The constructor uses robottests' helpers to
 * build a robot named Robot with two wheels, two line sensors, a distance sensor, a light sensor,
 * two RGB leds and a buzzer. It then starts an HttpListener, lets the gateway connect on Start and
 * accepts its socket. Each test sends frames made of 0xff, the name length, the UTF-16 name and a
 * payload, and reads the reply; most payloads are mBot serial commands. Dispose shuts the gateway
 * and the listener so the next test can listen on the same port.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.WebSockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using Xunit;
using static robottests;

// The bridge: a WebSocket server on 127.0.0.1:18080 that the gateway joins at Start.
public class gatewaytests : IDisposable
{
	HttpListener listener = new HttpListener();
	WebSocket ws;
	gateway gw;
	msystem m;

	public gatewaytests()
	{
		clean();
		m = robot("Robot");
		foreach (string n in new[] { "wheel0", "wheel1" })
			part<subbasicwheel>(n, m);
		foreach (string n in new[] { "line0", "line1" })
			part<subsensorline>(n, m);
		part<subsensordistance>("distance", m);
		part<subsensorlightintensity>("light", m);
		foreach (string n in new[] { "led0", "led1" })
			part<subledrgb>(n, m).gameObject.AddComponent<Renderer>();
		part<sounds>("buzzer", m);
		listener.Prefixes.Add("http://127.0.0.1:18080/");
		listener.Start();
		gw = new GameObject("Gateway").AddComponent<gateway>();
		msg(gw, "Start");
		Task<HttpListenerContext> c = listener.GetContextAsync();
		// Fails after 5 s if the gateway never opens the connection.
		Assert.True(c.Wait(5000), "the gateway did not connect");
		ws = c.Result.AcceptWebSocketAsync(null).Result.WebSocket;
		// Waits up to 250 × 20 ms = 5 s for the gateway to see the connection as open.
		for (int i = 0; i < 250 && !gw.connected; i++)
			Thread.Sleep(20);
	}

	public void Dispose()
	{
		gw.OnDestroy();
		listener.Close();
	}

	byte[] next()
	{
		byte[] buf = new byte[1024];
		Task<WebSocketReceiveResult> t = ws.ReceiveAsync(buf, default);
		Assert.True(t.Wait(5000), "no reply");
		// Returns only the bytes received, out of a 1024-byte buffer.
		return buf[..t.Result.Count];
	}

	void send(byte[] b, WebSocketMessageType type = WebSocketMessageType.Binary) => ws.SendAsync(b, type, true, default).Wait();

	byte[] ask(byte[] b, WebSocketMessageType type = WebSocketMessageType.Binary)
	{
		send(b, type);
		return next();
	}

	static byte[] frame(string name, params byte[] payload) => new byte[] { 0xff, (byte)name.Length }.Concat(Encoding.Unicode.GetBytes(name)).Concat(payload).ToArray();

	// an mBot command to "Robot": the reply's payload
	byte[] mbot(params byte[] cmd)
	{
		// The mBot packet is 0xff 0x55, a length byte, index 0, then the command; the reply opens
		// with the same name header.
		byte[] r = ask(frame("Robot", new byte[] { 0xff, 0x55, (byte)(cmd.Length + 2), 0 }.Concat(cmd).ToArray()));
		// The header is 2 bytes plus 2 per UTF-16 character: 2 + 5 × 2 = 12 for "Robot".
		Assert.Equal(frame("Robot"), r[..12]);
		return r[12..];
	}

	float sensor(byte device)
	{
		// Action 1 on the device asks for a reading. The reply is 0xff 0x55, index 0, type 2, a
		// four-byte float, then CR LF.
		byte[] r = mbot(1, device, 2);
		Assert.Equal(new byte[] { 0xff, 0x55, 0, 2 }, r[..4]);
		Assert.Equal(new byte[] { 0xd, 0xa }, r[8..]);
		return BitConverter.ToSingle(r, 4);
	}

	/// <summary>
	/// The reply to a command that returns no value.
	/// </summary>
	static byte[] done = { 0xff, 0x55, 0xd, 0xa };

	string version() => Encoding.UTF8.GetString(ask(Encoding.UTF8.GetBytes("whatismirandaversion?"), WebSocketMessageType.Text));

	[Fact]
	public void versionquery()
	{
		Assert.Equal("mirandaversionis1.037", version());
	}

	[Fact]
	public void devicelistevery4s()
	{
		new GameObject("other").AddComponent<msystem>().displayname = "Other";
		msystem b = new GameObject("b").AddComponent<msystem>();
		b.displayname = "B";
		b.internalname = "mbot.mbot";
		// Sets the last publish time 4.1 s back so that the next Update is due to publish.
		typeof(gateway).GetField("devicelistpublishtime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(gw, Environment.TickCount - 4100);
		msg(gw, "Update");
		// Other, which has no internalname, is left out; the listed names are joined by ';'.
		Assert.Equal("devicelistis:Robot;B", Encoding.UTF8.GetString(next()));
	}

	[Fact]
	public void ultrasonicdistance()
	{
		// With nothing in range the distance reads 400; a collider at z = 1 entering the trigger
		// brings it to 100.
		Assert.Equal(400f, sensor(1));
		GameObject box = new GameObject("box");
		box.transform.position = new Vector3(0f, 0f, 1f);
		msg(m.GetComponentsInChildren<subsensordistance>()[0], "OnTriggerEnter", box.AddComponent<Collider>());
		Assert.Equal(100f, sensor(1));
	}

	[Fact]
	public void lightreading()
	{
		m.GetComponentsInChildren<subsensorlightintensity>()[0].intensity = 0.75f;
		Assert.Equal(0.75f, sensor(3));
	}

	[Fact]
	public void linesensors()
	{
		// With both sensors off the line the reading is 3; with the first on it, 2; with both on
		// it, 0.
		Assert.Equal(3f, sensor(0x11));
		Collider line = new GameObject("line").AddComponent<Collider>();
		subsensorline[] s = m.GetComponentsInChildren<subsensorline>();
		msg(s[0], "OnTriggerEnter", line);
		Assert.Equal(2f, sensor(0x11));
		msg(s[1], "OnTriggerEnter", line);
		Assert.Equal(0f, sensor(0x11));
	}

	[Fact]
	public void motors()
	{
		// Device 5 takes two 16-bit little-endian speeds, 100 and 50. The second goes to wheel0
		// and the first, negated, to wheel1, and both wheels are flagged as externally driven.
		Assert.Equal(done, mbot(2, 5, 100, 0, 50, 0));
		subbasicwheel[] w = m.GetComponentsInChildren<subbasicwheel>();
		Assert.Equal((50, true), (w[0].gm, w[0].externaldriving));
		Assert.Equal((-100, true), (w[1].gm, w[1].externaldriving));
	}

	[Fact]
	public void tone()
	{
		TextWriter o = Console.Out;
		StringWriter w = new StringWriter();
		Console.SetOut(w);
		try
		{
			// Device 0x22 takes little-endian 0x01B8 = 440 Hz and 0x01F4 = 500 ms; the tone is
			// also logged to the console, which is captured here.
			Assert.Equal(done, mbot(2, 0x22, 0xb8, 1, 0xf4, 1));
		}
		finally
		{
			Console.SetOut(o);
		}
		sounds s = m.GetComponentsInChildren<sounds>()[0];
		Assert.Equal((440, 500), (s.frequency, s.duration));
		Assert.Contains("tone 440 Hz 500 ms", w.ToString());
	}

	[Fact]
	public void leds()
	{
		subledrgb[] l = m.GetComponentsInChildren<subledrgb>();
		Assert.Equal(done, mbot(2, 8, 7, 2, 0, 255, 0, 0));
		Assert.Equal(done, mbot(2, 8, 7, 2, 1, 0, 0, 255));
		// After the two commands led0 is blue and led1 red, so index 1 reached led0 and index 0
		// reached led1.
		Assert.Equal(new Color32(0, 0, 255, 255), (Color32)l[0].GetComponent<Renderer>().material.GetColor("_Color"));
		Assert.Equal(new Color32(255, 0, 0, 255), (Color32)l[1].GetComponent<Renderer>().material.GetColor("_Color"));
		Assert.True(l[0].externaldriving && l[1].externaldriving);
		// the same colour again: no refresh
		l[1].GetComponent<Renderer>().material.SetColor("_Color", new Color(0f, 0f, 0f, 1f));
		mbot(2, 8, 7, 2, 2, 255, 0, 0);
		Assert.Equal(new Color32(0, 0, 0, 255), (Color32)l[1].GetComponent<Renderer>().material.GetColor("_Color"));
	}

	[Fact]
	public void errorpaths()
	{
		new GameObject("other").AddComponent<msystem>().displayname = "Other";
		TextWriter e = Console.Error;
		StringWriter w = new StringWriter();
		Console.SetError(w);
		try
		{
			// no reply: too short, unknown action, another system, no such name, a frame too short for its name
			foreach (byte[] b in new[] { frame("Robot", 0xff, 0x55, 4, 0, 1), frame("Robot", 0xff, 0x55, 4, 0, 3, 1, 0), frame("Robot", 0xff, 0x55, 4, 0, 2, 5, 0, 0), frame("Other", 1, 2, 3), frame("Nobody", 0xff, 0x55, 4, 0, 1, 1, 2), new byte[] { 0xff, 3, 0x52, 0, 0x6f, 0, 1 } })
				send(b);
			// None of the six frames got a reply, since the version reply is the next message
			// received; the last frame claims a name of 3 characters but holds fewer.
			Assert.Equal("mirandaversionis1.037", version());
		}
		finally
		{
			Console.SetError(e);
		}
		// Nothing was written to stderr either.
		Assert.Equal("", w.ToString());
		// two distance sensors: 0
		part<subsensordistance>("distance2", m);
		// With two distance sensors on the robot the reading is 0.
		Assert.Equal(0f, sensor(1));
	}
}
