/// <summary>
/// Session and licence information read by the main menu. Nothing signs in, so the defaults stay:
/// player-only status "5", no name, no connection code.
/// </summary>
public class login
{
	public static string mirandauserstatus = "5";
	public static string mirandamainuserstatus = "";
	public static string mirandauserid = "";
	public static string mirandausername = "";
	public static string mirandafullname = "";
	public static string lastconnectioncode = "";
	public static string connectionusername = "";
	public static string connectionpassword = "";
	// Mode asked from outside ("1", "2", "3"); null for none.
	public static string pleaseselectmode;
}
