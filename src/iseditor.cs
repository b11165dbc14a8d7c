using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Scratch block editor: its output console, its input lock, the option fix-up of a program, its Python editor
/// switch, its pause and step buttons.
/// </summary>
public class iseditor : MonoBehaviour
{
	// Set while a file dialog is open.
	public static bool disable;

	// The editor console: its last lines, also shown in console when one is wired.
	public static List<string> lines = new List<string>();
	public static Text console;
	// The console of this scene, wired as the inspector does
	public Text editorconsole;

	static string[] langs = { "fr", "en", "cn", "sp", "cl", "cr", "pt" };

	void Start()
	{
		console = editorconsole;
	}

	// The switch between the block and the Python editor
	public void onpythoneditor()
	{
		mirandamain.inpythonedit = !mirandamain.inpythonedit;
	}

	public static void cout( string text )
	{
		lines.Add( text );
		if( lines.Count > 100 )
		{
			lines.RemoveAt( 0 );
		}
		if( console )
		{
			console.text = string.Join( "\n", lines );
		}
	}

	/// <summary>
	/// Puts each block found in a palette (language rows from 10000 up, any column) in the current
	/// language: its name becomes that column's line, and an option slot's text becomes the option
	/// of the same rank (the first one when no column has the text). Run-time lists ($...$) stay.
	/// </summary>
	public static void iS_fixoptions( ref iscratch._iS piS, GameObject o )
	{
		int cur = Array.IndexOf( langs, language.newlang );
		for( int p = 0; cur >= 0 && p < piS._iSis.Count; p++ )
		{
			iscratch._iSi iSi = piS._iSis[p];
			foreach( language.langitem l in language.langitems )
			{
				if( l._i < 10000 )
				{
					continue;
				}
				string[][] cols = { rows( l.fr ), rows( l.en ), rows( l.cn ), rows( l.sp ), rows( l.cl ), rows( l.cr ), rows( l.pt ) };
				int k = -1;
				for( int c = 0; k < 0 && c < cols.Length; c++ )
				{
					k = Array.IndexOf( cols[c], iSi.name );
				}
				if( k < 0 )
				{
					continue;
				}
				string[] now = cols[cur].Length > k && cols[cur][k].Length > 0 ? cols[cur] : cols[1];
				List<string[]> opts = options( now[k] );
				for( int i = 0; i < opts.Count && i < iSi.values.Count; i++ )
				{
					if( opts[i] == null || Array.FindIndex( opts[i], x => x.Equals( iSi.values[i], StringComparison.OrdinalIgnoreCase ) ) >= 0 )
					{
						continue;
					}
					int j = -1;
					for( int c = 0; j < 0 && c < cols.Length; c++ )
					{
						List<string[]> other = cols[c].Length > k ? options( cols[c][k] ) : null;
						j = other != null && other.Count > i && other[i] != null ? Array.FindIndex( other[i], x => x.Equals( iSi.values[i], StringComparison.OrdinalIgnoreCase ) ) : -1;
					}
					iSi.values[i] = opts[i][j >= 0 && j < opts[i].Length ? j : 0];
				}
				iSi.name = now[k];
				piS._iSis[p] = iSi;
				break;
			}
		}
	}

	// The pause button: pauses the selected system's running program, or resumes it.
	public void onpause()
	{
		interpretor it = selected();
		if( it )
		{
			it.myiS.pause = it.isrunning() && it.myiS.pause == 0 ? 1 : 0;
		}
	}

	// The step button: one tick of the selected system's paused program.
	public void onstep()
	{
		interpretor it = selected();
		if( it && it.myiS.pause != 0 )
		{
			it.myiS.step = 1;
		}
	}

	static interpretor selected()
	{
		return mirandamain.selectedObjects.Count == 1 ? mirandamain.selectedObjects[0].GetComponent<interpretor>() : null;
	}

	static string[] rows( string cell )
	{
		return ( cell ?? "" ).Split( "\r\n" );
	}

	// The option words of each unit of a palette line (null for a unit without a fixed list).
	static List<string[]> options( string line )
	{
		List<iscratch._iSu> us = new List<iscratch._iSu>();
		iscratch.iS_parseblockname( line, ref us );
		return us.ConvertAll( u => u.options.Length == 0 || u.options.Contains( "$" ) ? null : u.options.Split( ';', StringSplitOptions.RemoveEmptyEntries ) );
	}
}
