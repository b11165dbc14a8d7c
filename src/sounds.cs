using UnityEngine;

/// <summary>
/// Buzzer part: plays a tone of the given frequency and duration.
/// </summary>
public class sounds : MonoBehaviour
{
	public int frequency;
	public int duration;

	// No audio here: the tone is written to the console.
	public void startplay()
	{
		Debug.Log( "tone " + frequency + " Hz " + duration + " ms" );
	}
}
