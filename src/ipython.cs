using UnityEngine;
using UnityEngine.UI;
using PythonSharp;

/// <summary>
/// Python runner of a system: holds the program text, prepares and steps it, prints to its console.
/// </summary>
public class ipython : MonoBehaviour
{
	public string prog;
	public Machine machine;
	// The Python editor's text.
	public InputField pythonprog;

	/// <summary>
	/// Prepares prog to run; 0 when ready. label names the caller in messages.
	/// </summary>
	public int pythonprepare2( string label )
	{
		// TODO(issue 9)
		return 0;
	}

	/// <summary>
	/// Runs one step of the prepared program; 0 when it is finished.
	/// </summary>
	public int pythonstep()
	{
		// TODO(issue 9)
		return 0;
	}

	public void cout( string text )
	{
		// TODO(issue 9)
	}

	// Registers the device's Python functions in machine.
	public void addpfunctions( ref Machine machine )
	{
		// TODO(issue 9)
	}

	public static void replacecomments( ref string js )
	{
		// TODO(issue 9)
	}

	// Rewrites the device keywords of the source for system o.
	public static void replacekeywords( GameObject o, ref string js )
	{
		// TODO(issue 9)
	}
}
