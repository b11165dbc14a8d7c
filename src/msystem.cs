using System;
using UnityEngine;
using UnityEngine.UI;

public delegate void msystem_warmuphandler();
public delegate bool msystem_loadhandler( ref byte[] buff, ref int pos );
public delegate bool msystem_savehandler( ref byte[] buff );
public delegate void msystem_clonehandler( msystem m );
public delegate int msystem_packetlenhandler( bool forsending );
public delegate byte[] msystem_packethandler();
public delegate void msystem_receivehandler( byte[] data );

/// <summary>
/// Root component of one simulated system: names, player rights, hooks for its parts, network
/// packets and the mini console.
/// </summary>
public class msystem : MonoBehaviour
{
	public string displayname = "";
	public string internalname = "";
	public bool playercanattachcamera = true;
	public bool playercanselect = true;
	public bool playercanusepython = true;
	public bool playercanusescratch = true;
	// -1: the local keyboard drives the key hats; else the multi-user guest row.
	public int remotenum = -1;
	// The mini console's text, shown while open.
	public Text miniconsole;

	public event msystem_warmuphandler externwarmupeevent;
	public event msystem_loadhandler externload;
	public event msystem_savehandler externsave;
	public event msystem_clonehandler externclone;
	public event msystem_packetlenhandler externgetnetworkpacketlen;
	public event msystem_packethandler externgetnetworkpacket;
	public event msystem_receivehandler externreceivenetworkpacket;

	public void reset()
	{
		closeminisconsole();
	}

	// A program start warms the parts up.
	public void progmondechange( bool running )
	{
		if( running )
		{
			externwarmupeevent?.Invoke();
		}
	}

	public void openminiconsole()
	{
		if( miniconsole )
		{
			miniconsole.gameObject.SetActive( true );
		}
	}

	public void closeminisconsole()
	{
		if( miniconsole )
		{
			miniconsole.text = "";
			miniconsole.gameObject.SetActive( false );
		}
	}

	public void printminiconsole( string text )
	{
		if( miniconsole )
		{
			miniconsole.text += ( miniconsole.text.Length > 0 ? "\n" : "" ) + text;
		}
	}

	// No part answers outside tools.
	public byte[] _externalexchange( byte[] datain )
	{
		return null;
	}

	/// <summary>
	/// One record per save handler, as the handler writes it (an int length, then the payload);
	/// a failed handler leaves an empty record.
	/// </summary>
	public byte[] save()
	{
		byte[] buff = new byte[0];
		if( externsave != null )
		{
			foreach( msystem_savehandler h in externsave.GetInvocationList() )
			{
				int l = buff.Length;
				if( !h( ref buff ) )
				{
					Array.Resize( ref buff, l );
					mirandamain.push( ref buff, (int)0 );
				}
			}
		}
		return buff;
	}

	/// <summary>
	/// Record k goes to load handler k; the next record starts after the record's length, however
	/// far the handler read. False when a record is cut short or a handler fails.
	/// </summary>
	public bool load( byte[] buff, ref int pos )
	{
		bool ok = true;
		if( externload != null )
		{
			foreach( msystem_loadhandler h in externload.GetInvocationList() )
			{
				int len = 0;
				if( !mirandamain.pop( ref buff, ref pos, ref len ) || len < 0 || pos + len > buff.Length )
				{
					return false;
				}
				int p = pos;
				pos += len;
				if( len > 0 && !h( ref buff, ref p ) )
				{
					ok = false;
				}
			}
		}
		return ok;
	}

	public void clone( msystem source )
	{
		externclone?.Invoke( source );
	}

	public int _getnetworkpacketlen( bool forsending )
	{
		int n = 0;
		if( externgetnetworkpacketlen != null )
		{
			foreach( msystem_packetlenhandler h in externgetnetworkpacketlen.GetInvocationList() )
			{
				n += h( forsending );
			}
		}
		return n;
	}

	public byte[] _getnetworkpacket()
	{
		byte[] r = new byte[0];
		if( externgetnetworkpacket != null )
		{
			foreach( msystem_packethandler h in externgetnetworkpacket.GetInvocationList() )
			{
				byte[] b = h();
				int l = r.Length;
				Array.Resize( ref r, l + b.Length );
				Array.Copy( b, 0, r, l, b.Length );
			}
		}
		return r;
	}

	/// <summary>
	/// Splits the packet by each record's leading length (which counts itself) and hands record k
	/// to handler k; stops at a record that does not fit.
	/// </summary>
	public void _receivenetworkpacket( byte[] data )
	{
		int pos = 0;
		if( externreceivenetworkpacket != null )
		{
			foreach( msystem_receivehandler h in externreceivenetworkpacket.GetInvocationList() )
			{
				int len = 0;
				int p = pos;
				if( !mirandamain.pop( ref data, ref p, ref len ) || len < 4 || pos + len > data.Length )
				{
					return;
				}
				byte[] b = new byte[len];
				Array.Copy( data, pos, b, 0, len );
				pos += len;
				h( b );
			}
		}
	}

	// The engine's click on the system: it becomes the selection when the player may select it
	// and the scene takes clicks.
	void OnMouseDown()
	{
		if( playercanselect && !mirandamain.interactoff )
		{
			mirandamain.selectedObjects.Clear();
			mirandamain.selectedObjects.Add( gameObject );
		}
	}
}
