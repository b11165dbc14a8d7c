/*
 * Bridges a local WebSocket server to the simulated systems in the scene. connect opens the socket
 * and installs handlers: binary frames that start with 0xff are routed by display name to one
 * msystem and its reply goes back in the same framing, while other frames are read as UTF-8 text
 * and a version query is answered. Update retries the connection every five seconds while neither
 * connected nor connecting, and every four seconds publishes the display names of the supported
 * devices. externalexchangeMbot decodes a small command set (sensor reads, wheel speeds, tone, LED
 * colors) for one special-cased internal name.
 */
using UnityEngine;
using System;

public class gateway: MonoBehaviour
{
	NativeWebSocket.WebSocket websocket;
	public bool connected;
	public bool connecting;

	int devicelistpublishtime;
	int lastconnecttime;

	/// <summary>
	/// Returns a new array of length bytes copied from offset; Array.Copy throws if that range runs
	/// past the end.
	/// </summary>
	byte[] subArray( byte[] array, int offset, int length )
	{
	    byte[] b = new byte[length];
	    Array.Copy( array, offset, b, 0, length );
	    return b;
	}

	/// <summary>
	/// Closes the socket only after the open handler has set connected.
	/// </summary>
	public void OnDestroy()
	{
		if( connected && websocket != null )
		{
			websocket.Close();
		    connected = false;
	    }
	}

	public void connect()
	{
	    // Stamps the attempt time that the five-second retry check in Update measures from.
	    lastconnecttime = Environment.TickCount;

	    // Each call builds a new socket with new handlers and replaces the one held in this field.
	    websocket = new NativeWebSocket.WebSocket("ws://127.0.0.1:18080");

	    websocket.OnMessage += (byte[] data) =>
	    {
	    	// Frame layout: 0xff, a name length l in UTF-16 characters, 2*l name bytes, then the
	    	// payload for that system.
	    	if( data.Length > 2 && data[0] == 0xff )
	    	{
	    		int l = data[1];
	    		// Requires at least one payload byte: for l = 3 the name spans bytes 2..7, so data
	    		// must be 9 bytes or longer.
	    		if( data.Length > l*2+2 )
	    		{
	    			string name = System.Text.Encoding.Unicode.GetString( subArray( data, 2, l*2 ) );
	    
					// Only the first system whose displayname matches is handled; the loop breaks
					// after it.
					msystem[] ss = GameObject.FindObjectsOfType<msystem>();
					for( int i = 0; i < ss.Length; i++ )
					{
						if( ss[i].displayname == name )
						{
							byte[] outp;
							if( ss[i].internalname == "Mbot" )
							{
								outp = externalexchangeMbot( ss[i], subArray(data,2+l*2,data.Length-(l*2+2)) );
							}
							else
							{
								outp = ss[i]._externalexchange( subArray(data,2+l*2,data.Length-(l*2+2)) );
							}

							// A null reply means nothing is sent back.
							if( outp == null )
							{
								break;
							}

							// The reply reuses the request framing with the same name prefix;
							// name.Length counts UTF-16 units, and each takes 2 bytes in Unicode
							// encoding.
							byte[] o = new byte[2+name.Length*2+outp.Length];
							o[0] = 0xff;
							o[1] = (byte)name.Length;
							Array.Copy(System.Text.Encoding.Unicode.GetBytes(name),0,o,2,name.Length*2);
							Array.Copy(outp,0,o,2+name.Length*2,outp.Length);
							websocket.Send(o);

							break;
						}
					}
				}

	    	    return;
		    }

	    	// Any frame not taken by the binary path, including a 0xff frame of two bytes or
	    	// fewer, is decoded as UTF-8 text.
	    	string text = System.Text.Encoding.UTF8.GetString(data);

	    	// Only this exact query is answered; any other text is ignored.
	    	if( text == "whatismirandaversion?" )
	    	{
	    		websocket.Send( System.Text.Encoding.UTF8.GetBytes("mirandaversionis1.037") );
	    	}
	    	
	    	return;
	    };

	    websocket.OnOpen += () =>
	    {
	        connecting = false;
	        connected = true;

	        return;
	    };

	    // An error clears only connecting; connected keeps its value until OnClose.
	    websocket.OnError += (string e) =>
	    {
	    	connecting = false;
	        return;
	    };

	    websocket.OnClose += (NativeWebSocket.WebSocketCloseCode e) =>
	    {
	    	connecting = false;
	        connected = false;
	        return;
	    };

	    websocket.Connect();
	}

	void Start()
	{
		devicelistpublishtime = Environment.TickCount;
		// A connect that throws at start is ignored, and Update keeps retrying.
		try
		{
			connect();
		}
		catch( Exception )
		{
		}
 	}

    void Update()
    {
    	try
    	{
	    	// Retries at most once every 5000 ms, measured from lastconnecttime.
	    	if( !connected && !connecting && Environment.TickCount - lastconnecttime > 5000 )
	    	{
	    		try
	    		{
	    			connect();
	    		}
				catch( Exception )
				{
				}
	    	}

	    	// Every 4000 ms sends the prefix followed by display names joined with semicolons: two
	    	// devices give a;b, and none gives an empty list.
	    	if( connected && websocket != null && Environment.TickCount - devicelistpublishtime > 4000 ) // update list
	    	{
				string devicelist = "";
				msystem[] ss = GameObject.FindObjectsOfType<msystem>();
				for( int i = 0; i < ss.Length; i++ )
				{
					switch( ss[i].internalname )
					{
					case "Mbot":
					case "mbot.mbot":
						if( devicelist.Length > 0 )
						{
							devicelist += ";";
						}
						devicelist += ss[i].displayname;
						break;

					default:
						// Other systems are skipped without adding a separator.
						continue;
					}
				}

				websocket.Send(System.Text.Encoding.UTF8.GetBytes("devicelistis:"+devicelist));

				devicelistpublishtime = Environment.TickCount;
	    	}
		}
		catch( Exception ex )
		{
			Debug.Log( ex.ToString() );
		}
	}

	/// <summary>
	/// Parses datain as 0xff, 0x55, two unused bytes, action, device, then arguments; returns null,
	/// so no reply goes out, when a header byte is wrong or the buffer ends inside the header.
	/// </summary>
	byte[] externalexchangeMbot( msystem M, byte[] datain )
	{
		byte[] r = null;

		int pos = 0;

		// Each step demands a byte after the current one, so a valid header needs at least 7 bytes
		// and pos ends at 6, the first argument byte.
		if( pos+1 >= datain.Length || datain[pos] != 0xff )
		{
			return r;
		}
		pos++;

		if( pos+1 >= datain.Length || datain[pos] != 0x55 )
		{
			return r;
		}
		pos++;

		int dummy1 = datain[pos];
		if( pos+1 >= datain.Length )
		{
			return r;
		}
		pos++;

		int dummy2 = datain[pos];
		if( pos+1 >= datain.Length )
		{
			return r;
		}
		pos++;

		int action = datain[pos];
		if( pos+1 >= datain.Length )
		{
			return r;
		}
		pos++;

		int device = datain[pos];
		if( pos+1 >= datain.Length )
		{
			return r;
		}
		pos++;

		if( action == 0x1 && device == 0x1 ) // ask ultrasonic distance
		{
			subsensordistance[] sss = M.gameObject.GetComponentsInChildren<subsensordistance>();
			// Sensor replies are 10 bytes: 0xff 0x55 0x00 0x02, a 4-byte float at 4..7, then 0x0d
			// 0x0a; the float stays zero unless there is exactly one sensor.
			r = new byte[10];
			r[0] = 0xff;
			r[1] = 0x55;
			r[2] = 0x0;
			r[3] = 0x2;
			float distance;
			if( sss.Length == 1 )
			{
				distance = 0;
				// No reading counts as 1, which scales to 400; a reading of 0.25 gives 100.
				if( !sss[0].getshortest( out distance ) )
				{
					distance = 1f;
				}

				distance = distance * 400f; // cm
				Array.Copy(BitConverter.GetBytes(distance),0,r,4,4); // result in cm
			}
			r[8] = 0xd;
			r[9] = 0xa;
			return r;
		}

		if( action == 0x1 && device == 0x3 ) // ask light sensor
		{
			subsensorlightintensity[] sss = M.gameObject.GetComponentsInChildren<subsensorlightintensity>();
			r = new byte[10];
			r[0] = 0xff;
			r[1] = 0x55;
			r[2] = 0x0;
			r[3] = 0x2;
			if( sss.Length == 1 )
			{
				Array.Copy(BitConverter.GetBytes(sss[0].intensity),0,r,4,4);
			}
			r[8] = 0xd;
			r[9] = 0xa;
			return r;
		}

		if( action == 0x1 && device == 0x11 ) // ask lineo
		{
			subsensorline[] sss = M.gameObject.GetComponentsInChildren<subsensorline>();
			// Starts at 3, minus 1 for a contact on sss[0] and minus 2 for sss[1]: none gives 3,
			// only sss[0] gives 2, only sss[1] gives 1, both give 0.
			float f = 3f;
			r = new byte[10];
			r[0] = 0xff;
			r[1] = 0x55;
			r[2] = 0x0;
			r[3] = 0x2;
			if( sss.Length == 2 ) // 0: right,, 1: left
			{
				if( sss[0].incontact.Count > 0 )
				{
					f -= 1f; // to the right
				}

				if( sss[1].incontact.Count > 0 )
				{
					f -= 2f; // to the left
				}
			}
			Array.Copy(BitConverter.GetBytes(f),0,r,4,4);
			r[8] = 0xd;
			r[9] = 0xa;
			return r;
		}

		if( action == 0x2 && device == 0x5 ) // set speed for 2 motors
		{
			// Needs four argument bytes at 6..9, so datain must be at least 10 bytes long.
			if( pos+4 > datain.Length )
			{
				return r;
			}

			subbasicwheel[] sss = M.gameObject.GetComponentsInChildren<subbasicwheel>();
			if( sss.Length == 2 ) // 0: gauche, 1: droite
			{
				// Two Int16 values in the machine's byte order: the second drives sss[0], and the
				// first is negated for sss[1].
				Int16 i1 = System.BitConverter.ToInt16(datain,pos);
				Int16 i2 = System.BitConverter.ToInt16(datain,pos+2);
				sss[0].gm = i2;
				sss[0].externaldriving = true;
				sss[1].gm = -i1;
				sss[1].externaldriving = true;
			}

			// Acknowledged with the same 4 bytes even when the wheel count is not two and nothing
			// changed.
			r = new byte[4];
			r[0] = 0xff;
			r[1] = 0x55;
			r[2] = 0xd;
			r[3] = 0xa;
			return r;
		}

		if( action == 0x2 && device == 0x22 ) // play tone
		{
			if( pos+4 > datain.Length )
			{
				return r;
			}

			sounds[] sss = M.gameObject.GetComponentsInChildren<sounds>();
			if( sss.Length == 1 )
			{
				// Frequency then duration, as UInt16 values in the machine's byte order.
				UInt16 i1 = System.BitConverter.ToUInt16(datain,pos);
				UInt16 i2 = System.BitConverter.ToUInt16(datain,pos+2);
				sss[0].frequency = i1;
				sss[0].duration = i2;
				sss[0].startplay();
			}

			r = new byte[4];
			r[0] = 0xff;
			r[1] = 0x55;
			r[2] = 0xd;
			r[3] = 0xa;
			return r;
		}

		if( action == 0x2 && device == 0x8 ) // set led colors
		{
			subledrgb[] sss = M.gameObject.GetComponentsInChildren<subledrgb>();
			// Only exact 12-byte commands apply: byte 8 picks the LEDs (0 both, 1 sss[0], 2
			// sss[1]) and bytes 9..11 give red, green, blue.
			if( sss.Length == 2 && datain.Length == 12 )
			{
				if( datain[8] == 0 || datain[8] == 2 ) // left led color
				{
					Color32 c1 = new Color32(datain[9],datain[10],datain[11],255);
					// Refreshes only when the color differs, so a repeated command changes
					// nothing.
					if( c1.r != sss[1].ledcolor.r || c1.g != sss[1].ledcolor.g || c1.b != sss[1].ledcolor.b )
					{
						sss[1].ledcolor = c1;
						sss[1].externaldriving = true;
						sss[1].refresh();
					}
				}
				
				if( datain[8] == 0 || datain[8] == 1 ) // right led color
				{
					Color32 c2 = new Color32(datain[9],datain[10],datain[11],255);
					if( c2.r != sss[0].ledcolor.r || c2.g != sss[0].ledcolor.g || c2.b != sss[0].ledcolor.b )
					{
						sss[0].ledcolor = c2;
						sss[0].externaldriving = true;
						sss[0].refresh();
					}
				}
			}

			r = new byte[4];
			r[0] = 0xff;
			r[1] = 0x55;
			r[2] = 0xd;
			r[3] = 0xa;
			return r;
		}

		// Unknown action and device pairs return null and get no reply.
		return r;
	}
}
