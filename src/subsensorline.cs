/// <summary>
/// Line sensor part: the line is seen while incontact is not empty.
/// </summary>
public class subsensorline : contactmanager
{
}
