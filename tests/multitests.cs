using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Net.WebSockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using UnityEngine;
using Xunit;

// Multi-user sessions: the web service and the relay run here; the other side of a session is a scripted peer
// that speaks HTTP and the relay's frames.
public class multitests : IDisposable
{
	const uint OPENSESSION = 0x11223344, OPENCLIENTSESSION = 0x99223344, CLOSESESSION = 0x11223366, LOG = 0x11224455, DATA = 0x22224455;
	WebApplication app = server.start( "http://127.0.0.1:0" );
	relay rl;
	mirandamain m;
	msystem mbot;

	public multitests()
	{
		TcpListener l = new TcpListener( IPAddress.Loopback, 0 );
		l.Start();
		int port = ( (IPEndPoint)l.LocalEndpoint ).Port;
		l.Stop();
		rl = relay.start( port );
		Physics.autoSimulation = true;
		mirandamainmenu.mode = 0;
		mirandamainmenu.multiusercode = "";
		Array.Clear( mirandamain.remotekeystats );
		Array.Clear( mirandamain.lastsentkeystats );
		Array.Clear( keystats.keystat );
		iseditor.lines.Clear();
	}

	public void Dispose()
	{
		hostcall( "unload" );
		Input.keys.Clear();
		EasyMessageBox.boxes.Clear();
		app.StopAsync().Wait();
		rl.stop();
	}

	static void hostcall( string n, params object[] a ) => typeof( host ).GetMethod( n, BindingFlags.NonPublic | BindingFlags.Static ).Invoke( null, a );
	static object get( object o, string n ) => o.GetType().GetField( n, BindingFlags.Instance | BindingFlags.NonPublic ).GetValue( o );
	int state => (int)get( m, "isremotesession" );
	int gueststate => (int)get( m, "multiuserclientconnected" );
	string box => EasyMessageBox.current?.message ?? "";

	// the simulation scene of the start, its client pointed at this web service and relay
	void scene( string displayname = "Mbot (REMOTE:1)" )
	{
		hostcall( "load", 3 );
		m = UnityEngine.Object.FindObjectsOfType<mirandamain>()[0];
		m.xyz.endpoint = app.Urls.First() + "/xyz.php";
		typeof( mirandamain ).GetField( "remoteserver", BindingFlags.Instance | BindingFlags.NonPublic ).SetValue( m, relay.address );
		mbot = UnityEngine.Object.FindObjectsOfType<msystem>()[0];
		frames( 1 );
		mbot.displayname = displayname;
	}

	void frames( int n )
	{
		for( int i = 0; i < n; i++ )
		{
			hostcall( "frame" );
			Thread.Sleep( 20 );
		}
	}

	bool until( Func<bool> c )
	{
		Stopwatch w = Stopwatch.StartNew();
		while( !c() )
		{
			if( w.ElapsedMilliseconds > 10000 )
				return false;
			frames( 1 );
		}
		return true;
	}

	string post( params string[] kv )
	{
		Dictionary<string, string> f = new Dictionary<string, string>();
		for( int i = 0; i < kv.Length; i += 2 )
			f[kv[i]] = kv[i + 1];
		return new HttpClient().PostAsync( app.Urls.First(), new FormUrlEncodedContent( f ) ).Result.Content.ReadAsStringAsync().Result;
	}

	// the program "when key a is pressed: print down"
	static byte[] keyprog()
	{
		string hat = language.langitems.First( l => l._i == 10001 ).en.Split( "\r\n" )[1];
		iscratch._iS p = new iscratch._iS { _iSis = new List<iscratch._iSi>(), _iVis = new List<iscratch._iVi>() };
		p._iSis.Add( new iscratch._iSi { id = 0x06000002, type = 1, name = hat, values = new List<string> { "When ", "a", " key is pressed" }, valuesblock = new List<int> { -1, -1, -1 }, before = -1, after = 1, after2 = -1, after3 = -1 } );
		p._iSis.Add( new iscratch._iSi { id = 0x03000001, type = 2, name = "Print {V}", values = new List<string> { "Print ", "\"down\"" }, valuesblock = new List<int> { -1, -1 }, before = 0, after = -1, after2 = -1, after3 = -1 } );
		return mirandamain.programtobytes( p );
	}

	class peer
	{
		ClientWebSocket ws = new ClientWebSocket();
		ConcurrentQueue<byte[]> got = new ConcurrentQueue<byte[]>();

		public peer()
		{
			ws.ConnectAsync( new Uri( "ws://" + relay.address ), default ).Wait();
			Task.Run( async () =>
			{
				byte[] b = new byte[4096];
				while( ws.State == WebSocketState.Open )
				{
					WebSocketReceiveResult r = await ws.ReceiveAsync( b, default );
					got.Enqueue( b[..r.Count] );
				}
			} );
		}

		public void abort() => ws.Abort();

		public void send( uint type, int[] args, byte[] tail = null )
		{
			byte[] f = BitConverter.GetBytes( 0L ).Concat( BitConverter.GetBytes( type ) ).Concat( args.SelectMany( BitConverter.GetBytes ) ).Concat( tail ?? new byte[0] ).ToArray();
			BitConverter.GetBytes( f.Length - 8 ).CopyTo( f, 0 );
			ws.SendAsync( f, WebSocketMessageType.Binary, true, default ).Wait();
		}

		// the next frame of that type, while the program runs its frames
		public byte[] next( multitests t, uint type )
		{
			byte[] f = null;
			Assert.True( t.until( () => got.TryDequeue( out f ) && f.Length >= 12 && BitConverter.ToUInt32( f, 8 ) == type ), "no frame " + type.ToString( "x" ) );
			return f;
		}
	}

	// hosts a session of the scene with its program and joins it as a scripted guest: slot 1
	peer hostandjoin( byte[] prog = null )
	{
		scene();
		if( prog != null )
		{
			int pos = 0;
			Assert.True( mirandamain.bytestoiS( prog, ref pos, ref mbot.GetComponent<interpretor>().myiS ) );
		}
		m.hostsession();
		Assert.True( until( () => state == 6 ) );
		string[] a = post( "op", "joinremotesession", "sessionid", "1", "name", "bob" ).Split( '*' );
		Assert.Equal( new[] { "", "OKI", "1", relay.address }, a[..4] );
		peer g = new peer();
		g.send( OPENCLIENTSESSION, new[] { int.Parse( a[4] ), 1 } );
		Assert.Equal( 0, BitConverter.ToInt32( g.next( this, OPENCLIENTSESSION ), 12 ) );
		Assert.True( until( () => ( (int[])get( m, "remotemsstatus" ) )[0] == 1 ) );
		return g;
	}

	[Fact]
	public void hostasession()
	{
		scene();
		m.hostsession();
		Assert.Equal( 1, mirandamain.gnremote );
		Assert.Equal( 0, mbot.remotenum );
		Assert.True( until( () => state == 6 ) );
		string code = m.multiusercodeinputtext.text, plain = "";
		m.xyz.CryptString( code, ref plain, 1 );
		Assert.Equal( "=1", plain );
		Assert.Contains( code, box );
		Assert.True( m.webicon.activeSelf );
		frames( 80 );
		Assert.Equal( 6, state );
		Assert.StartsWith( "*OKI*1*", post( "op", "joinremotesession", "sessionid", "1", "name", "bob" ) );
		Physics.autoSimulation = false;
		Assert.True( until( () => state == 0 ) );
		Assert.False( m.webicon.activeSelf );
		Assert.True( until( () => !( (remote)get( m, "Remote" ) ).connected ) );
		Assert.Equal( "*NO2*session closed", post( "op", "joinremotesession", "sessionid", "1", "name", "eve" ) );
	}

	[Fact]
	public void joinasaguest()
	{
		// the host's project: its robot reserved for slot 1, moved and coloured
		scene();
		mbot.transform.position = new Vector3( 1, 2, 3 );
		mirandamain.applymatcol( mbot.GetComponent<Renderer>().material, new Color32( 255, 0, 0, 255 ) );
		byte[] project = (byte[])typeof( mirandamain ).GetMethod( "projecttobytes", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( m, null );
		Assert.Equal( "*OKI*1", post( "op", "createremotesession", "project", Convert.ToBase64String( project ), "nslots", "1" ) );
		peer h = new peer();
		h.send( OPENSESSION, new[] { 1 } );
		string wss = BitConverter.ToUInt32( h.next( this, OPENSESSION ), 12 ).ToString();
		post( "op", "updatemasterremotesession", "sessionid", "1", "status", "1", "wssessionid", wss );

		string code = "";
		m.xyz.CryptString( "=1", ref code, 0 );
		mirandamainmenu.mode = 1;
		mirandamainmenu.multiusercode = code;
		mirandamainmenu.multiuserdisplayname = "bob";
		scene( "Mbot" );
		Assert.True( until( () => gueststate == 5 ) );
		Assert.Equal( "Mbot (REMOTE:1)", mbot.displayname );
		Assert.Equal( new Vector3( 1, 2, 3 ), mbot.transform.position );
		Assert.Equal( new Color32( 255, 0, 0, 255 ), (Color32)mbot.GetComponent<Renderer>().material.color );
		Assert.True( m.webiconclient.activeSelf );
		Assert.False( m.playeronlyloadbutton.activeSelf );
		Assert.Equal( "*OKI*1*0*bob$", post( "op", "updatemasterremotesession", "sessionid", "1", "status", "1", "wssessionid", wss ) );

		// the host's poses: tick, then record 0 (length 32: the cube's position and rotation)
		byte[] pose = null;
		mirandamain.push( ref pose, 32 );
		mirandamain.push( ref pose, new Vector3( 4, 5, 6 ) );
		mirandamain.push( ref pose, Quaternion.identity );
		for( int t = 0; t < 5; t++ )
			h.send( LOG, new[] { t * 20, 0, 32 }, pose );
		Assert.True( until( () => mbot.transform.position.Equals( new Vector3( 4, 5, 6 ) ) ) );
		// frames that are all due by the next step: the newest plays, the older ones are skipped
		for( int t = 0; t < 3; t++ )
		{
			byte[] p = null;
			mirandamain.push( ref p, 32 );
			mirandamain.push( ref p, new Vector3( t, 0, 0 ) );
			mirandamain.push( ref p, Quaternion.identity );
			h.send( LOG, new[] { 100 + t, 0, 32 }, p );
		}
		Stopwatch w = Stopwatch.StartNew();
		while( remote.receivepackets.Count < 3 && w.ElapsedMilliseconds < 5000 )
			Thread.Sleep( 10 );
		Thread.Sleep( 200 );
		frames( 1 );
		Assert.Equal( new Vector3( 2, 0, 0 ), mbot.transform.position );

		// a key held on the guest reaches the host: session, slot 1, 41 keys
		Input.keys.Add( KeyCode.A );
		byte[] k = h.next( this, DATA );
		Assert.Equal( new[] { int.Parse( wss ), 1, 41 }, new[] { 12, 16, 20 }.Select( i => BitConverter.ToInt32( k, i ) ) );
		Assert.Equal( 1, k[24 + 5] );

		// the host stops: the guest is told and leaves
		h.send( CLOSESESSION, new[] { 0 } );
		Assert.True( until( () => gueststate == 0 ) );
		Assert.Contains( "interrompue", box );
	}

	[Fact]
	public void guestkeysfirethehostskeyhat()
	{
		peer g = hostandjoin( keyprog() );
		mbot.GetComponent<interpretor>().run();
		byte[] keys = new byte[41];
		keys[5] = 1;
		g.send( DATA, new[] { 1, 1, 41 }, keys );
		Assert.True( until( () => iseditor.lines.Contains( "down" ) ) );
		Assert.Equal( 1, mirandamain.remotekeystats[0, 5] );
	}

	[Fact]
	public void guestprogramisfetchedandapplied()
	{
		peer g = hostandjoin();
		byte[] prog = keyprog();
		Assert.StartsWith( "*OKI*1*bob$", post( "op", "updateclientremotesession", "sessionid", "1", "slot", "1", "status", "1", "prog", Convert.ToBase64String( prog ) ) );
		Assert.True( until( () => mirandamain.programtobytes( mbot.GetComponent<interpretor>().myiS ).SequenceEqual( prog ) ) );
	}

	[Fact]
	public void debugpingisechoedandlogged()
	{
		hostandjoin();
		StringWriter w = new StringWriter();
		TextWriter o = Console.Out;
		Console.SetOut( w );
		Input.keys.Add( KeyCode.F2 );
		bool ok = until( () => w.ToString().Contains( "ping time: " ) );
		Console.SetOut( o );
		Assert.True( ok );
	}

	[Fact]
	public void hostingisrefusedwithnoslotorbytherelay()
	{
		// no "(REMOTE:n)" system: the web service refuses a session with no guest slot
		scene( "Mbot" );
		m.hostsession();
		Assert.True( until( () => state == 0 ) );
		Assert.Contains( "Echec de l'initialisation", box );
		rl.maxsessions = 0;
		mbot.displayname = "Mbot (REMOTE:1)";
		m.hostsession();
		Assert.True( until( () => state == 0 ) );
		Assert.Contains( "plus de slot disponible", box );
	}

	[Fact]
	public void joiningisrefusedwhenfullorunknown()
	{
		hostandjoin();
		mirandamainmenu.mode = 1;
		foreach( (string code, string msg) in new[] { ("ZZZZ", "unknown session"), ("", "le nombre maximum d'utilisateurs est déjà atteint") } )
		{
			mirandamainmenu.multiusercode = code;
			if( code == "" )
				m.xyz.CryptString( "=1", ref mirandamainmenu.multiusercode, 0 );
			typeof( mirandamain ).GetMethod( "Start", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( m, null );
			Assert.True( until( () => m.xyz.phase29 == 0 ) );
			Assert.Contains( msg, box );
			Assert.Equal( 0, gueststate );
		}
	}

	[Fact]
	public void asilentguestsslotgoestoanewguest()
	{
		// bob is not heard from: the host's heartbeat frees his slot and the relay tells him
		peer g = hostandjoin();
		Assert.Equal( 0, BitConverter.ToInt32( g.next( this, CLOSESESSION ), 12 ) );
		string[] a = post( "op", "joinremotesession", "sessionid", "1", "name", "eve" ).Split( '*' );
		Assert.Equal( "1", a[2] );
		peer e = new peer();
		e.send( OPENCLIENTSESSION, new[] { int.Parse( a[4] ), 1 } );
		Assert.Equal( 0, BitConverter.ToInt32( e.next( this, OPENCLIENTSESSION ), 12 ) );
	}

	[Fact]
	public void alostrelayendsthesession()
	{
		peer g = hostandjoin();
		rl.stop();
		Assert.True( until( () => state == 0 ) );
		Assert.Contains( "interrompue", box );
		Assert.False( m.webicon.activeSelf );
	}

	[Fact]
	public void relayforwardsonlyasessionsownframes()
	{
		peer h = new peer(), g = new peer(), x = new peer();
		h.send( OPENSESSION, new[] { 1 } );
		Assert.Equal( 1u, BitConverter.ToUInt32( h.next( this, OPENSESSION ), 12 ) );
		g.send( OPENCLIENTSESSION, new[] { 1, 1 } );
		Assert.Equal( 0, BitConverter.ToInt32( g.next( this, OPENCLIENTSESSION ), 12 ) );
		foreach( (int s, int slot, int res) in new[] { (1, 1, 3), (1, 2, 2), (5, 1, 1) } )
		{
			x.send( OPENCLIENTSESSION, new[] { s, slot } );
			Assert.Equal( res, BitConverter.ToInt32( x.next( this, OPENCLIENTSESSION ), 12 ) );
		}
		// a guest's keys for another slot are dropped; a lost guest's keys are released
		byte[] keys = Enumerable.Repeat( (byte)1, 41 ).ToArray();
		g.send( DATA, new[] { 1, 2, 41 }, keys );
		g.send( DATA, new[] { 1, 1, 41 }, keys );
		Assert.Equal( 1, h.next( this, DATA )[24] );
		g.abort();
		Assert.Equal( 0, h.next( this, DATA )[24] );
		x.send( 0x55554444, new[] { 7 } );
		Assert.Equal( 7, BitConverter.ToInt32( x.next( this, 0x55554444 ), 12 ) );
	}
}
