using UnityEngine;

/// <summary>
/// The Scratch block editor: its output console, its input lock and the option fix-up of a program.
/// </summary>
public class iseditor : MonoBehaviour
{
	// Set while a file dialog is open.
	public static bool disable;

	public static void cout( string text )
	{
		// TODO(issue 8)
	}

	/// <summary>
	/// Makes the option words of the program's blocks language-independent for system o.
	/// </summary>
	public static void iS_fixoptions( ref iscratch._iS piS, GameObject o )
	{
		// TODO(issue 8)
	}
}
