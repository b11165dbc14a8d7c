/*
 * Keeps a renderer's body color in step with a UI Image swatch, lets the user edit it through a
 * color picker, and plugs save, load, clone and network-sync handlers into the msystem on the same
 * object. Start wires those handlers into msystem's extern events, so they run only when that
 * component exists. Every color change goes through dosetbodycolor, which applies the material
 * color and sets uidirty; Update then copies the material color to the swatch. Network packets
 * carry a length header, the position and the rotation, and the receiver drops any packet whose
 * sizes do not match.
 */
using UnityEngine;
using UnityEngine.UI;

public class cube :  MonoBehaviour
{
	public Image bodycolor;
	/// <summary>
	/// Set on every color change; Update clears it after refreshing the swatch, so the Image is
	/// written at most once per frame.
	/// </summary>
	bool uidirty;
	bool run;
	bool manual;
	/// <summary>
	/// Color taken when the picker opens, restored by OnColorCancel.
	/// </summary>
	Color32 saveColor;

	msystem M;

	/// <summary>
	/// Confirm callback: marks the scene changed and re-enables the interaction that setbodycolor
	/// disabled.
	/// </summary>
	public void OnColorChanged( Color32 col )
	{
		dosetbodycolor( col );
		mirandamain.scenechanged = true;
		mirandamain.pleaseenableinteract = true;
	}

	/// <summary>
	/// Live-preview callback: recolors without marking the scene changed.
	/// </summary>
	public void OnColorChange( Color32 col )
	{
		dosetbodycolor( col );
	}

	public void OnColorCancel()
	{
		dosetbodycolor( saveColor );
		mirandamain.pleaseenableinteract = true;
	}

	public void setbodycolor()
	{
		// Saved before interaction is disabled, so a cancel can put the original color back.
		saveColor = getbodycolor();
		mirandamain.pleasedisableinteract = true;
		SixThreeZero.UI.UI_ColorPicker.Display( saveColor, true, false, OnColorChanged, OnColorChange, OnColorCancel );
	}

	Color32 getbodycolor()
	{
		return (Color32)GetComponent<Renderer>().material.GetColor("_Color");
	}

	public bool save( ref byte[] buff )
	{
		// Writes the integer 4 before the color; load pops only the color.
		mirandamain.push( ref buff, 4 );
		Color32 col = getbodycolor();
		mirandamain.push( ref buff, col );
		return true;
	}

	void dosetbodycolor( Color32 col )
	{
		uidirty = true;
		mirandamain.applymatcol( GetComponent<Renderer>().material, col );
	}
	
	/// <summary>
	/// Returns false and leaves the color as it is when no complete color can be popped at pos; pos
	/// is passed by reference so the caller continues after the color.
	/// </summary>
	public bool load( ref byte[] buff, ref int pos )
	{
		Color32 col = new Color32();
		if( mirandamain.pop( ref buff, ref pos, ref col ) == false )
		{
			return false;
		}

		dosetbodycolor( col );

		return true;
	}

	/// <summary>
	/// Copies the body color from another system, which must carry a cube component.
	/// </summary>
	public void clone( msystem m )
	{
		dosetbodycolor( m.gameObject.GetComponent<cube>().getbodycolor() );
		uidirty = true;
	}

	void Start()
	{
		uidirty = true;

		M = gameObject.GetComponent<msystem>();
		// Handlers are registered only when an msystem sits on this same object.
		if( M )
		{
			M.externload += load;
			M.externsave += save;
			M.externclone += clone;
			M.externgetnetworkpacketlen += getnetworkpacketlen;
			M.externgetnetworkpacket += getnetworkpacket;
			M.externreceivenetworkpacket += receivenetworkpacket;
		}
	}

    void Update()
    {    	
    	if( uidirty )
    	{
    		bodycolor.color = getbodycolor();
    		uidirty = false;
    	}
    }

	public int getnetworkpacketlen( bool forsending )
	{
		// 4-byte length, a 12-byte Vector3 and a 16-byte Quaternion: 4 + 12 + 16 = 32.
		return 32;
	}

	public byte[] getnetworkpacket()
	{
		// The length is the constant 32, so the empty-array branch below is not taken.
		int totlen = getnetworkpacketlen( true );
		byte[] r = new byte[0];
		if( totlen == 0 )
		{
			return r;
		}

		// The push order here must match the pop order in receivenetworkpacket: length, position,
		// rotation.
		mirandamain.push( ref r, totlen );
	    mirandamain.push( ref r, transform.position );
	    mirandamain.push( ref r, transform.rotation );

		return r;
	}

	public void receivenetworkpacket( byte[] b )
	{
		int pos = 0;
		int totlen = 0;
		if( b.Length >= sizeof(int) )
		{
			mirandamain.pop( ref b, ref pos, ref totlen );
		}

		// Packets whose length header or real size differs from 32 are dropped without any change,
		// including ones too short to hold the header.
		if( totlen != getnetworkpacketlen(false) )
		{
			return;
		}


		// Also rejects a correct header on a buffer of the wrong real size, such as a 40-byte
		// array that claims 32.
		if( b.Length != totlen )
		{
			return;
		}

		Vector3 position = new Vector3(0,0,0);
	    mirandamain.pop( ref b, ref pos, ref position );
		transform.position = new Vector3(position.x,position.y,position.z);

		Quaternion rot = new Quaternion();
	    mirandamain.pop( ref b, ref pos, ref rot );
		transform.rotation = new Quaternion(rot.x,rot.y,rot.z,rot.w);
	}
}
