using UnityEngine;

/// <summary>
/// Light sensor part; intensity is its reading.
/// </summary>
public class subsensorlightintensity : MonoBehaviour
{
	public float intensity;
}
