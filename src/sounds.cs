using UnityEngine;

/// <summary>
/// Buzzer part: plays a tone of the given frequency and duration.
/// </summary>
public class sounds : MonoBehaviour
{
	public int frequency;
	public int duration;

	public void startplay()
	{
		// TODO(issue 4)
	}
}
