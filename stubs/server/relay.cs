// Stands in for the multi-user relay: a WebSocket server on 127.0.0.1 that keeps the sessions and their guest
// slots and forwards frames ([u32 len][u32 frame number][u32 type][args], little-endian) between a host and its guests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.WebSockets;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

public class relay
{
	const uint OPENSESSION = 0x11223344, CLOSESESSION = 0x11223366, SENDSTOLOG = 0x11224455, DATA = 0x22224455;
	const uint PING = 0x55554444, OPENCLIENTSESSION = 0x99223344, CLOSECLIENTSESSION = 0x99223345;

	// One socket; slot 0 is a session's host, 1..n its guests.
	class conn
	{
		public WebSocket ws;
		public SemaphoreSlim sending = new SemaphoreSlim( 1 );
		public int n;
		public session s;
		public int slot;
	}

	class session
	{
		public uint id;
		public conn[] members;
	}

	// The relay that the web service names in its join answers: host[:port].
	public static string address = "127.0.0.1";
	// The relay of this process, which the web service tells of the guests it drops.
	public static relay current;
	public int maxsessions = 100;
	Dictionary<uint, session> sessions = new Dictionary<uint, session>();
	uint lastid;
	WebApplication app;

	// Listens on 127.0.0.1:port (RELAY_PORT, else 80, when port is 0).
	public static relay start( int port = 0 )
	{
		if( port == 0 )
			port = int.Parse( Environment.GetEnvironmentVariable( "RELAY_PORT" ) ?? "80" );
		relay r = new relay();
		WebApplicationBuilder b = WebApplication.CreateBuilder();
		b.Logging.ClearProviders();
		b.WebHost.UseUrls( "http://127.0.0.1:" + port );
		r.app = b.Build();
		r.app.UseWebSockets();
		r.app.Run( async ctx =>
		{
			if( ctx.WebSockets.IsWebSocketRequest )
				await r.serve( await ctx.WebSockets.AcceptWebSocketAsync() );
			else
				ctx.Response.StatusCode = 400;
		} );
		r.app.StartAsync().Wait();
		address = port == 80 ? "127.0.0.1" : "127.0.0.1:" + port;
		current = r;
		Console.WriteLine( "relay: ws://" + address );
		return r;
	}

	// drops every socket, as a relay that goes away
	public void stop()
	{
		app.StopAsync().Wait();
	}

	async Task serve( WebSocket ws )
	{
		conn c = new conn { ws = ws };
		byte[] buf = new byte[8192];
		MemoryStream m = new MemoryStream();
		try
		{
			while( true )
			{
				WebSocketReceiveResult r = await ws.ReceiveAsync( new ArraySegment<byte>( buf ), app.Lifetime.ApplicationStopping );
				if( r.MessageType == WebSocketMessageType.Close )
					break;
				m.Write( buf, 0, r.Count );
				if( r.EndOfMessage )
				{
					byte[] f = m.ToArray();
					m.SetLength( 0 );
					await frame( c, f );
				}
			}
		}
		catch( Exception )
		{
		}
		await leave( c, true );
		try
		{
			await ws.CloseOutputAsync( WebSocketCloseStatus.NormalClosure, "", CancellationToken.None );
		}
		catch( Exception )
		{
		}
	}

	async Task frame( conn c, byte[] f )
	{
		if( f.Length < 12 )
			return;
		uint type = BitConverter.ToUInt32( f, 8 );
		int a = f.Length >= 16 ? BitConverter.ToInt32( f, 12 ) : 0;
		session s = c.s;
		if( type == OPENSESSION )
		{
			uint id = uint.MaxValue;
			lock( sessions )
			{
				if( s == null && a >= 1 && a <= 8 && sessions.Count < maxsessions )
				{
					id = ++lastid;
					c.s = new session { id = id, members = new conn[a + 1] };
					c.s.members[0] = c;
					sessions[id] = c.s;
				}
			}
			await reply( c, type, id );
		}
		else if( type == OPENCLIENTSESSION )
		{
			int slot = f.Length >= 20 ? BitConverter.ToInt32( f, 16 ) : 0;
			uint res = 0;
			lock( sessions )
			{
				session x;
				if( s != null || !sessions.TryGetValue( (uint)a, out x ) )
					res = 1;
				else if( slot < 1 || slot >= x.members.Length )
					res = 2;
				else if( x.members[slot] != null )
					res = 3;
				else
				{
					x.members[slot] = c;
					c.s = x;
					c.slot = slot;
				}
			}
			await reply( c, type, res );
		}
		else if( type == DATA )
		{
			// only a guest's own keys, as the host reads them: session, slot, 41 key bytes
			if( s != null && c.slot > 0 && f.Length >= 65 && (uint)a == s.id && BitConverter.ToInt32( f, 16 ) == c.slot && BitConverter.ToInt32( f, 20 ) == 41 )
				await send( s.members[0], f );
		}
		else if( type == SENDSTOLOG )
		{
			if( s != null && c.slot == 0 )
			{
				foreach( conn g in guests( s ) )
					await send( g, f );
			}
		}
		else if( type == PING )
			await send( c, f );
		else if( type == CLOSESESSION )
		{
			if( s != null && c.slot == 0 )
			{
				await reply( c, type, 0 );
				await leave( c, false );
			}
		}
		else if( type == CLOSECLIENTSESSION )
		{
			if( s != null && c.slot > 0 )
				await leave( c, false );
			await reply( c, type, 0 );
		}
	}

	conn[] guests( session s )
	{
		lock( sessions )
		{
			List<conn> l = new List<conn>();
			for( int i = 1; i < s.members.Length; i++ )
			{
				if( s.members[i] != null )
					l.Add( s.members[i] );
			}
			return l.ToArray();
		}
	}

	// A host that leaves ends its session (its guests get CLOSESESSION); a guest frees its slot and its keys are released.
	async Task leave( conn c, bool lost )
	{
		session s = c.s;
		if( s == null )
			return;
		conn[] g = null;
		lock( sessions )
		{
			c.s = null;
			if( c.slot == 0 )
			{
				g = guests( s );
				sessions.Remove( s.id );
				foreach( conn x in g )
					x.s = null;
			}
			else
				s.members[c.slot] = null;
		}
		if( g != null )
		{
			foreach( conn x in g )
				await reply( x, CLOSESESSION, 0 );
		}
		else
		{
			byte[] f = new byte[65];
			hdr( f, 57, 0, DATA );
			Array.Copy( BitConverter.GetBytes( s.id ), 0, f, 12, 4 );
			Array.Copy( BitConverter.GetBytes( c.slot ), 0, f, 16, 4 );
			Array.Copy( BitConverter.GetBytes( 41 ), 0, f, 20, 4 );
			await send( s.members[0], f );
		}
	}

	// The web service freed the slot of session id: its guest is detached and told, as when the host closes the session.
	public async Task drop( string id, int slot )
	{
		conn c = null;
		lock( sessions )
		{
			if( uint.TryParse( id, out uint i ) && sessions.TryGetValue( i, out session s ) && slot < s.members.Length )
				c = s.members[slot];
		}
		if( c != null )
		{
			await leave( c, false );
			await reply( c, CLOSESESSION, 0 );
		}
	}

	static void hdr( byte[] f, uint len, int n, uint type )
	{
		Array.Copy( BitConverter.GetBytes( len ), 0, f, 0, 4 );
		Array.Copy( BitConverter.GetBytes( n ), 0, f, 4, 4 );
		Array.Copy( BitConverter.GetBytes( type ), 0, f, 8, 4 );
	}

	Task reply( conn c, uint type, uint v )
	{
		byte[] f = new byte[16];
		hdr( f, 8, c.n++, type );
		Array.Copy( BitConverter.GetBytes( v ), 0, f, 12, 4 );
		return send( c, f );
	}

	// one message at a time per socket; a socket that is gone drops it
	static async Task send( conn c, byte[] f )
	{
		await c.sending.WaitAsync();
		try
		{
			await c.ws.SendAsync( new ArraySegment<byte>( f ), WebSocketMessageType.Binary, true, CancellationToken.None );
		}
		catch( Exception )
		{
		}
		finally
		{
			c.sending.Release();
		}
	}
}
