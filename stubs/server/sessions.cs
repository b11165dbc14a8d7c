// Stands in for the session side of the vendor's web service: multi-user sessions, their guest slots and the
// programs that guests store for the host (requests 28 to 32).
using System;
using System.Collections.Generic;
using System.Linq;

public static class sessions
{
	class slot
	{
		public bool occupied;
		public string name = "", status = "0";
		public int progcounter;
		public byte[] prog;
		public DateTime seen;
	}

	class session
	{
		public byte[] project;
		public string wss = "", hoststatus = "0";
		public DateTime hostseen;
		public slot[] slots;
	}

	static List<session> all = new List<session>();
	// a host or guest not heard from for this long has left
	public static TimeSpan timeout = TimeSpan.FromSeconds( 5 );

	static session find( string id )
	{
		sweep();
		return int.TryParse( id, out int i ) && i >= 1 && i <= all.Count ? all[i - 1] : null;
	}

	// Frees the slots of the guests not heard from, and of every guest of a session closed for its host's silence;
	// the relay drops them.
	static void sweep()
	{
		foreach( session s in all )
		{
			for( int i = 0; i < s.slots.Length; i++ )
			{
				slot x = s.slots[i];
				if( x.occupied && ( DateTime.Now - x.seen > timeout || !open( s ) ) )
				{
					x.occupied = false;
					x.name = "";
					x.status = "0";
					_ = relay.current?.drop( s.wss, i + 1 );
				}
			}
		}
	}

	static bool open( session s )
	{
		return s != null && s.hoststatus == "1" && s.wss != "" && DateTime.Now - s.hostseen < timeout;
	}

	static string records( session s, bool host )
	{
		return "*OKI*" + string.Concat( s.slots.Select( x => x.status + "*" + ( host ? x.progcounter + "*" : "" ) + x.name + "$" ) );
	}

	public static void add( Dictionary<string, Func<server.fields, object>> ops )
	{
		all.Clear();
		ops["createremotesession"] = f =>
		{
			if( !int.TryParse( f["nslots"], out int n ) || n < 1 || n > 8 )
				return "*NO3*";
			session s = new session { project = Convert.FromBase64String( f["project"] ), slots = new slot[n] };
			for( int i = 0; i < n; i++ )
				s.slots[i] = new slot();
			all.Add( s );
			return "*OKI*" + all.Count;
		};
		ops["updatemasterremotesession"] = f =>
		{
			session s = find( f["sessionid"] );
			if( s == null )
				return "*NO1*";
			s.wss = f["wssessionid"];
			s.hoststatus = f["status"];
			s.hostseen = DateTime.Now;
			return records( s, true );
		};
		ops["joinremotesession"] = f =>
		{
			session s = find( f["sessionid"] );
			if( s == null )
				return "*NO1*unknown session";
			if( !open( s ) )
				return "*NO2*session closed";
			slot x = s.slots.FirstOrDefault( x => !x.occupied );
			if( x == null )
				return "*NO4*";
			x.occupied = true;
			x.name = new string( f["name"].Where( c => c != '*' && c != '$' ).ToArray() );
			x.status = "1";
			x.seen = DateTime.Now;
			return "*OKI*" + ( Array.IndexOf( s.slots, x ) + 1 ) + "*" + relay.address + "*" + s.wss + "*" + Convert.ToHexString( s.project );
		};
		ops["updateclientremotesession"] = f =>
		{
			session s = find( f["sessionid"] );
			slot x = open( s ) && int.TryParse( f["slot"], out int i ) && i >= 1 && i <= s.slots.Length ? s.slots[i - 1] : null;
			if( x == null || !x.occupied )
				return "*NO2*";
			x.status = f["status"];
			x.seen = DateTime.Now;
			if( f["prog"] != "" )
			{
				x.prog = Convert.FromBase64String( f["prog"] );
				x.progcounter++;
			}
			return records( s, false );
		};
		ops["mirandamastergetclientprog"] = f =>
		{
			session s = find( f["sessionid"] );
			return s != null && int.TryParse( f["slot"], out int i ) && i >= 1 && i <= s.slots.Length ? s.slots[i - 1].prog : null;
		};
	}
}
