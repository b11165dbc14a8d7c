/*
 * Tests the block interpretor on an Mbot system. The constructor resets the static editor lines,
 * language, keys and selection, builds the interpretor through Start and adds one variable v.
 * Programs are assembled by b, seq and slot into myiS._iSis, run with run() and advanced by
 * calling FixedUpdate through reflection, and print output is read from iseditor.lines. Later
 * tests instead hand the program to host.run as an .ics file and read the scene dump.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Block programs: running them, the consoles and keys, their bytes, export and import.
public class interptests
{
	const uint HAT = 0x06000001, KEYDOWN = 0x06000002, KEYUP = 0x06000003, WAIT = 0x07000001, FOREVER = 0x07000002,
		IF = 0x07000003, IFELSE = 0x07000004, UNTIL = 0x07000006, REPEAT = 0x07000007, PLUS = 0x08000002, MINUS = 0x08000003,
		TIMES = 0x08000004, DIV = 0x08000005, LT = 0x08000006, EQ = 0x08000007, GT = 0x08000008, AND = 0x08000009, OR = 0x0800000a,
		NOT = 0x0800000b, RANDOM = 0x0800000c, SET = 0x10000000, VAR = 0x10000001, PRINT = 0x03000001, MOTORS = 0x0E000008, DIST = 0x0E000000, CONSOLE = 0x0FFF0001, SAY = 0x0FFF0003;

	GameObject go;
	interpretor it;
	msystem ms;

	public interptests()
	{
		iseditor.lines.Clear();
		language.newlang = "fr";
		// One byte per key; a test sets an entry to 1 to hold that key down.
		keystats.keystat = new byte[41];
		mirandamain.selectedObjects.Clear();
		go = new GameObject( "Mbot" );
		ms = go.AddComponent<msystem>();
		it = go.AddComponent<interpretor>();
		// Start is not public, so it is called through reflection like FixedUpdate.
		call( it, "Start" );
		it.myiS._iVis.Add( new iscratch._iVi() { name = "v", svalue = "" } );
	}

	/// <summary>
	/// Finds the method whether it is public or not; only methods without arguments can be called
	/// this way.
	/// </summary>
	static void call( object o, string m ) => o.GetType().GetMethod( m, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public ).Invoke( o, null );

	void tick( int n = 1 )
	{
		for( int i = 0; i < n; i++ )
			call( it, "FixedUpdate" );
	}

	// A block: the label's {..} slots take the given texts in order; the other links are -1.
	int b( uint id, int type, string label, params string[] slots )
	{
		int k = 0;
		// A palette entry with more than three '#' fields is cut to its fourth field, the label.
		// The label then splits into texts and {..} slots: {2:..} markers are dropped and each
		// slot takes the next given text. For example, "Set {V} to value {V}" with "v" and "3"
		// gives "Set ", "v", " to value ", "3", putting the slots at indexes 1 and 3.
		List<string> v = Regex.Split( label.Split( '#' ).Length > 3 ? label.Split( '#' )[3] : label, @"(\{[^}]*\})" )
			.Where( s => s.Length > 0 && !s.StartsWith( "{2:" ) ).Select( s => s.StartsWith( "{" ) ? slots[k++] : s ).ToList();
		it.myiS._iSis.Add( new iscratch._iSi() { id = id, type = type, name = label, values = v, valuesblock = v.Select( x => -1 ).ToList(),
			before = -1, after = -1, after2 = -1, after3 = -1, varindex = new List<int>(), isnum = new List<int>(), pcvalues = new List<double>(), pccvalues = new List<int>() } );
		// Returns the block's index, which seq and slot use as its link.
		return it.myiS._iSis.Count - 1;
	}

	/// <summary>
	/// The block is read, changed by f and stored back through the list indexer.
	/// </summary>
	void set( int i, Func<iscratch._iSi, iscratch._iSi> f ) => it.myiS._iSis[i] = f( it.myiS._iSis[i] );
	// a then b in one stack, or b first in a's mouth 2 or 3 (after2, after3)
	int seq( int a, int c, int mouth = 1 )
	{
		set( a, s => { if( mouth == 1 ) s.after = c; else if( mouth == 2 ) s.after2 = c; else s.after3 = c; return s; } );
		set( c, s => { s.before = a; return s; } );
		// Returns c, so a chain reads seq(seq(a, b), c).
		return c;
	}
	int slot( int a, int i, int c )
	{
		// valuesblock[i] names the block whose result fills value i, and the child's before points
		// back to the holder.
		it.myiS._iSis[a].valuesblock[i] = c;
		set( c, s => { s.before = a; return s; } );
		// Returns the holder, so slots nest inside other calls.
		return a;
	}
	int print( string t ) => b( PRINT, 2, "Print {V}", t );
	/// <summary>
	/// Comparisons and logic (LT to NOT) get type 4, other operators type 3. "{V} o {V}" gives
	/// left, " o ", right, so slots 0 and 2 hold the operands; "not {B}" gives "not " with the
	/// operand at 1.
	/// </summary>
	int op( uint id, string l, string r ) => b( id, id >= LT && id <= NOT ? 4 : 3, id == NOT ? "not {B}" : "{V} o {V}", l, r );
	int hat() => b( HAT, 1, "When starts up" );

	// when run; set v to 3; repeat 2 { print "v = " + v }; print "done"
	void example()
	{
		// Indexes follow the order of creation: hat 0, set 1, repeat 2, then in the next line
		// print 3, plus 4 and variable 5, and the final print 6.
		int r = seq( seq( hat(), b( SET, 2, "Set {V} to value {V}", "v", "3" ) ), b( REPEAT, 7, "Repeat {V} times{2:^}", "2" ) );
		// Mouth 2 is the repeat's body; the print shows "v = " joined with v.
		seq( r, slot( print( "" ), 1, slot( op( PLUS, "v = ", "" ), 2, b( VAR, 3, "v" ) ) ), 2 );
		seq( r, print( "\"done\"" ) );
	}

	[Fact]
	public void runsaprogramandstops()
	{
		example();
		it.run();
		tick( 10 );
		// Set v to 3, then two passes print v = 3, then done.
		Assert.Equal( new[] { "v = 3", "v = 3", "done" }, iseditor.lines );
		// The program still counts as running after its last block, until stop is called.
		Assert.True( it.isrunning() );
		it.stop();
		Assert.False( it.isrunning() );
	}

	[Fact]
	public void keyhatsfireonceonpressandonrelease()
	{
		// Item 10001's English palette text has one block per line; entries 1 and 2 are the key
		// down and key up hats.
		string[] pal = language.langitems.First( l => l._i == 10001 ).en.Split( "\r\n" );
		seq( b( KEYDOWN, 1, pal[1], "a" ), print( "down" ) );
		seq( b( KEYUP, 1, pal[2], "a" ), print( "up" ) );
		it.run();
		tick( 3 );
		// The hats on 'a' watch keystat[5]: pressing fires the down hat once over three ticks, and
		// releasing fires the up hat.
		keystats.keystat[5] = 1;
		tick( 3 );
		Assert.Equal( new[] { "down" }, iseditor.lines );
		keystats.keystat[5] = 0;
		tick( 3 );
		Assert.Equal( new[] { "down", "up" }, iseditor.lines );
		// a guest's system reads its row of the remote keys instead
		ms.remotenum = 2;
		keystats.keystat[5] = 1;
		tick( 3 );
		mirandamain.remotekeystats[2, 5] = 1;
		tick( 3 );
		mirandamain.remotekeystats[2, 5] = 0;
		tick( 3 );
		Assert.Equal( new[] { "down", "up", "down", "up" }, iseditor.lines );
	}

	[Fact]
	public void printblockwritestheeditorconsole()
	{
		seq( hat(), print( "\"hello\"" ) );
		UnityEngine.UI.Text t = new GameObject( "c" ).AddComponent<UnityEngine.UI.Text>();
		// With a console set, the printed text also goes there, without its quotes.
		iseditor.console = t;
		it.run();
		tick();
		// Cleared so the static does not carry into later tests.
		iseditor.console = null;
		Assert.Equal( "hello", t.text );
	}

	[Fact]
	public void debuginfoshowspassesvaluesandwaits()
	{
		int r = seq( seq( hat(), b( SET, 2, "Set {V} to value {V}", "v", "3" ) ), b( REPEAT, 7, "Repeat {V} times{2:^}", "5" ) );
		int w = seq( r, b( WAIT, 2, "Wait {V} seconds", "1" ), 2 );
		it.run();
		tick();
		// Lets the wait run for a measurable time before the second tick.
		System.Threading.Thread.Sleep( 60 );
		tick();
		// The repeat shows its pass, the set its value, and the wait its elapsed time with two
		// decimals; [.,] accepts either decimal mark.
		Assert.Equal( "1", it.is_getdebuginfo( ref it.myiS._iSis, ref it.myiS._iVis, r ) );
		Assert.Equal( "3", it.is_getdebuginfo( ref it.myiS._iSis, ref it.myiS._iVis, 1 ) );
		Assert.Matches( @"^0[.,][0-9]{2} s$", it.is_getdebuginfo( ref it.myiS._iSis, ref it.myiS._iVis, w ) );
		Assert.NotEqual( "0.00 s", it.is_getdebuginfo( ref it.myiS._iSis, ref it.myiS._iVis, w ) );
	}

	mirandamain dialogs( string internalname )
	{
		ms.internalname = internalname;
		ms.playercanselect = true;
		// Clicking a selectable system makes it the only selection, which export and import then
		// act on.
		call( ms, "OnMouseDown" );
		Assert.Equal( go, mirandamain.selectedObjects.Single() );
		return new GameObject( "main" ).AddComponent<mirandamain>();
	}

	[Fact]
	public void exportwritesprogramandmblockproject()
	{
		example();
		seq( 6, b( MOTORS, 2, "Right mot. {V:100}% and Left. mot. {V:100}%", "50", "40" ) );
		mirandamain mm = dialogs( "mbot.mbot" );
		// The two extensions give the two formats checked below.
		string ics = Path.GetTempFileName() + ".ics", json = Path.GetTempFileName() + ".json";
		mm.export();
		// The export dialog locks the editor and offers .ics and .json.
		Assert.True( iseditor.disable );
		Assert.Equal( new[] { ".ics", ".json" }, SimpleFileBrowser.FileBrowser.filters );
		SimpleFileBrowser.FileBrowser.answer( ics );
		Assert.False( iseditor.disable );
		iscratch._iS p = new iscratch._iS();
		int pos = 0;
		// bytestoiS must read back the whole program written to the .ics file.
		Assert.True( mirandamain.bytestoiS( File.ReadAllBytes( ics ), ref pos, ref p ) );
		same( it.myiS, p );
		mm.export();
		SimpleFileBrowser.FileBrowser.answer( json );
		// In the mBlock project, target 2 holds the blocks and target 0 holds the variable v.
		JsonElement mcore = JsonDocument.Parse( File.ReadAllText( json ) ).RootElement.GetProperty( "targets" )[2];
		var blocks = mcore.GetProperty( "blocks" ).EnumerateObject().Select( x => x.Value ).ToList();
		// The opcodes come in written order, and two of them are empty.
		Assert.Equal( new[] { "mcore.mcore_when_board_launch", "data_setvariableto", "control_repeat", "", "operator_add", "", "mcore.mcore_move_wheel_speed" },
			blocks.Select( x => x.GetProperty( "opcode" ).GetString() ) );
		Assert.Equal( "v", JsonDocument.Parse( File.ReadAllText( json ) ).RootElement.GetProperty( "targets" )[0].GetProperty( "variables" ).EnumerateObject().Single().Value[0].GetString() );
		// The value 3 sits at inputs.VALUE[1][1] and the variable name at fields.VARIABLE[0].
		Assert.Equal( "3", blocks[1].GetProperty( "inputs" ).GetProperty( "VALUE" )[1][1].GetString() );
		Assert.Equal( "v", blocks[1].GetProperty( "fields" ).GetProperty( "VARIABLE" )[0].GetString() );
	}

	static void same( iscratch._iS a, iscratch._iS c )
	{
		Assert.Equal( a._iSis.Count, c._iSis.Count );
		for( int i = 0; i < a._iSis.Count; i++ )
		{
			iscratch._iSi x = a._iSis[i], y = c._iSis[i];
			// Ids, types, names, links and positions must match block by block.
			Assert.Equal( new object[] { x.id, x.type, x.name, x.before, x.after, x.after2, x.after3, x.x, x.y }, new object[] { y.id, y.type, y.name, y.before, y.after, y.after2, y.after3, y.x, y.y } );
			Assert.Equal( x.values, y.values );
			Assert.Equal( x.valuesblock, y.valuesblock );
		}
		Assert.Equal( a._iVis, c._iVis );
	}

	[Fact]
	public void importloadstheselectedsystemandcancelchangesnothing()
	{
		example();
		// A moved block and a variable holding a number and a non-ASCII text check that position
		// and both values survive the bytes.
		it.myiS._iSis[1] = it.myiS._iSis[1] with { x = 12, y = -7 };
		it.myiS._iVis[0] = new iscratch._iVi() { name = "v", value = 2.5, isnum = 0, svalue = "é" };
		string ics = Path.GetTempFileName() + ".ics";
		File.WriteAllBytes( ics, mirandamain.programtobytes( it.myiS ) );
		iscratch._iS old = it.myiS;
		// Starts from an empty program, so a failed import shows as hasprogram false.
		it.myiS = new iscratch._iS();
		it.is_initprog();
		mirandamain mm = dialogs( "Mbot" );
		mm.importscratchprog();
		// Cancelling gives back the editor and loads nothing.
		SimpleFileBrowser.FileBrowser.cancel();
		Assert.False( iseditor.disable );
		Assert.False( it.hasprogram() );
		mm.importscratchprog();
		// An empty temp file is no program and loads nothing.
		SimpleFileBrowser.FileBrowser.answer( Path.GetTempFileName() );
		Assert.False( it.hasprogram() );
		mm.importscratchprog();
		SimpleFileBrowser.FileBrowser.answer( ics );
		// The right file restores the program exactly, and it then runs as before.
		same( old, it.myiS );
		it.run();
		tick( 10 );
		Assert.Equal( new[] { "v = 3", "v = 3", "done" }, iseditor.lines );
		// a click on a system the player may not select leaves the selection
		mirandamain.selectedObjects.Clear();
		ms.playercanselect = false;
		// With playercanselect false, the click does not select.
		call( ms, "OnMouseDown" );
		Assert.Empty( mirandamain.selectedObjects );
	}

	// Expression blocks are put in turn into the slot of a block that never runs, after warmup.
	[Fact]
	public void valuesjoinscomparisonsandlogic()
	{
		// Setting "V" makes v read 4, so the variable name matches regardless of case.
		seq( hat(), b( SET, 2, "Set {V} to value {V}", "V", "4" ) );
		// h is a print never linked to a hat, so it never runs; each expression is plugged into
		// its slot 1 and read through computevalue.
		int h = print( "" ), v = b( VAR, 3, "v" ), join = slot( op( PLUS, "v = ", "" ), 2, b( VAR, 3, "v" ) ), sum = op( PLUS, "2", "3" );
		int random = b( RANDOM, 3, "Random value between {V:0} and {V:100}", "1", "2" );
		// (1+2)*3 = 9, 5/0 gives 0, 5/2 = 2.5 and 2-3 = -1.
		int[] nums = { slot( op( TIMES, "", "3" ), 0, op( PLUS, "1", "2" ) ), op( DIV, "5", "0" ), op( DIV, "5", "2" ), op( MINUS, "2", "3" ) };
		// 1<2, 2<2, 2 = 2.0, 1>2 and 3>2 give 1, 0, 1, 0, 1, so equality compares numbers, not
		// texts.
		int[] cmp = { op( LT, "1", "2" ), op( LT, "2", "2" ), op( EQ, "2", "2.0" ), op( GT, "1", "2" ), op( GT, "3", "2" ) };
		int t = op( EQ, "1", "1" ), f = op( EQ, "1", "2" );
		// t is 1 = 1 and f is 1 = 2; and, or and not over them give 1 0 1 0 0 1.
		int[] logic = { slot( slot( op( AND, "", "" ), 0, t ), 2, t ), slot( slot( op( AND, "", "" ), 0, t ), 2, f ), slot( slot( op( OR, "", "" ), 0, f ), 2, t ),
			slot( slot( op( OR, "", "" ), 0, f ), 2, f ), slot( op( NOT, "", "" ), 1, t ), slot( op( NOT, "", "" ), 1, f ) };
		it.run();
		tick();
		Func<int, double> val = e => { it.myiS._iSis[h].valuesblock[1] = e; return it.computevalue( ref it.myiS, (uint)h, 1 ); };
		Assert.Equal( 4, val( v ) );
		val( join );
		Assert.Equal( "v = 4", it.computestrvalue( ref it.myiS, (uint)h, 1 ) );
		// two numbers are summed, as text too; a random value takes both bounds
		val( sum );
		Assert.Equal( "5", it.computestrvalue( ref it.myiS, (uint)h, 1 ) );
		// Sixty draws between 1 and 2 yield both bounds and nothing else.
		Assert.Equal( new double[] { 1, 2 }, Enumerable.Range( 0, 60 ).Select( x => val( random ) ).Distinct().OrderBy( x => x ) );
		Assert.Equal( new double[] { 9, 0, 2.5, -1 }, nums.Select( val ) );
		Assert.Equal( new double[] { 1, 0, 1, 0, 1 }, cmp.Select( val ) );
		Assert.Equal( new double[] { 1, 0, 1, 0, 0, 1 }, logic.Select( val ) );
	}

	// if-else, an if and a repeat with empty mouths, repeat, repeat-until, forever holding a repeat
	[Fact]
	public void controlblocksbranchrepeatandloop()
	{
		// Since 1 = 2 is false, the if-else takes its else mouth, mouth 3.
		int i = seq( hat(), slot( b( IFELSE, 6, "If {B} then{2:else}", "" ), 1, op( EQ, "1", "2" ) ) );
		seq( i, print( "then" ), 2 );
		seq( i, print( "else" ), 3 );
		// 1 = 1 with an empty mouth just passes on.
		int e = seq( i, slot( b( IF, 5, "If {B} then", "" ), 1, op( EQ, "1", "1" ) ) );
		int r = seq( e, b( REPEAT, 7, "Repeat {V} times{2:^}", "3" ) );
		seq( r, print( "r" ), 2 );
		// Repeats until v = 3, adding 1 to v in its body, so v starts as empty text and ends at 3.
		int u = seq( seq( r, b( REPEAT, 7, "Repeat {V} times{2:^}", "2" ) ), slot( b( UNTIL, 7, "Repeat until {B}{2:^}", "" ), 1, slot( op( EQ, "", "3" ), 0, b( VAR, 3, "v" ) ) ) );
		slot( seq( u, b( SET, 2, "Set {V} to value {V}", "v", "" ), 2 ), 3, slot( op( PLUS, "", "1" ), 0, b( VAR, 3, "v" ) ) );
		int fe = seq( seq( u, print( "u" ) ), b( FOREVER, 8, "Forever{2:^}" ) );
		seq( seq( fe, b( REPEAT, 7, "Repeat {V} times{2:^}", "2" ), 2 ), print( "f" ), 2 );
		it.run();
		tick( 30 );
		// The output is else, three r, u, then f from the forever's inner repeat; the repeat with
		// an empty mouth prints nothing.
		Assert.Equal( new[] { "else", "r", "r", "r", "u", "f", "f", "f" }, iseditor.lines.Take( 8 ) );
		Assert.Equal( 3, it.myiS._iVis[0].value );
		int n = iseditor.lines.Count;
		tick( 10 );
		// The forever keeps printing f after the first five lines.
		Assert.True( iseditor.lines.Count >= n + 5 && iseditor.lines.Skip( 5 ).All( x => x == "f" ) );
	}

	[Fact]
	public void waitpauseandstep()
	{
		// Waits 0.1 s, then prints.
		seq( seq( hat(), b( WAIT, 2, "Wait {V} seconds", "0.1" ) ), print( "done" ) );
		it.run();
		tick( 3 );
		Assert.Empty( iseditor.lines );
		System.Threading.Thread.Sleep( 150 );
		// pause 1 holds the program even though the wait has run out.
		it.myiS.pause = 1;
		tick( 3 );
		Assert.Empty( iseditor.lines );
		// step 1 lets the program through once and is then set back to 0.
		it.myiS.step = 1;
		tick( 3 );
		Assert.Equal( new[] { "done" }, iseditor.lines );
		Assert.Equal( 0, it.myiS.step );
	}

	[Fact]
	public void blocknamesoptionsandlanguages()
	{
		List<iscratch._iSu> us = new List<iscratch._iSu>();
		// This palette entry's label parses into three units.
		iscratch.iS_parseblockname( "loop#7#7000007#Repeat {V} times{2:^}#105080#19abff", ref us );
		Assert.Equal( 3, us.Count );
		us.Clear();
		// A {V[..]} slot takes the bracketed text as its options; the text before the slot has
		// none.
		iscratch.iS_parseblockname( "value#200#fff0004#Value of {V[Position X;Position Y]:Position X}#202020#c0c0c0", ref us );
		Assert.Equal( new[] { "", "Position X;Position Y" }, us.Select( u => u.options ) );
		// a key hat written in English runs in French and still fires
		string[] en = language.langitems.First( l => l._i == 10001 ).en.Split( "\r\n" );
		// The hat uses the English label and the key name "space".
		seq( b( KEYDOWN, 1, en[1], "space" ), print( "down" ) );
		seq( hat(), b( SET, 2, "Set {V} to value {V}", "V", "\"x\"" ) );
		it.run();
		tick();
		keystats.keystat[0] = 1;
		tick( 2 );
		// Running in French rewrites the key value and the block name from the French palette;
		// keystat[0] is that key, and the hat still fires.
		Assert.Equal( "espace", it.myiS._iSis[0].values[1] );
		Assert.StartsWith( "starter#6#6000002#Quand la touche", it.myiS._iSis[0].name );
		Assert.Equal( new[] { "down" }, iseditor.lines );
		// The set keeps the quotes in the variable's text.
		Assert.Equal( "\"x\"", it.myiS._iVis[0].svalue );
	}

	[Fact]
	public void generatedcodekeepsbrackets()
	{
		int s = seq( hat(), b( SET, 2, "Set {V} to value {V}", "v", "" ) );
		slot( s, 3, slot( op( TIMES, "", "3" ), 0, op( PLUS, "1", "2" ) ) );
		int f = seq( s, slot( b( IF, 5, "If {B} then", "" ), 1, slot( op( NOT, "", "" ), 1, slot( slot( op( AND, "", "" ), 0, op( LT, "1", "2" ) ), 2, op( GT, "1", "2" ) ) ) ) );
		slot( seq( f, b( SET, 2, "Set {V} to value {V}", "v", "" ) ), 3, slot( op( PLUS, "", "1" ), 0, b( RANDOM, 3, "Random value between {V:0} and {V:100}", "0", "9" ) ) );
		// Both exports put each operator's result in brackets, so nesting keeps its order in
		// Python and in C.
		string py = it.exportmicrobit( 1 ), c = it.exportarduino( 0 );
		Assert.Contains( "((1+2)*3)", py );
		Assert.Contains( "(not ((1<2) and (1>2)))", py );
		Assert.Contains( "__0=((1+2)*3);", c );
		Assert.Contains( "(! ((1<2) && (1>2)))", c );
		// the core's random leaves its top bound out
		Assert.Contains( "__0=((random(0,9+1))+1);", c );
	}

	// a program shown in Catalan takes the option of the same rank; in Chinese the right line sensor keeps its name
	[Fact]
	public void blocksfollowthelanguageoftheirpalette()
	{
		// The indicator block uses item 10009 entry 2 in English with the option blue.
		int indicator = b( 0x0E000002, 2, language.langitems.First( l => l._i == 10009 ).en.Split( "\r\n" )[2], "blue", "255" );
		int line = b( DIST + 1, 4, language.langitems.First( l => l._i == 10003 ).en.Split( "\r\n" )[3] );
		language.newlang = "cl";
		it.run();
		// In Catalan, the option of the same rank is blau.
		Assert.Equal( "blau", it.myiS._iSis[indicator].values[1] );
		language.newlang = "cn";
		it.myiS.optionlangfixed = 0;
		it.run();
		language.newlang = "fr";
		// The Chinese name of the right line sensor sits between '#' marks in the block name.
		Assert.Contains( "#右侧边线传感器#", it.myiS._iSis[line].name );
	}

	// The program built here, from the start: a click on the robot, the import of its .ics file, run; then the commands.
	string start( string commands )
	{
		string ics = Path.GetTempFileName() + ".ics";
		File.WriteAllBytes( ics, mirandamain.programtobytes( it.myiS ) );
		// The host starts, presses Play, selects the Mbot, imports the file through the file
		// command and runs the program, then plays the given commands.
		return host.run( "run 1\npress PlayButton\nrun 2\nclick Mbot\ncall Main mirandamain importscratchprog\nfile " + ics + "\ncall Mbot interpretor run\n" + commands );
	}
	int say( int a, string t ) => seq( a, b( SAY, 2, "Print {V}", t ) );

	[Fact]
	public void motorsandledsfromaprogram()
	{
		int m = seq( seq( hat(), b( CONSOLE, 2, "Open console" ) ), b( MOTORS, 2, "Right mot. {V:100}% and Left. mot. {V:100}%", "50", "40" ) );
		say( seq( m, b( MOTORS + 1, 2, "Right led R{V:100}% G{V:0}% B{V:0}%", "100", "50", "0" ) ), "\"ok\"" );
		string o = start( "run 2\nshow\n" );
		// Percentages scale to 255 and are truncated: 40% gives 102 and 50% gives 127.5, cut to
		// 127; the right led's 100, 50, 0 gives 255, 127, 0.
		Assert.Contains( "LeftWheel: Wheel gm 102\nRightWheel: Wheel gm 127\n", o );
		Assert.Contains( "RightLed: Led 255,127,0,255", o );
		Assert.Contains( "MiniConsole: Text \"ok\"", o );
	}

	[Fact]
	public void distanceandlinesensorreporters()
	{
		// rep appends a print whose value is a distance reporter (type 3) or a line reporter (type
		// 4).
		Func<int, uint, int> rep = ( a, id ) => slot( say( a, "" ), 1, b( id, id == DIST ? 3 : 4, "sensor" ) );
		// Two reporter prints, a wait until the line reporter is true, then two more prints.
		int w = slot( seq( rep( rep( seq( hat(), b( CONSOLE, 2, "Open console" ) ), DIST ), DIST + 1 ), b( WAIT + 4, 2, "Wait until {B}", "" ) ), 1, b( DIST + 1, 4, "sensor" ) );
		rep( rep( w, DIST ), DIST + 1 );
		// With KeyStats at x = 2 touching both sensors, the readings are 200 and 0; once the
		// objects part, the readings are 400 and 1, and the wait lets the program through.
		string o = start( "set KeyStats Transform position 2,0,0\ntouch DistanceSensor KeyStats\ntouch RightLineSensor KeyStats\nrun 2\n" +
			"part DistanceSensor KeyStats\npart RightLineSensor KeyStats\nrun 2\nshow\n" );
		Assert.Contains( "MiniConsole: Text \"200.0000\\n0.0000\\n400.0000\\n1.0000\"", o );
	}

	[Fact]
	public void debugtextofrepeatandwait()
	{
		int r = seq( seq( hat(), b( SET, 2, "Set {V} to value {V}", "v", "3" ) ), b( REPEAT, 7, "Repeat {V} times{2:^}", "2" ) );
		seq( r, b( WAIT, 2, "Wait {V} seconds", "1" ), 2 );
		string o = start( "wait 100\nshow\ncall Mbot interpretor stop\nshow\n" );
		// During the wait, the debug text lists the set, the repeat's pass and the wait's time;
		// stop empties it.
		Assert.Matches( "DebugText: Text \"Set v to value 3: 3\\\\nRepeat 2 times: 1\\\\nWait 1 seconds: 0[.,][0-9]{2} s", o );
		Assert.Contains( "DebugText: Text \"\"", o );
	}

	[Fact]
	public void pausestepandresume()
	{
		seq( seq( seq( hat(), b( CONSOLE, 2, "Open console" ) ), b( FOREVER, 8, "Forever{2:^}" ) ), b( SAY, 2, "Print {V}", "x" ), 2 );
		string o = start( "run 2\npress PauseButton\nrun 3\nshow\npress StepButton\nrun 3\nshow\npress PauseButton\nrun 2\nshow\n" );
		// Mini console line counts per show: 2 while paused, 3 after one step, 5 after two more
		// running frames.
		Assert.Equal( new[] { 2, 3, 5 }, Regex.Matches( o, "MiniConsole: Text \"(.*)\"" ).Select( m => m.Groups[1].Value.Split( "\\n" ).Length ) );
	}
}
