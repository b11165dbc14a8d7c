using System;
using UnityEngine;

/// <summary>
/// RGB LED part; refresh applies ledcolor to the visual LED.
/// </summary>
public class subledrgb : MonoBehaviour
{
	public Color32 ledcolor;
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

	public void refresh()
	{
		mirandamain.applymatcol( GetComponent<Renderer>().material, ledcolor );
	}

	// LED k's block (224M+9 the right one, LED 0; +10 the left): R, G, B in slots 1, 3, 5, in % of 255.
	void cycle( uint id, ref iscratch._iS piS, ref int tobeactivated, int next, int count )
	{
		if( id == 224 * 1024 * 1024 + 9 + Array.IndexOf( it.GetComponentsInChildren<subledrgb>(), this ) )
		{
			byte[] c = new byte[3];
			for( int k = 0; k < 3; k++ )
			{
				c[k] = (byte)(int)( it.computevalue( ref piS, (uint)count, (uint)( 1 + 2 * k ) ) * 255 / 100 );
			}
			ledcolor = new Color32( c[0], c[1], c[2], 255 );
			refresh();
			msubsystem.done( ref piS, ref tobeactivated, next, count );
		}
	}
}
