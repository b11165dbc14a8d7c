using System;

/// <summary>
/// Line sensor part: the line is seen while incontact is not empty.
/// </summary>
public class subsensorline : contactmanager
{
	interpretor it;

	new void Start()
	{
		base.Start();
		it = msubsystem.program( gameObject );
		if( it )
		{
			it.externbvalueevent += bvalue;
		}
	}

	// Sensor k's reporter (224M+1 the right one, sensor 0; +2 the left): bit k+1 of the gateway's line reading, set
	// while this sensor sees no line.
	void bvalue( uint id, ref iscratch._iS piS, ref bool v, uint pos, uint valuepos )
	{
		if( id == 224 * 1024 * 1024 + 1 + Array.IndexOf( it.GetComponentsInChildren<subsensorline>(), this ) )
		{
			v = incontact.Count == 0;
		}
	}
}
