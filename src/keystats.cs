using UnityEngine;

/// <summary>
/// Live state of the 41 keys of the Scratch key hats (1 held, 0 not), in their option order:
/// space, up, down, right, left, a-z, 0-9.
/// </summary>
public class keystats : MonoBehaviour
{
	public static byte[] keystat = new byte[41];

	static KeyCode[] keys = { KeyCode.Space, KeyCode.UpArrow, KeyCode.DownArrow, KeyCode.RightArrow, KeyCode.LeftArrow,
		KeyCode.A, KeyCode.B, KeyCode.C, KeyCode.D, KeyCode.E, KeyCode.F, KeyCode.G, KeyCode.H, KeyCode.I, KeyCode.J,
		KeyCode.K, KeyCode.L, KeyCode.M, KeyCode.N, KeyCode.O, KeyCode.P, KeyCode.Q, KeyCode.R, KeyCode.S, KeyCode.T,
		KeyCode.U, KeyCode.V, KeyCode.W, KeyCode.X, KeyCode.Y, KeyCode.Z,
		KeyCode.Alpha0, KeyCode.Alpha1, KeyCode.Alpha2, KeyCode.Alpha3, KeyCode.Alpha4,
		KeyCode.Alpha5, KeyCode.Alpha6, KeyCode.Alpha7, KeyCode.Alpha8, KeyCode.Alpha9 };

	void Update()
	{
		for( int i = 0; i < keys.Length; i++ )
		{
			keystat[i] = (byte)( Input.GetKey( keys[i] ) ? 1 : 0 );
		}
	}
}
