using UnityEngine;

/// <summary>
/// Marks a part below an msystem root; contactmanager walks up through these to the owner.
/// </summary>
public class msubsystem : MonoBehaviour
{
	// The program of the system that owns part o (null when none), reached through the msubsystem parents.
	public static interpretor program( GameObject o )
	{
		while( !o.GetComponent<msystem>() && o.GetComponent<msubsystem>() && o.transform.parent )
		{
			o = o.transform.parent.gameObject;
		}
		return o.GetComponent<msystem>() ? o.GetComponent<interpretor>() : null;
	}

	// An action block ends in its tick, as the interpretor's own blocks do: idle again, the next one activated.
	public static void done( ref iscratch._iS piS, ref int tobeactivated, int next, int count )
	{
		iscratch._iSi iSi = piS._iSis[count];
		iSi.stat = 0;
		piS._iSis[count] = iSi;
		if( next != -1 )
		{
			tobeactivated = next;
		}
	}
}
