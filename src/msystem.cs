using UnityEngine;

public delegate void msystem_warmuphandler();
public delegate bool msystem_loadhandler( ref byte[] buff, ref int pos );
public delegate bool msystem_savehandler( ref byte[] buff );
public delegate void msystem_clonehandler( msystem m );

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

	public event msystem_warmuphandler externwarmupeevent;
	public event msystem_loadhandler externload;
	public event msystem_savehandler externsave;
	public event msystem_clonehandler externclone;

	// Applies a device file from pos (misystems.Update, after a spawn).
	public bool load( byte[] buff, ref int pos )
	{
		// TODO(issue 4)
		return false;
	}

	public void reset()
	{
		// TODO(issue 4)
	}

	public void progmondechange( bool running )
	{
		// TODO(issue 4)
	}

	public void openminiconsole()
	{
		// TODO(issue 4)
	}

	public void closeminisconsole()
	{
		// TODO(issue 4)
	}

	public void printminiconsole( string text )
	{
		// TODO(issue 4)
	}

	public byte[] _externalexchange( byte[] datain )
	{
		// TODO(issue 4)
		return null;
	}

	public int _getnetworkpacketlen( bool forsending )
	{
		// TODO(issue 4)
		return 0;
	}

	public byte[] _getnetworkpacket()
	{
		// TODO(issue 4)
		return null;
	}

	public void _receivenetworkpacket( byte[] data )
	{
		// TODO(issue 4)
	}
}
