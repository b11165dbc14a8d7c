using System;
using UnityEngine;

/// <summary>
/// Motorised wheel part; gm is the motor power set from outside when externaldriving.
/// </summary>
public class subbasicwheel : MonoBehaviour
{
	public int gm;
	public bool externaldriving;
	interpretor it;

	void Start()
	{
		it = msubsystem.program( gameObject );
		if( it )
		{
			it.externcycleevent += cycle;
		}
	}

	// The motors block: slot 1 the right motor, slot 3 the left, in % of the gateway's 255; wheel 0 is the left one.
	void cycle( uint id, ref iscratch._iS piS, ref int tobeactivated, int next, int count )
	{
		if( id == 224 * 1024 * 1024 + 8 )
		{
			int i = Array.IndexOf( it.GetComponentsInChildren<subbasicwheel>(), this );
			gm = (int)( it.computevalue( ref piS, (uint)count, i == 0 ? 3u : 1u ) * 255 / 100 );
			msubsystem.done( ref piS, ref tobeactivated, next, count );
		}
	}
}
