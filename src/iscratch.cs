using System.Collections.Generic;

/// <summary>
/// Scratch program model: the program, its blocks and variables, and the block-name parser.
/// </summary>
public class iscratch
{
	// One program.
	public struct _iS
	{
		public List<_iSi> _iSis;
		public List<_iVi> _iVis;
		public int runing;
		public int pause;
		public int step;
		public double cycletime;
		public int cycles;
		public int optionlangfixed;
	}

	// One block; indexes in _iSis link the blocks (-1 none).
	public struct _iSi
	{
		public uint id;
		public int type;
		public string name;
		public List<string> values;
		public List<int> valuesblock;
		public int before;
		public int after;
		public int after2;
		public int after3;
		public int next;
		public int stat;
		public int extradata;
		public double time;
		public double curtime;
		public List<int> varindex;
		public List<int> isnum;
		public List<double> pcvalues;
		public List<int> pccvalues;
		public string lastdebuginfos;
		public int x;
		public int y;
	}

	// One variable.
	public struct _iVi
	{
		public string name;
		public double value;
		public int isnum;
		public string svalue;
	}

	// One part of a block label; options holds the ';'-separated words of a drop-down.
	public struct _iSu
	{
		public string options;
	}

	/// <summary>
	/// Splits a block label (or its whole palette line "kind#category#hexid#label#colour1#colour2")
	/// into its units, one per entry of the block's values: each text run and each {...} slot; a
	/// slot {V[a;b;c]:a} gets the options "a;b;c". The closing {2:...} (second line) is no unit.
	/// </summary>
	public static void iS_parseblockname( string name, ref List<_iSu> iSus )
	{
		string[] f = name.Split( '#' );
		string l = f.Length > 3 ? f[3] : name;
		int i = 0;
		while( i < l.Length )
		{
			int b = l.IndexOf( '{', i );
			if( b != i )
			{
				iSus.Add( new _iSu() { options = "" } );
			}
			int e = b < 0 ? -1 : l.IndexOf( '}', b );
			if( e < 0 || l.Substring( b + 1 ).StartsWith( "2:" ) )
			{
				break;
			}
			string t = l.Substring( b + 1, e - b - 1 );
			int o = t.IndexOf( '[' ), c = t.IndexOf( ']' );
			iSus.Add( new _iSu() { options = o >= 0 && c > o ? t.Substring( o + 1, c - o - 1 ) : "" } );
			i = e + 1;
		}
	}
}
