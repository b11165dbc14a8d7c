/// <summary>
/// Distance sensor part: tracks what touches its volume, as contactmanager does.
/// </summary>
public class subsensordistance : contactmanager
{
	/// <summary>
	/// False when nothing is detected; else the shortest distance as a fraction of the range.
	/// </summary>
	public bool getshortest( out float distance )
	{
		// TODO(issue 4)
		distance = 0;
		return false;
	}
}
