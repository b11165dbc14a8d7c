using System;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using PythonSharp;
using PythonSharp.Commands;
using PythonSharp.Functions;

/// <summary>
/// Python runner of a system: holds the program text, prepares and steps it, prints to its console.
/// </summary>
public class ipython : MonoBehaviour
{
	public string prog = "";
	public Machine machine;
	// The Python editor's text.
	public InputField pythonprog;
	ICommand command;

	/// <summary>
	/// Prepares prog to run; 0 when ready. label names the caller in messages.
	/// </summary>
	public int pythonprepare2( string label )
	{
		// the machine (its scope) lives until warmup clears it, so script globals last a run
		if( machine == null )
		{
			machine = new Machine();
			addpfunctions( ref machine );
		}
		string js = prog;
		replacekeywords( gameObject, ref js );
		try
		{
			command = new PythonSharp.Compiler.Parser( js ).CompileCommandList();
		}
		catch( Exception e )
		{
			command = null;
			cout( label + ": " + e.Message );
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Runs one step of the prepared program; 0 when it is finished.
	/// </summary>
	public int pythonstep()
	{
		// the whole script is one step
		ICommand c = command;
		command = null;
		try
		{
			c?.Execute( machine );
		}
		catch( Exception e )
		{
			cout( e.Message );
		}
		return 0;
	}

	public void cout( string text )
	{
		Debug.Log( "python: " + text );
	}

	// Registers the device's Python functions in machine: the values shared with the blocks.
	public void addpfunctions( ref Machine machine )
	{
		machine.environment.SetVariable( "gvarp", AdbFunction.gvarp );
	}

	public static void replacecomments( ref string js )
	{
		// a '#' outside quotes starts a comment that runs to the end of the line
		js = Regex.Replace( js, "(\"[^\"\\n]*\"|'[^'\\n]*')|#[^\\n]*", m => m.Groups[1].Value );
	}

	// Rewrites the device keywords of the source for system o: true and false as Python writes them.
	public static void replacekeywords( GameObject o, ref string js )
	{
		js = Regex.Replace( js, "\\b(true|false)\\b", m => m.Value == "true" ? "True" : "False" );
	}
}
