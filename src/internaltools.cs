/*
 * Walks a range of device ids, loading each one through xyz and sending the loaded bytes back out.
 * doit starts at id 558; Update polls xyz's phase fields and resets each to 0 once handled. A
 * finished load (phase19 at 4) with data triggers a save under the current id, and without data it
 * skips to the next id while gid is below 1000. A finished save (phase18 at 3) moves on to the
 * next id when the answer matches the expected string, and otherwise loads the same id again.
 */
using UnityEngine;

public class internaltools : MonoBehaviour
{
	public GameObject bdoit;
	public xyz xyz;

	private int gid;
	void Start()
	{
		
	}
	void Update()
	{
		if( xyz.phase18 == 3 )
		{
			// Puts back the load endpoint before the next load, since a save switches it.
			xyz.endpoint = "http://www.vendor.example/xyz/xyz2.php";
			xyz.phase18 = 0;
			
			if( this.xyz.answer18 == "*OKI1*" )
			{
				Debug.Log("sent ok #"+gid);
				this.xyz.loaddevice("", ++gid );
				Debug.Log("loading #"+gid);
			}
			else
			{
				this.xyz.loaddevice("", gid );
				Debug.Log("retrying loading #"+gid);
			}
		}

		if( xyz.phase19 == 4 )
		{
			xyz.phase19 = 0;
			if( this.xyz.data19 == null )
			{
				Debug.LogError("error loading #"+gid);

				// Stops advancing once gid reaches 1000.
				if( gid < 1000 ) // on suppost que ces id sont sur internet
				{
					this.xyz.loaddevice("", ++gid );
					Debug.Log("loading #"+gid);
				}
			}
			else
			{
				Debug.Log("received, resendding for #"+gid);
				
				// Switched just before the save so that the save goes to the other endpoint.
				xyz.endpoint = "http://www.vendor.example/xyz/xyz22.php";
				
				this.xyz.savedevicebin( gid.ToString(), this.xyz.data19 );
			}
		}
	}

	public void doit()
	{
		gid = 558;
		xyz.endpoint = "http://www.vendor.example/xyz/xyz2.php";
		xyz.loaddevice("", gid );
	}
}
