using UnityEngine;

/// <summary>
/// RGB LED part; refresh applies ledcolor to the visual LED.
/// </summary>
public class subledrgb : MonoBehaviour
{
	public Color32 ledcolor;
	public bool externaldriving;

	public void refresh()
	{
		mirandamain.applymatcol( GetComponent<Renderer>().material, ledcolor );
	}
}
