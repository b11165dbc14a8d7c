/// <summary>
/// Device screens; pleaseinvalidate is bumped to ask them to redraw.
/// </summary>
public class display
{
	public static int pleaseinvalidate;
}
