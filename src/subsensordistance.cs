using UnityEngine;

/// <summary>
/// Distance sensor part: tracks what touches its volume, as contactmanager does.
/// </summary>
public class subsensordistance : contactmanager
{
	// Full scale in metres (the gateway reads a fraction of it as 400 cm).
	public float range = 4f;

	new void Start()
	{
		base.Start();
		interpretor it = msubsystem.program( gameObject );
		if( it )
		{
			it.externvalueevent += value;
		}
	}

	// The distance reporter (224M), in cm as the gateway gives it: 400 when nothing is seen.
	void value( uint id, ref iscratch._iS piS, ref double v, uint pos, uint valuepos )
	{
		if( id == 224 * 1024 * 1024 )
		{
			float d;
			v = ( getshortest( out d ) ? d : 1f ) * 400f;
		}
	}

	/// <summary>
	/// False when nothing is detected; else the shortest distance as a fraction of the range.
	/// </summary>
	public bool getshortest( out float distance )
	{
		distance = 0;
		for( int i = 0; i < incontact.Count; i++ )
		{
			float d = Vector3.Distance( incontact[i].transform.position, transform.position ) / range;
			if( i == 0 || d < distance )
			{
				distance = d;
			}
		}
		return incontact.Count > 0;
	}
}
