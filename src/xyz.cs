using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

/// <summary>
/// Client of the back-end web service. Request N sets phaseN to 1; the answer lands in answerN
/// (phase 3, text) or dataN (phase 4, binary); callers reset phaseN to 0.
/// </summary>
public class xyz : MonoBehaviour
{
	// Address of the back-end script of the next requests.
	public string endpoint = "http://www.vendor.example/xyz/xyz.php";

	public int phase18;
	public int phase19;
	public int phase20;
	public int phase21;
	public int phase27;
	public int phase28;
	public int phase29;
	public int phase30;
	public int phase31;
	public int phase32;

	public string answer18;
	public string answer20;
	public string answer21;
	public string answer27;
	public string answer28;
	public string answer29;
	public string answer30;
	public string answer31;

	public byte[] data19;
	public byte[] data32;

	// One login session for the whole program (its cookie); the proxy is HttpClient.DefaultProxy (http_proxy, no_proxy).
	static CookieContainer cookies = new CookieContainer();
	HttpClient http;

	public void sessiondisconnect()
	{
		request( 0, false, "sessiondisconnect" );
	}

	public void checksubuser( string mainuserid, string username, string password )
	{
		request( 21, false, "checksubuser", ("mainuserid", mainuserid), ("name", username), ("password", password) );
	}

	public void getgrpprops( string mainuserid, string groupname )
	{
		request( 27, false, "getgrpprops", ("mainuserid", mainuserid), ("group", groupname) );
	}

	public void getdeviceslistwithsharingread( string user, bool sharing )
	{
		request( 20, false, "getdeviceslistwithsharingread", ("user", user), ("shared", sharing ? "1" : "0") );
	}

	public void loaddevice( string name, int id )
	{
		request( 19, true, "loaddevice", ("name", name), ("id", id.ToString()) );
	}

	public void savedevicebin( string name, byte[] data )
	{
		request( 18, false, "savedevicebin", ("id", name), ("data", Convert.ToBase64String( data )) );
	}

	public void updatemasterremotesession( string sessionid, string status, string wssessionid )
	{
		request( 30, false, "updatemasterremotesession", ("sessionid", sessionid), ("status", status), ("wssessionid", wssessionid) );
	}

	public void updateclientremotesession( string sessionid, string slot, string status, object extra )
	{
		request( 31, false, "updateclientremotesession", ("sessionid", sessionid), ("slot", slot), ("status", status), ("prog", extra is byte[] b ? Convert.ToBase64String( b ) : "") );
	}

	public void mirandamastergetclientprog( string sessionid, string slot )
	{
		request( 32, true, "mirandamastergetclientprog", ("sessionid", sessionid), ("slot", slot) );
	}

	// Posts op and its fields to endpoint in the background; slot n (0: none) goes to phase 1 now, then
	// answerN and 3, or dataN and 4 (null on failure). A text answer is never shorter than 5 characters.
	void request( int n, bool binary, string op, params (string, string)[] fields )
	{
		List<KeyValuePair<string, string>> form = new List<KeyValuePair<string, string>> { new( "op", op ) };
		foreach( (string k, string v) in fields ) form.Add( new( k, v ?? "" ) );
		string url = endpoint;
		http ??= new HttpClient( new HttpClientHandler { CookieContainer = cookies } );
		set( n, "phase", 1 );
		Task.Run( async () =>
		{
			object a;
			try
			{
				HttpResponseMessage r = await http.PostAsync( url, new FormUrlEncodedContent( form ) );
				if( binary ) a = r.IsSuccessStatusCode ? await r.Content.ReadAsByteArrayAsync() : null;
				else a = r.IsSuccessStatusCode ? await r.Content.ReadAsStringAsync() : "*ERR*HTTP " + (int)r.StatusCode;
			}
			catch( Exception e )
			{
				a = binary ? null : "*ERR*" + e.Message;
			}
			if( !binary && ((string)a).Length < 5 ) a = "*ERR*short answer " + a;
			set( n, binary ? "data" : "answer", a );
			Thread.MemoryBarrier();
			set( n, "phase", binary ? 4 : 3 );
		} );
	}

	void set( int n, string field, object v )
	{
		GetType().GetField( field + n )?.SetValue( this, v );
	}

	// Session code: "=<id>" (mode 0) <-> the id in base 32 over the letters and digits below (no I, O, 0, 1), at
	// least 4 characters, then a check character (sum of (position+1) * value, mod 32). Mode 1 gives "=<id>" back,
	// or "" for a code that does not check.
	const string code32 = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";

	public void CryptString( string input, ref string output, int mode )
	{
		output = "";
		string s = "";
		long id = 0;
		if( mode == 0 )
		{
			if( !input.StartsWith( "=" ) || !long.TryParse( input.Substring( 1 ), out id ) || id < 0 ) return;
			for( int k = 0; k < 4 || id > 0; k++, id /= 32 ) s = code32[(int)(id % 32)] + s;
			output = s + code32[check( s )];
			return;
		}
		s = input.Trim().ToUpperInvariant();
		if( s.Length < 2 || s.Length > 9 ) return;
		for( int k = 0; k < s.Length - 1; k++ )
		{
			if( code32.IndexOf( s[k] ) < 0 ) return;
			id = id * 32 + code32.IndexOf( s[k] );
		}
		if( code32.IndexOf( s[^1] ) == check( s[..^1] ) ) output = "=" + id;
	}

	static int check( string s )
	{
		int c = 0;
		for( int k = 0; k < s.Length; k++ ) c += (k + 1) * code32.IndexOf( s[k] );
		return c % 32;
	}
}
