using UnityEngine;

/// <summary>
/// Client of the back-end web service. Request N sets phaseN to 1; the answer lands in answerN
/// (phase 3, text) or dataN (phase 4, binary); callers reset phaseN to 0.
/// </summary>
public class xyz : MonoBehaviour
{
	// Address of the back-end script of the next requests.
	public string endpoint;

	public int phase18;
	public int phase19;
	public int phase21;
	public int phase27;
	public int phase28;
	public int phase29;
	public int phase30;
	public int phase31;
	public int phase32;

	public string answer18;
	public string answer21;
	public string answer27;
	public string answer28;
	public string answer29;
	public string answer30;
	public string answer31;

	public byte[] data19;
	public byte[] data32;

	public void sessiondisconnect()
	{
		// TODO(issue 6)
	}

	public void checksubuser( string mainuserid, string username, string password )
	{
		// TODO(issue 6)
	}

	public void getgrpprops( string mainuserid, string groupname )
	{
		// TODO(issue 6)
	}

	public void getdeviceslistwithsharingread( string user, bool sharing )
	{
		// TODO(issue 6)
	}

	public void loaddevice( string name, int id )
	{
		// TODO(issue 6)
	}

	public void savedevicebin( string name, byte[] data )
	{
		// TODO(issue 6)
	}

	public void updatemasterremotesession( string sessionid, string status, string wssessionid )
	{
		// TODO(issue 6)
	}

	public void updateclientremotesession( string sessionid, string slot, string status, object extra )
	{
		// TODO(issue 6)
	}

	public void mirandamastergetclientprog( string sessionid, string slot )
	{
		// TODO(issue 6)
	}

	public void CryptString( string input, ref string output, int mode )
	{
		// TODO(issue 6)
	}
}
