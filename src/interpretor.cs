/*
 * Runs a block program attached to a Unity object, one cycle per physics tick, and turns the same
 * program into exported source text. Blocks live in myiS._iSis and variables in myiS._iVis.
 * is_warmup links each block's next, including loop back-edges and the joins at the end of if
 * bodies, and parses every value slot. is_cycle then steps each block whose stat is 2 and hands
 * control to a successor by marking it. Reporter slots are evaluated on demand by computevalue,
 * computebvalue and computestrvalue; ids in one range run as Python through IPY, and ids with no
 * built-in case go to the extern events. run() cleans the program so the next FixedUpdate warms it
 * up before cycling, and the export methods walk the same links to write state-machine Python or
 * C, HEX records or project JSON, after prelude texts that the two static coroutines read from
 * streaming assets.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Security.Cryptography;
using System;
using System.Globalization;
using TriangleNet.Meshing;
using PythonSharp;
using PythonSharp.Functions;
using UnityEngine.UI;
using PythonSharp.Commands;

/// <summary>
/// There is one instance per object. myiS holds that object's program, while the static prelude
/// texts, the load flags and declaredvars are shared by every instance.
/// </summary>
public class interpretor : MonoBehaviour
{
	/// <summary>
	/// Raised from is_cycle for an active block whose id has no built-in case. The handler gets the
	/// block's id, the program, tobeactivated (to set to the index of the block to start next, or
	/// leave at -1), the block's next, and the block's own index as the last argument. The block's
	/// stat is not reset afterwards, so it stays active and reaches the handler again on the next
	/// cycle unless the handler changes it.
	/// </summary>
	public delegate void is_externcycle(uint id, ref iscratch._iS piS, ref int tobeactivated, int next, int count);
	/// <summary>
	/// Raised when a block is activated and its id is neither set-variable nor wait, built-in
	/// control blocks included. The first argument is the activated block's id, while the last two
	/// are the next and the index of the block that activated it.
	/// </summary>
	public delegate void is_externcycleonactivation(uint id, ref iscratch._iS piS, ref int tobeactivated, int next, int count);
	/// <summary>
	/// Asked by is_getdebuginfo for ids it has no text for. The handler writes into result, and an
	/// empty result leaves the block out of the debug panel.
	/// </summary>
	public delegate void is_externdebuginfos(uint id, ref List<iscratch._iSi> piS, uint pos, ref string result);
	/// <summary>
	/// Asked by computevalue for a reporter id with no built-in case. pos is the reporter block's
	/// own index and valuepos is the slot it fills in its parent. v starts at 0, which is also the
	/// result when no handler is attached.
	/// </summary>
	public delegate void is_externvalue(uint id, ref iscratch._iS piS, ref double v, uint pos, uint valuepos);
	/// <summary>
	/// The boolean twin of is_externvalue, asked by computebvalue. v starts false and is turned
	/// into 1 or 0 for the caller.
	/// </summary>
	public delegate void is_externbvalue(uint id, ref iscratch._iS piS, ref bool v, uint pos, uint valuepos);

	/// <summary>
	/// The program that is run and exported. Every link field (next, after, after2, after3, before,
	/// valuesblock) holds a list index into _iSis or -1, and variable reporters and set-variable
	/// blocks refer to _iVis by index.
	/// </summary>
	public iscratch._iS myiS;
	public ipython IPY;
	/// <summary>
	/// Key state as it stood at the end of the previous cycle, one byte per key for keys 0 to 40.
	/// Key hats compare it with the current state so that they fire only on a change.
	/// </summary>
	private byte[] lastkeystat = new byte[41];
	private CultureInfo customCulture;
	/// <summary>
	/// Nonzero until the first cycle after run(). While it is set, FixedUpdate calls is_warmup, and
	/// is_cycle clears it as it scans the blocks.
	/// </summary>
	private int first;
	public Text debugtxt;
	private int lastpfc = 0;

	/// <summary>
	/// Prelude texts read from streaming assets by pleaseload1 and pleaseload2. mirtopy is put in
	/// front of Python output, mirtoc in front of C output, and mpfw in front of the HEX records.
	/// </summary>
	public static string mirtopy;
	public static string mpfw;
	public static string mirtoc;
	/// <summary>
	/// Set to 1 when pleaseload1 and pleaseload2 reach their end, whether or not a file was read.
	/// </summary>
	public static int load1end;
	public static int load2end;

	/// <summary>
	/// Names gathered by is_warmup from scratchinterface children. Only the first entry is ever
	/// run, and while the list is empty every Python-backed block is skipped.
	/// </summary>
	private List<string> _pythonprogs = new List<string>();

	/// <summary>
	/// pythontoc replaces this with an empty list before and after each translation, so nothing in
	/// it carries over from one export to the next.
	/// </summary>
	public static List<string> declaredvars = new List<string>();

	/// <summary>
	/// Creates the block and variable lists only when they are null, so a program that is already
	/// loaded keeps its contents.
	/// </summary>
	public void is_initprog()
	{
		if (myiS._iSis == null)
			myiS._iSis = new List<iscratch._iSi>();
		if (myiS._iVis == null)
			myiS._iVis = new List<iscratch._iVi>();
	}

	/// <summary>
	/// Gives every block fresh, empty pcvalues and pccvalues lists. is_warmup fills them with one
	/// Add per value slot, so run() calls this first to keep entry i lined up with slot i. Always
	/// returns 0.
	/// </summary>
	int is_clean(ref iscratch._iS piS)
	{
		int    pos;
		int    count = piS._iSis.Count;

		for (pos = 0; pos < count; pos++)
		{
			iscratch._iSi iSi = piS._iSis[pos];

			iSi.pcvalues = new List<double>();
			iSi.pccvalues = new List<int>();

			piS._iSis[pos] = iSi;
		}

		return (0);
	}

	/// <summary>
	/// Builds the text shown for one block in the debug panel: a repeat's body count, a running
	/// wait's elapsed time, a set-variable's current value, or whatever the debug event supplies.
	/// An empty string hides the block.
	/// </summary>
	public string is_getdebuginfo(ref List<iscratch._iSi> iSis, ref List<iscratch._iVi> iVis, int pos)
	{
		string res = "";

		switch (iSis[pos].id)
		{
			// For a repeat, extradata is the number of times the body has been entered in the
			// current run of the loop. It goes back to 0 when the loop exits.
			case 112*1024*1024+7:
				var iSi = iSis[pos];
				res = iSi.extradata.ToString();
				break;

			// A wait shows its time only while it is pending or active; a finished wait has stat
			// 0. The format gives two decimals, so an elapsed time of 1.5 shows as 1.50 s.
			case 112*1024*1024+1:
                if (iSis[pos].stat != 0)
				{
					iSi = iSis[pos];
					res = iSi.curtime.ToString("###0.00") + " s";
				}
				break;

			// varindex[1] is the variable that is_warmup matched by name. It is -1 when no
			// variable has that name, which leaves the text empty.
			case 256*1024*1024:
                if (iSis[pos].varindex[1] != -1)
				{
					if (iVis[(int)iSis[pos].varindex[1]].isnum != 0)
					{
						iscratch._iVi iVi = iVis[(int)iSis[pos].varindex[1]];
						res = iVi.value.ToString();
					}
					else
                        res = iVis[iSis[pos].varindex[1]].svalue;
				}
				break;

			// res stays empty when no handler is attached.
			default:
				if (externdebuginfosevent != null)
				{
                    externdebuginfosevent(iSis[pos].id, ref iSis, (uint)pos, ref res);
				}
				break;
		}
		return (res);
	}

	/// <summary>
	/// Evaluates a value slot as text. A literal slot returns its raw value text; a variable
	/// reporter returns its number or string; an addition block sums two numbers and otherwise
	/// concatenates slots 0 and 2; any other block gives an empty string.
	/// </summary>
	public string computestrvalue(ref iscratch._iS piS, uint pos, uint posvalue)
	{
		// valuesblock holds, for each slot, the index of the block plugged into it, or -1 when the
		// slot keeps its typed text.
		int positionblock = piS._iSis[(int)pos].valuesblock[(int)posvalue];
		string res = "";
		uint typevalueblock;

		if (positionblock == -1)
			return (piS._iSis[(int)pos].values[(int)posvalue]);

		typevalueblock = piS._iSis[positionblock].id;

		// Ids from (256+256)*1024*1024 up to, but not including, (256+256+256)*1024*1024 are
		// Python-backed blocks. They run only when is_warmup found at least one program name;
		// otherwise the id falls through to the checks below.
		if ((typevalueblock >= (256+256)*1024*1024) && (typevalueblock < (256+256+256)*1024*1024) && _pythonprogs.Count>0)
		{
			uint th = (uint)(typevalueblock - (256 + 256) * 1024 * 1024);

			// After this decrement th is the id minus the range base minus 1, the same as in
			// computevalue and computebvalue. mode therefore ends up as the id minus the base, so
			// an id of base+5 sets mode to "5".
			th--;

			string sprog;
			int i;
			int ii;
			double[] args = new double[128];

			sprog = _pythonprogs[0];
			// The Python block receives its input through AdbFunction.gvarp. mode picks the block,
			// curtime is the tick count in seconds, and result is preset to "0", so a script that
			// writes nothing yields "0".
			IPY.prog = sprog;
            AdbFunction.gvarp["mode"] = (1U+th).ToString();
            AdbFunction.gvarp["curtime"] = (System.Environment.TickCount / 1000.0).ToString();
            AdbFunction.gvarp["result"] = ("0");

			// An argument whose typed text matched one of the block's options is passed as that
			// option's index. Any other slot is evaluated as a number. The values become the gvarp
			// keys arg1, arg2 and so on, counting from 1.
			ii = piS._iSis[positionblock].values.Count;
			for (i = 0; i < ii; i++)
			{
				if (piS._iSis[positionblock].pccvalues[i] != -1)
					args[i] = piS._iSis[positionblock].pccvalues[i];
				else
					args[i] = computevalue(ref piS, (uint)positionblock, (uint)i);
			}

			for (i = 0; i < ii; i++)
                AdbFunction.gvarp["arg" + (i + 1).ToString()] = args[i].ToString();

			// The script is stepped until pythonstep returns 0. When pythonprepare2 fails nothing
			// runs, and result keeps its preset "0".
			if (IPY.pythonprepare2("strvalblock of " + piS._iSis[positionblock].name) == 0)
			{
				do
				{

				} while (0 != IPY.pythonstep());
			}

            return (AdbFunction.gvarp["result"].ToString());
        }

        // Variable reporters use ids just above 256*1024*1024. Id 256*1024*1024+1 reads variable
        // 0, +2 reads variable 1, and so on.
        if ((typevalueblock > 256*1024*1024 && typevalueblock < (256 + 256) * 1024 * 1024))
		{
			if (piS._iVis[(int)(typevalueblock - 256 * 1024 * 1024 - 1)].isnum != 0)
			{
				iscratch._iVi iVi = piS._iVis[(int)(typevalueblock - 256 * 1024 * 1024 - 1)];
				return (iVi.value.ToString());
			}

			return (piS._iVis[(int)(typevalueblock - 256 * 1024 * 1024 - 1)].svalue);
		}

		// For an addition, both halves are first read as text. When both look numeric, the slot is
		// evaluated again as a number, so "2" and "3" give "5", while "2" and "x" give "2x" and
		// "a" and "b" give "ab".
		if (typevalueblock == (128 * 1024 * 1024 + 2))
		{
			res = computestrvalue(ref piS, (uint)positionblock, 0);
			string res2 = computestrvalue(ref piS, (uint)positionblock, 2);
			if (isnum(res ?? "") != 0 && isnum(res2 ?? "") != 0)
				return (computevalue(ref piS, pos, posvalue).ToString());
			res += res2;
		}

        return (res);
	}

    /// <summary>
    /// Reads the host object's transform. Options 0 to 2 are the position axes divided by 10, and
    /// options 3 to 5 are the Euler angles in degrees as Unity reports them, from 0 to 360. Any
    /// other option gives 0.
    /// </summary>
    private double getobjectsproperty(int prop)
    {
        double rv = 0.0;

        switch(prop)
        {
            case 0:
                rv = (gameObject.transform.position.x) / 10.0f;
                break;
            case 1:
                rv = (gameObject.transform.position.y) / 10.0f;
                break;
            case 2:
                rv = (gameObject.transform.position.z) / 10.0f;
                break;
            case 3:
                rv = (gameObject.transform.rotation.eulerAngles.x);
                break;
            case 4:
                rv = (gameObject.transform.rotation.eulerAngles.y);
                break;
            case 5:
                rv = (gameObject.transform.rotation.eulerAngles.z);
                break;
        }

        return (rv);
    }

	/// <summary>
	/// Evaluates slot posvalue of block pos as a number. A typed slot returns the number that
	/// is_warmup parsed into pcvalues, and a boolean block returns 0 or 1. Any other block is
	/// computed by its id, recursing into nested reporters on every call with no caching, so random
	/// and Python blocks run again each time.
	/// </summary>
	public double computevalue(ref iscratch._iS piS, uint pos, uint posvalue)
	{
		int positionblock = piS._iSis[(int)pos].valuesblock[(int)posvalue];
		double res = 0;
		uint typevalueblock;

        // pcvalues holds 0 for text that did not look numeric, so a typed word reads as 0.
        if (positionblock == -1)
            return (piS._iSis[(int)pos].pcvalues[(int)posvalue]);

        // Type 4 marks boolean reporters, whose 0 or 1 from computebvalue becomes the number.
        if (piS._iSis[positionblock].type == 4)
            return (computebvalue(ref piS, pos, posvalue));

		typevalueblock = piS._iSis[positionblock].id;

		// This is the same Python call as in computestrvalue. result is parsed with
		// double.TryParse, so text that is not a number yields 0.
		if ((typevalueblock>= (256+256)*1024*1024) && (typevalueblock < (256+256+256)*1024 * 1024) && _pythonprogs.Count>0)
		{
			uint th = typevalueblock - (uint)(256 + 256) * 1024 * 1024 - 1;

            string sprog;
            int i;
            int ii;
            double[] args = new double[128];

            sprog = _pythonprogs[0];
            IPY.prog = sprog;
            AdbFunction.gvarp["mode"] = (1U+th).ToString();
            AdbFunction.gvarp["curtime"] = (System.Environment.TickCount/1000.0).ToString();
            AdbFunction.gvarp["result"] = ("0");

            ii = piS._iSis[positionblock].values.Count;
            for (i = 0; i < ii; i++)
            {
                if (piS._iSis[positionblock].pccvalues[i] != -1)
                    args[i] = piS._iSis[positionblock].pccvalues[i];
                else
                    args[i] = computevalue(ref piS, (uint)positionblock, (uint)i);
            }

            for (i = 0; i < ii; i++)
                AdbFunction.gvarp["arg" + (i + 1).ToString()] = args[i].ToString();

            if (IPY.pythonprepare2("valblock of " + piS._iSis[positionblock].name) == 0)
			{
				do
				{

				} while (0 != IPY.pythonstep());
			}

            double rv = 0.0;
            double.TryParse(AdbFunction.gvarp["result"], out rv);
            return (rv);
		}

		// The variable's number is returned even when the variable now holds text. In that case
		// value keeps the last number it had, which is 0 after warmup.
		if (typevalueblock > 256*1024*1024 && typevalueblock < (256+256)*1024 * 1024)
		{
			return (piS._iVis[(int)(typevalueblock - (256 * 1024 * 1024) - 1)].value);
		}

		switch (typevalueblock)
		{
			case 128*1024*1024 + 12:
                // The random range comes from slots 1 and 3, cut to integers; both bounds can
                // be returned.
                res = UnityEngine.Random.Range((int)computevalue(ref piS, (uint)positionblock, 1), (int)computevalue(ref piS, (uint)positionblock, 3) + 1);
				break;
			// Arithmetic blocks take their two operands from slots 0 and 2.
			case 128*1024*1024 + 2:
				res = computevalue(ref piS, (uint)positionblock, 0) + computevalue(ref piS, (uint)positionblock, 2);
				break;
			case 128 * 1024 * 1024 + 3:
				res = computevalue(ref piS, (uint)positionblock, 0) - computevalue(ref piS, (uint)positionblock, 2);
				break;
			case 128 * 1024 * 1024 + 4:
				res = computevalue(ref piS, (uint)positionblock, 0) * computevalue(ref piS, (uint)positionblock, 2);
				break;
			case 128 * 1024 * 1024 + 5:
                // A zero divisor gives 0 instead of an infinity or NaN, so 6 / 0 returns 0.
                double divisor = computevalue(ref piS, (uint)positionblock, 2);
                if (divisor == 0)
                    res = 0;
                else
    			    res = computevalue(ref piS, (uint)positionblock, 0)/divisor;
    			break;

            // pccvalues[1] is the option index matched in is_warmup, and getobjectsproperty turns
            // it into a value. An unmatched option leaves -1, which gives 0.
            case 0x0FFF0004:
                res = getobjectsproperty(piS._iSis[positionblock].pccvalues[1]);
                break;

            // Unknown reporter ids are left to externvalueevent. Without a handler the value stays
            // 0.
            default:
                if (externvalueevent != null)
                {
                    externvalueevent(piS._iSis[positionblock].id, ref piS, ref res, (uint)positionblock, (uint)posvalue);
                }
                break;
		}
		return (res);
	}

	/// <summary>
	/// Evaluates slot posvalue of block pos as a truth value, 1 or 0. An empty slot is false.
	/// Comparisons read their operands with computevalue, while and, or and not recurse through
	/// this method.
	/// </summary>
	int computebvalue(ref iscratch._iS piS, uint pos, uint posvalue)
	{
		int positionblock = piS._iSis[(int)pos].valuesblock[(int)posvalue];
		int res = 0;
		uint typevalueblock;

		if (positionblock != -1)
		{
			typevalueblock = piS._iSis[positionblock].id;

			// Python-backed boolean: any result text other than exactly "0" counts as true, so
			// "0.0" gives 1.
			if ((typevalueblock >= (uint)(256 + 256) * 1024 * 1024) && (typevalueblock < (256 + 256 + 256) * 1024 * 1024) && _pythonprogs.Count > 0)
			{
				uint th = typevalueblock - (uint)(256 + 256) * 1024 * 1024 - 1;

				string sprog;
				int i;
				int ii;
				double[] args = new double[128];

				sprog = _pythonprogs[0];
				IPY.prog = sprog;
                AdbFunction.gvarp["mode"] = (1U + th).ToString();
                AdbFunction.gvarp["curtime"] = (System.Environment.TickCount/1000.0).ToString();
                AdbFunction.gvarp["result"] = ("0");

				ii = piS._iSis[positionblock].values.Count;
				for (i = 0; i < ii; i++)
				{
					if (piS._iSis[positionblock].pccvalues[i] != -1)
                        args[i] = piS._iSis[positionblock].pccvalues[i];
					else
						args[i] = computevalue(ref piS, (uint)positionblock, (uint)i);
				}

				for (i = 0; i < ii; i++)
                    AdbFunction.gvarp["arg" + (i + 1).ToString()] = args[i].ToString();

				if (IPY.pythonprepare2("bvalblock of " + piS._iSis[positionblock].name) == 0)
				{
					do
					{

					} while (0 != IPY.pythonstep());
				}

				if (AdbFunction.gvarp["result"] != "0")
					return (1);

				return (0);
			}

			// Comparisons take their operands from slots 0 and 2, and equality is an exact
			// comparison of doubles.
			switch (typevalueblock)
			{
				case 128 * 1024 * 1024 + 6:
					res = (computevalue(ref piS, (uint)positionblock, 0) < computevalue(ref piS, (uint)positionblock, 2)) ? 1 : 0;
					break;
				case 128 * 1024 * 1024 + 7:
					res = (computevalue(ref piS, (uint)positionblock, 0) == computevalue(ref piS, (uint)positionblock, 2)) ? 1 : 0;
					break;
				case 128 * 1024 * 1024 + 8:
					res = (computevalue(ref piS, (uint)positionblock, 0) > computevalue(ref piS, (uint)positionblock, 2)) ? 1 : 0;
					break;
				// Both sides are evaluated before they are combined. A side such as a
				// Python-backed block therefore runs even when the other side already decides the
				// result.
				case 128 * 1024 * 1024 + 9:
					{
						double b1 = computebvalue(ref piS, (uint)positionblock, 0);
						double b2 = computebvalue(ref piS, (uint)positionblock, 2);
						res = ((b1 != 0) && (b2 != 0)) ? 1 : 0;
					}
					break;
				case 128 * 1024 * 1024 + 10:
					{
						double b1 = computebvalue(ref piS, (uint)positionblock, 0);
						double b2 = computebvalue(ref piS, (uint)positionblock, 2);
						res = ((b1 != 0) || (b2 != 0)) ? 1 : 0;
					}
					break;
				// Not reads its operand from slot 1, not from slot 0.
				case 128 * 1024 * 1024 + 11:
					res = (computebvalue(ref piS, (uint)positionblock, 1) == 0) ? 1 : 0;
					break;
				// Unknown boolean ids go to externbvalueevent. Without a handler the result is 0.
				default:
					if (externbvalueevent != null)
					{
                        bool bres = false;

                        externbvalueevent(piS._iSis[positionblock].id, ref piS, ref bres, (uint)positionblock, (uint)posvalue);

                        res = bres ? 1 : 0;
                    }
                    break;
			}
		}
		return (res);
	}

	/// <summary>
	/// Each event is raised only for ids that have no built-in case, and only when at least one
	/// handler is attached.
	/// </summary>
	public event is_externcycle externcycleevent;
	public event is_externcycleonactivation externcycleeventonactivation;
	public event is_externdebuginfos externdebuginfosevent;
	public event is_externvalue externvalueevent;
	public event is_externbvalue externbvalueevent;

	/// <summary>
	/// Writes newstat into stat. The comparison only skips rewriting the same value, so the effect
	/// is a plain assignment.
	/// </summary>
	public void setstat(ref int stat, int newstat)
    {
        if (stat != newstat)
            stat = newstat;
    }

	/// <summary>
	/// Runs one cycle over all blocks in index order. Key hats fire on edges of the key state, each
	/// block with stat 2 does its work and names a successor, and the successor is marked 1 and
	/// promoted to 2 at once. Because the scan goes on upward, a successor at a higher index runs
	/// in this same cycle, while one at a lower or equal index waits for the next cycle. The key
	/// state is saved at the end for the next edge test.
	/// </summary>
	void is_cycle(ref iscratch._iS piS, ref int first, ref int lastpfc)
	{
		int pos;
		int count;
		int ifranother;
		int bodystart;
        int ntime;
		msystem context;

        // The msystem on the same object decides whether keys come from the local keystats table
        // or from its row of mirandamain.remotekeystats. It also receives the mini console calls.
        context = gameObject.GetComponent<msystem>();

        mirandamain.scratchcycles++;

        count = piS._iSis.Count;
        // One tick count is taken for the whole cycle, so every wait in this cycle measures
        // against the same time.
        ntime = System.Environment.TickCount;
		for (pos = 0; pos < count; pos++)
		{
            int thenext, thestat;

			thenext = piS._iSis[pos].next;
            // stat is read once here, before the key checks. A key hat that fires below therefore
            // still has thestat 0, and it does its work on the next cycle.
            thestat = piS._iSis[pos].stat;

            // key pressed
            if ( (thestat== 0)
                    &&
                (piS._iSis[pos].id == 96*1024*1024+2)
              )
            {
                // pccvalues[1] is the index of the chosen key among the block's options. It is -1
                // when the typed key matched none, and the key>=0 tests then skip the block.
                int key = piS._iSis[pos].pccvalues[1];

                if (context.remotenum == -1)
                {
                    // Pressed fires only on the change from up in the last cycle to down now, so
                    // holding a key starts the script once.
                    if (key>=0 && keystats.keystat[key]!=0
                        && 
                        lastkeystat[key] == 0
                        )
                    {
                        iscratch._iSi iSi = piS._iSis[pos];
                        setstat(ref iSi.stat, 2);
                        piS._iSis[pos] = iSi;
                    }
                }
                else
                {
                    if (key >= 0 && mirandamain.remotekeystats[context.remotenum, key] != 0
                        &&
                        lastkeystat[key] == 0
                        )
                    {
                        iscratch._iSi iSi = piS._iSis[pos];
                        setstat(ref iSi.stat, 2);
                        piS._iSis[pos] = iSi;
                    }
                }
            }

            // key released
            if ( (thestat== 0)
                    &&
                (piS._iSis[pos].id == 96*1024*1024+3)
              )
            {
                int key = piS._iSis[pos].pccvalues[1];

                if (context.remotenum == -1)
                {
                    // Released is the opposite edge: down in the last cycle and up now.
                    if (key>=0 && keystats.keystat[key]==0
                        && 
                        lastkeystat[key] != 0
                        )
                    {
                        iscratch._iSi iSi = piS._iSis[pos];
                        setstat(ref iSi.stat, 2);
                        piS._iSis[pos] = iSi;
                    }
                }
                else
                {
                    if (key >= 0 && mirandamain.remotekeystats[context.remotenum, key] == 0
                        &&
                        lastkeystat[key] != 0
                        )
                    {
                        iscratch._iSi iSi = piS._iSis[pos];
                        setstat(ref iSi.stat, 2);
                        piS._iSis[pos] = iSi;
                    }
                }
            }


            // Only active blocks (stat 2) do work. Stat 0 is idle, and stat 1 marks a block that
            // was activated but not yet promoted.
            if (thestat == 2)
			{
                // tobeactivated is the block to start after this one, or -1 for none. Most cases
                // below set it and drop their own stat back to 0.
                int tobeactivated = -1;
				uint id = piS._iSis[pos].id;

                if ((id >= (256+256)*1024*1024) && (id < (256+256+256)*1024*1024))
				{
                    // python

                    if (_pythonprogs.Count>0)
					{
                        uint th=id-(256+256)*1024*1024-1;

						int i;
						int ii;
						double[] args= new double[128];

						// Arguments are passed as in computevalue, but evaluated against this
						// block's own slots.
						ii = piS._iSis[pos].values.Count;
						for (i = 0; i < ii; i++)
						{
							if (piS._iSis[pos].pccvalues[i]!=-1)
                                args[i] = piS._iSis[pos].pccvalues[i];
							else
								args[i] = computevalue(ref piS, (uint)pos, (uint)i);
						}

						string sprog;


                        for (i = 0; i < ii; i++)
                            AdbFunction.gvarp["arg" + (i + 1).ToString()] = args[i].ToString();

                        sprog = _pythonprogs[0];
                        IPY.prog = sprog;
                        AdbFunction.gvarp["curtime"] = (System.Environment.TickCount/1000.0).ToString();
                        AdbFunction.gvarp["mode"] = (1U+th).ToString();

                        // gotonext is preset to "1". A script that sets it to 0 keeps the block
                        // active, so it runs again next cycle; only a nonzero value hands control
                        // on and sends the block idle.
                        AdbFunction.gvarp["gotonext"] = ("1");
						if (IPY.pythonprepare2("regularblock of " + piS._iSis[pos].name) == 0)
						{
							// pythonstep is called until it returns 0. An exception is logged, and
							// the loop carries on with the next step.
							while(true)
							{
                                try
                                {
                                    if (0 == IPY.pythonstep())
                                        break;
                                }
                                catch(Exception e)
                                {
                                    Debug.LogError(e);

                                }
							};
						}

                        // The program text is cleared after each regular block, so the reporters'
                        // later calls set it again themselves.
                        IPY.prog = "";

                        double gotonext = 0.0;

                        double.TryParse(AdbFunction.gvarp["gotonext"], out gotonext);
                        if (gotonext!=0)
						{
							if (thenext != -1)
								tobeactivated = thenext;

							iscratch._iSi iSi = piS._iSis[pos];
							setstat(ref iSi.stat, 0);

							piS._iSis[pos] = iSi;
						}
					}
				}
				else
				switch (id)
				{
					// The variable was already assigned when this block was activated (see the
					// activation switch below), so here the block only passes control on.
					case 256 * 1024 * 1024:	// set variable
						if (thenext != -1)
							tobeactivated = thenext;
						{
						iscratch._iSi iSi = piS._iSis[pos];
						setstat(ref iSi.stat, 0);
						piS._iSis[pos] = iSi;
						}
						break;

                    // The mini console blocks call into the msystem only when one is present, and
                    // then pass control on like set-variable.
                    case 0x0FFF0001:
                        if (context != null)
                            context.openminiconsole();

                        if (thenext != -1)
                            tobeactivated = thenext;
                        {
                            iscratch._iSi iSi = piS._iSis[pos];
                            setstat(ref iSi.stat, 0);
                            piS._iSis[pos] = iSi;
                        }
                        break;

                    case 0x0FFF0002:
                        if (context != null)
                            context.closeminisconsole();

                        if (thenext != -1)
                            tobeactivated = thenext;
                        {
                            iscratch._iSi iSi = piS._iSis[pos];
                            setstat(ref iSi.stat, 0);
                            piS._iSis[pos] = iSi;
                        }
                        break;

                    case 0x0FFF0003:
                        if (context != null)
                        {
                            string text;
                            // Slot 1 is read as text first, and one pair of surrounding double
                            // quotes is stripped, so a quoted hi prints hi. Text that is null or
                            // empty is read again as a number and printed with four decimals, so 3
                            // shows as 3.0000.
                            text = computestrvalue(ref piS, (uint)pos, 1);
                            if ((text != null) && (text.Length > 0))
                            {
                                if ((text[0] == '"') && (text[(int)text.Length - 1] == '"'))
                                    text = text.Substring(1, text.Length - 2);
                                context.printminiconsole(text);
                            }
                            else
                            {
                                double vtext;
                                vtext = computevalue(ref piS, (uint)pos, 1);
                                context.printminiconsole(vtext.ToString("0.0000"));
                            }
                        }

                        if (thenext != -1)
                            tobeactivated = thenext;
                        {
                            iscratch._iSi iSi = piS._iSis[pos];
                            setstat(ref iSi.stat, 0);
                            piS._iSis[pos] = iSi;
                        }
                        break;

					// Prints slot 1 through iseditor.cout with the same quote stripping. Empty
					// text prints nothing. The successor is chosen before printing.
					case 48 * 1024 * 1024 + 1:
                        if (thenext != -1)
							tobeactivated = thenext;
						{
						iscratch._iSi iSi = piS._iSis[pos];
						setstat(ref iSi.stat, 0);
						piS._iSis[pos] = iSi;
						}

						{
                        string text;

                        text = computestrvalue(ref piS, (uint)pos, 1);
                        if ((text != null) && (text.Length > 0))
                        {
                            if ((text[0] == '"') && (text[(int)text.Length - 1] == '"'))
                                text = text.Substring(1, text.Length - 2);
                            iseditor.cout(text);
                        }
                        }

                        break;

					// Hat blocks do no work of their own. They hand control to the first block
					// below and go idle until started again.
					case 96 * 1024 * 1024 + 1:	// when run
						if (thenext != -1)
							tobeactivated = thenext;
						{
						iscratch._iSi iSi = piS._iSis[pos];
						setstat(ref iSi.stat, 0);
						piS._iSis[pos] = iSi;
						}
						break;

					// A key hat that fired starts its script the same way and then waits, idle,
					// for the next edge.
					case 96 * 1024 * 1024 + 2:
						if (thenext != -1)
							tobeactivated = thenext;
						{
						iscratch._iSi iSi = piS._iSis[pos];
						setstat(ref iSi.stat, 0);
						piS._iSis[pos] = iSi;
						}
						break;

                    case 96 * 1024 * 1024 + 3:
                        {
                            if (thenext != -1)
                                tobeactivated = thenext;
                            {
                                iscratch._iSi iSi = piS._iSis[pos];
                                setstat(ref iSi.stat, 0);
                                piS._iSis[pos] = iSi;
                            }
                        }
                        break;

                    // Wait-until stays active and is tested again each cycle until slot 1 is true;
                    // only then does it move on.
                    case 112 * 1024 * 1024 + 5:
                        {
                            if (computebvalue(ref piS, (uint)pos, 1) != 0)
                            {
                                if (thenext != -1)
                                    tobeactivated = thenext;
                                {
                                    iscratch._iSi iSi = piS._iSis[pos];
                                    setstat(ref iSi.stat, 0);
                                    piS._iSis[pos] = iSi;
                                }
                            }
                        }
                        break;

                    // A wait measures from iSi.time, which was stamped when the block was
                    // activated. Activated at tick 5000 with a duration of 2, it sees an elapsed
                    // time of 2.001 at tick 7001, which passes the strict > test, and moves on.
                    // Until then curtime keeps the elapsed time for the debug panel.
                    case 112 * 1024 * 1024 + 1:
						{
						iscratch._iSi iSi = piS._iSis[pos];

						double tstart=iSi.time;
						double tnow = ntime / 1000.0;
                        // The duration is evaluated again on every cycle, so a duration read from
                        // a variable follows changes to that variable while the wait runs.
                        double duration=computevalue(ref piS, (uint)pos, 1);
                        double elapsed;

						elapsed=tnow-tstart;
						iSi.curtime = elapsed;
						if (elapsed>duration)
						{
							iSi.curtime = 0;
							if (thenext != -1)
								tobeactivated = thenext;

                			setstat(ref iSi.stat, 0);
						}

						piS._iSis[pos] = iSi;
						}
						break;

                    case 112 * 1024 * 1024 + 3:
                        {
                            // If runs its body when true, otherwise (or when the body is empty)
                            // goes straight to its successor; the body's last block rejoins the
                            // successor through links built in warmup.
                            if (computebvalue(ref piS, (uint)pos, 1) != 0)
								{
									int ttobeactivated = piS._iSis[pos].after2;

									if (ttobeactivated != -1)
										tobeactivated = ttobeactivated;
									else
										tobeactivated = thenext;
								}
                            else
                                if (thenext != -1)
                                    tobeactivated = thenext;

                			{
                			    iscratch._iSi iSi = piS._iSis[pos];
                			    setstat(ref iSi.stat, 0);
                			    piS._iSis[pos] = iSi;
                			}
                        }
                        break;

                    // If-else goes to after2 when true and after3 when false, and an empty branch
                    // goes straight to next. Each branch's last block reaches next through the
                    // joins set in is_warmup.
                    case 112 * 1024 * 1024 + 4:
                        {
                            if (computebvalue(ref piS, (uint)pos, 1) != 0)
								{
									int ttobeactivated = piS._iSis[pos].after2;

									if (ttobeactivated != -1)
										tobeactivated = ttobeactivated;
									else
										tobeactivated = thenext;
								}
                            else
								{
									int ttobeactivated = piS._iSis[pos].after3;

									if (ttobeactivated != -1)
										tobeactivated = ttobeactivated;
									else
										tobeactivated = thenext;
								}

                			{
                			    iscratch._iSi iSi = piS._iSis[pos];
                			    setstat(ref iSi.stat, 0);
                			    piS._iSis[pos] = iSi;
                			}
                        }
                        break;

                    case 112 * 1024 * 1024 + 2:
                        {
							// Forever passes control to its body start, or to itself when the body
							// is empty; its next is not read, as the joins of outer blocks change it.
							tobeactivated = piS._iSis[pos].after2 != -1 ? piS._iSis[pos].after2 : pos;

							{
							    iscratch._iSi iSi = piS._iSis[pos];
							    setstat(ref iSi.stat, 0);
							    piS._iSis[pos] = iSi;
							}
                        }
                        break;

                    case 112 * 1024 * 1024 + 6:
                        {
                            // Repeat-until runs its body (or, when empty, itself) while the
                            // condition is false and leaves once it is true.
                            if (computebvalue(ref piS, (uint)pos, 1) == 0)
								{
									int ttobeactivated = piS._iSis[pos].after2;

									if (ttobeactivated != -1)
										tobeactivated = ttobeactivated;
									else
										tobeactivated = pos;
								}
                            else
                                if (thenext != -1)
                                    tobeactivated = thenext;

                			{
                			    iscratch._iSi iSi = piS._iSis[pos];
                			    setstat(ref iSi.stat, 0);
                			    piS._iSis[pos] = iSi;
                			}
                        }
                        break;

					case 112 * 1024 * 1024 + 7:
						{
                            iscratch._iSi iSi = piS._iSis[pos];

                            // extradata counts the body runs. With a count of 3, the repeat enters
                            // its body on visits with extradata 0, 1 and 2, and on the fourth
                            // visit it resets extradata to 0 and leaves. The count is cut to an
                            // integer on each visit, so 2.7 runs the body twice and a count of 0
                            // or less leaves at once.
                            if ((piS._iSis[pos].extradata < (int)computevalue(ref piS, (uint)pos, 1)))
							{
								iSi.extradata++;
								bodystart = piS._iSis[pos].after2;
								if (bodystart != -1)
									tobeactivated = bodystart;
								else
									tobeactivated = pos;
	                		}
							else
							{
								iSi.extradata = 0;
								if (thenext != -1)
									tobeactivated = thenext;
							}

                			setstat(ref iSi.stat, 0);

                			piS._iSis[pos] = iSi;
						}
						break;

                   // Any active block without a built-in case lands here, and tobeactivated stays
                   // -1 unless the handler sets it.
                   default:
                        if (externcycleevent != null)
                        {
                            externcycleevent(piS._iSis[pos].id, ref piS, ref tobeactivated, thenext, pos);
                        }
                        break;
				}

				// Activation marks the successor 1, and some block kinds do their entry work now,
				// before they first run.
				if (tobeactivated != -1)
				{
					iscratch._iSi iSi = piS._iSis[tobeactivated];
					setstat(ref iSi.stat, 1);
					piS._iSis[tobeactivated] = iSi;

                    uint _id = piS._iSis[tobeactivated].id;

                    switch (_id)
                    {
                        // A set-variable block does its assignment on activation, into the
                        // variable that warmup matched by name.
                        case (256 * 1024 * 1024):
                            {
                                int ipos = piS._iSis[tobeactivated].varindex[1];

                                if (ipos != -1)
                                {
                                    iscratch._iVi iVi = piS._iVis[ipos];

                                    // isnum[3] comes from slot 3's typed text, not from any block
                                    // plugged into it. Typed "12" stores the number 12 and typed
                                    // "hello" stores text. A slot with a plugged block and empty
                                    // text counts as numeric, because an empty string passes
                                    // isnum.
                                    if ((uint)piS._iSis[tobeactivated].isnum[3] != 0)
                                    {
                                        iVi.value=computevalue(ref piS, (uint)tobeactivated, 3);
                                        iVi.isnum = 1;
                                        piS._iVis[ipos] = iVi;
                                    }
                                    else
                                    {
                                        iVi.svalue= computestrvalue(ref piS, (uint)tobeactivated, 3);
                                        iVi.isnum = 0;
                                        piS._iVis[ipos] = iVi;
                                    }
                                }
                            }
                            break;

                        // Entering a wait stamps its start time in seconds and clears curtime. iSi
                        // is the copy taken above, which already holds stat 1, so writing it back
                        // keeps the activation.
                        case (112 * 1024 * 1024 + 1):
                            iSi.curtime = 0;
                            iSi.time = ntime / 1000.0;
                            piS._iSis[tobeactivated] = iSi;
                            break;

                        default:
                            if (externcycleeventonactivation != null)
                            {
                                externcycleeventonactivation(piS._iSis[tobeactivated].id, ref piS, ref tobeactivated, thenext, pos);
                            }
                            break;
                    }
                }

				// Promotion runs after each active block, not once at the end of the cycle, so a
				// block marked by any earlier block in this cycle is active by now.
				for (ifranother = 0; ifranother < count; ifranother++)
				{
					if (piS._iSis[ifranother].stat == 1)
					{
						iscratch._iSi iSi = piS._iSis[ifranother];
						setstat(ref iSi.stat, 2);
						piS._iSis[ifranother] = iSi;
					}
				}
			}
			piS.step = 0;
            if (first == 0)
            {
                double dpfc = (ntime - lastpfc) / (1000.0);
                piS.cycletime = dpfc;
            }
            else
                first = 0;
            lastpfc = ntime;
            piS.cycles++;
        }
        // The key snapshot is taken after all blocks have run, from the same source the key hats
        // read.
        if (context.remotenum == -1)
        {
            for (pos = 0; pos < 41; pos++)
            {
                lastkeystat[pos] = keystats.keystat[pos];
            }
        }
        else
        {
            for (pos = 0; pos < 41; pos++)
            {
                lastkeystat[pos] = mirandamain.remotekeystats[context.remotenum, pos];
            }
        }
    }

	int isnum(String s)
	{
		int i;

		for (i = 0; i < (int)s.Length; i++)
			if ("0123456789.-".IndexOf(s[i]) < 0)
				return (0);
		return (1);
	}

	/// <summary>
	/// Splits str at sep and drops the empty pieces, so "a;;b;" gives a and b. A piece's index
	/// therefore counts only the non-empty pieces.
	/// </summary>
	private List<string> parse(string str, char sep)
	{
		int i;
		int ii;
		List<string> res = new List<string>();
		string w = "";

		for(i=0,ii=str.Length;i<=ii;i++)
		{
			if ((i==ii)||(str[i]==sep))
			{
				if (w.Length>0)
					res.Add(w);
				w = "";
			}
			else
				w += str[i].ToString();

		}
		return(res);
	}

    /// <summary>
    /// Turns the first comma into a point and then parses with the '.' culture, so "3,5" becomes
    /// 3.5 and ",5" becomes 0.5. Text that still fails to parse gives 0.
    /// </summary>
    double todouble(string s)
    {
        double rv = 0.0;
        int pcomma = s.IndexOf(',');

        if (pcomma >= 0)
        {
            string s2;

            s2 = "";
            if (pcomma > 0)
                s2 = s.Substring(0, pcomma);
            s2 += ".";
            if (pcomma < s.Length - 1)
                s2 += s.Substring(pcomma + 1);

            s = s2;
        }

        Double.TryParse(s, NumberStyles.Float, customCulture, out rv);

        return (rv);
    }


    /// <summary>
    /// Prepares the program for a run or an export. It resets the Python state and the variables,
    /// fills each block's per-slot lists from its typed values, sets next from after, adds loop
    /// back-edges, starts the when-run hats, and joins the ends of if bodies to the block after the
    /// if. The generators read the links and the per-slot option indexes, so the exports call this
    /// first. Returns 0.
    /// </summary>
    private int is_warmup(ref iscratch._iS piS)
	{
		int    pos;
		int    count;
		int    i;
		int    ii;
		int    j;

		// Drops any Python machine left from an earlier run.
		if (IPY != null)
			if (IPY.machine != null)
				IPY.machine = null;

		// The program name list is rebuilt from the object's children further down.
		_pythonprogs = new List<string>();

		piS.cycletime=0;
		piS.cycles = 0;

		// Every variable starts as the number 0 with empty text.
		count=piS._iVis.Count;
		for (i=0;i<count;i++)
		{
			iscratch._iVi  iVi = piS._iVis[i];
			iVi.value = 0;
			iVi.isnum = 1;
			iVi.svalue = "";
			piS._iVis[i] = iVi;
		}

		count = piS._iSis.Count;
		for (pos = 0; pos < count; pos++)
		{
			// Each value slot appends one entry to varindex, isnum, pcvalues and pccvalues, so
			// slot i's entries sit at index i when these lists start empty.
			ii = piS._iSis[pos].values.Count;
			for (i = 0; i < ii; i++)
			{
				piS._iSis[pos].varindex.Add(-1);

                // Any Python-backed block adds the scratchblockname of every scratchinterface
                // child that has a non-empty name, once per slot of that block, so names can
                // repeat. Only _pythonprogs[0] is ever read.
                if (piS._iSis[pos].id >= (256+256)*1024*1024 &&piS._iSis[pos].id < (256+256+256)*1024*1024)
				{
					scratchinterface[]sf;
					int iii;

					sf = gameObject.GetComponentsInChildren<scratchinterface>();
					if (sf != null)
					if (sf.Length != 0)
					{
						for (iii = 0; iii < sf.Length; iii++)
						{
							if (sf[iii].scratchblockname.Length > 0)
								_pythonprogs.Add(sf[iii].scratchblockname);
						}
					}
				}

				// A set-variable block finds its variable by the name in slot 1, ignoring case,
				// and stores the index in the varindex entry of every slot. Later code reads only
				// varindex[1].
				if ((piS._iSis[pos].id == 256 * 1024 * 1024) && 
                        ((int)piS._iSis[pos].values.Count>1))
				{
                    string label = piS._iSis[pos].values[1];

                    for (j = 0; j < piS._iVis.Count; j++)
					{
                        string label2 = piS._iVis[j].name;

						if (String.Compare(label, label2, StringComparison.OrdinalIgnoreCase) == 0)
						{
							piS._iSis[pos].varindex[i] = j;

							break;
						}
					}
				}

                // Numeric-looking text is parsed once here into pcvalues, so computevalue never
                // parses text at run time. Other text gets 0 and isnum 0.
                if (isnum(piS._iSis[pos].values[i]) != 0)
				{
					piS._iSis[pos].isnum.Add(1);
					piS._iSis[pos].pcvalues.Add(todouble(piS._iSis[pos].values[i]));
				}
				else
				{
					piS._iSis[pos].isnum.Add(0);
					piS._iSis[pos].pcvalues.Add(0.0);
				}
				// pccvalues starts at -1, meaning no option, and is set below when the text
				// matches an option.
				piS._iSis[pos].pccvalues.Add(-1);
				}

                // The block name is split into units, and unit i's options, separated by ';', are
                // compared with slot i's text, ignoring case. A match stores the option's
                // position, so text "right" among options "left;right" gives 1. When several
                // options match, the last one wins.
                List<iscratch._iSu> iSus = new List<iscratch._iSu>();
                iscratch.iS_parseblockname(piS._iSis[pos].name, ref iSus);
                int unitcount;

                unitcount = iSus.Count;
                for (i = 0; i < unitcount; i++)
				{
                    if (iSus[i].options.Length > 0)
					{
						List<string> s=parse(iSus[i].options,';');

						ii=s.Count;
						for(j=0;j<ii;j++)
						{
							if (String.Compare(s[j], piS._iSis[pos].values[i], StringComparison.OrdinalIgnoreCase) == 0)
								piS._iSis[pos].pccvalues[i]=j;
						}
					}
				}

	}

    // All blocks go idle with no successor before the links are rebuilt.
    count = piS._iSis.Count;
    for (pos = 0; pos < count; pos++)
    {
      	iscratch._iSi iSi = piS._iSis[pos];

			iSi.lastdebuginfos = "";
			iSi.next = -1;
			setstat(ref iSi.stat, 0);

		piS._iSis[pos] = iSi;
	}

	// By default control passes to the block below (after). The passes that follow change next
	// only where a loop or an if needs it.
	count = piS._iSis.Count;
	for (pos = 0; pos < count; pos++)
    {
      	iscratch._iSi iSi = piS._iSis[pos];

			iSi.next = iSi.after;
		piS._iSis[pos] = iSi;
	}

	// Loops get their back-edges before the if joins run, so an if that ends a loop body already
	// has the loop as its next when it is joined.
	count = piS._iSis.Count;
	for (pos = 0; pos < count; pos++)
	{
        int type = piS._iSis[pos].type;

		switch (type)
		{
			// when run
			case 1:
                // Only the when-run hat starts active. Key hats stay idle until is_cycle sees
                // their key edge.
                uint id = piS._iSis[pos].id;

                if (id == (96 * 1024 * 1024 + 1))
                {
                    iscratch._iSi iSi = piS._iSis[pos];
                    setstat(ref iSi.stat, 2);
                    piS._iSis[pos] = iSi;
                }
				break;

			// repeat
			case 7:
			{
                iscratch._iSi iSi = piS._iSis[pos];

                int next1 = iSi.after2;
				// A repeat keeps next as its exit; the last body block links back to the repeat.
				if (next1 != -1)
				{
					int nextprev;
					do
					{
						nextprev = next1;
						next1 = piS._iSis[next1].after;
					}
					while (next1 != -1);
					iscratch._iSi lastblock = piS._iSis[nextprev];
					lastblock.next = pos;
					piS._iSis[nextprev] = lastblock;
					piS._iSis[pos] = iSi;
				}
			}
			break;

			// forever
			case 8:
			{
                iscratch._iSi iSi = piS._iSis[pos];

                // A forever with no body points next at itself; otherwise its body's last block
                // links back to it. extradata is cleared as well.
                int next1 = iSi.after2;
				if (next1 == -1)
					iSi.next = pos;
				else
				{
					int nextprev;
					do
					{
						nextprev = next1;
						next1 = piS._iSis[next1].after;
					}
					while (next1 != -1);
                    iscratch._iSi lastblock = piS._iSis[nextprev];
					lastblock.next = pos;
					piS._iSis[nextprev] = lastblock;
				}
				iSi.extradata = 0;

				piS._iSis[pos] = iSi;

				break;
			}
		}
	}
	// Joining repeats until a pass leaves nothing unresolved, for at most 100 passes. The last
	// block of each if body gets the if's next, and a -1 there is counted, because an if that ends
	// an outer if body only gets its next once the outer if is joined, which can come later in the
	// pass or in the next one. An if whose next stays -1, such as one ending a script, keeps the
	// count above zero, so all 100 passes then run.
	int unresolved=0;
	int passes=0;

	do
	{
		unresolved=0;

		count = piS._iSis.Count;
		for (pos = 0; pos < count; pos++)
		{
			int type = piS._iSis[pos].type;

			switch(type)
			{
				case 5: // if
				case 6: // ifelse

                    if (piS._iSis[pos].after2!=-1)
					{
                        int next1 = piS._iSis[pos].after2;
						int next1prev;

						do
						{
							next1prev = next1;
							next1 = piS._iSis[next1].after;
						}
						while (next1!=-1);

                        iscratch._iSi iSi = piS._iSis[next1prev];

                        // The body end takes the if's next even when it is still -1, and a later
                        // pass overwrites it once the if itself has been joined.
                        if (piS._iSis[pos].next == -1)
							unresolved++;
						iSi.next = piS._iSis[pos].next;

						piS._iSis[next1prev] = iSi;
					}


				// If-else joins its else body's last block the same way; plain ifs skip this step.
				if (type == 6 && piS._iSis[pos].after3 != -1)
				{
					int next1 = piS._iSis[pos].after3;
					int next1prev;

					do
					{
						next1prev = next1;
						next1 = piS._iSis[next1].after;
					}
					while (next1!=-1);

                    iscratch._iSi iSi = piS._iSis[next1prev];

                    if (piS._iSis[pos].next == -1)
						unresolved++;
					iSi.next = piS._iSis[pos].next;

					piS._iSis[next1prev] = iSi;
				}
				break;
			}
		}

        if (unresolved <= 0)
            break;
    }
    while (++passes < 100);

			return(0);
	}

	// Use this for initialization
	void Start()
	{
    	customCulture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
    	customCulture.NumberFormat.NumberDecimalSeparator = ".";

        is_initprog();
        // first=1 makes the first running FixedUpdate call is_warmup.
        first = 1;

        // The program is saved and loaded with its system.
        msystem M = gameObject.GetComponent<msystem>();
        if (M)
        {
            M.externsave += save;
            M.externload += load;
        }
    }

    /// <summary>
    /// Appends this program's bytes to buff through mirandamain and always reports success.
    /// </summary>
    public bool save(ref byte[] buff)
    {
        mirandamain.push(ref buff, mirandamain.programtobytes(myiS));
        return true;
    }

    /// <summary>
    /// Reads the program back from buff at pos, which the reader advances, and returns the reader's
    /// result.
    /// </summary>
    public bool load(ref byte[] buff, ref int pos)
    {
        return mirandamain.bytestoiS(buff, ref pos, ref myiS);
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Drives the interpreter on the physics tick. While the program is running and either not
    /// paused or asked for a single step, one cycle runs, preceded by is_warmup on the first cycle
    /// after run(). step is cleared afterwards, so a step request runs exactly one cycle.
    /// </summary>
    void FixedUpdate()
    {
		if (myiS.runing!=0)
		{
        	if ((myiS.pause==0)||(myiS.step!=0))
        	{
        		if (first!=0)
                	is_warmup(ref myiS);

   				is_cycle(ref myiS, ref first, ref lastpfc);

    			myiS.step = 0;

				// When a Text is set, the debug panel is rebuilt from all blocks after every
				// cycle.
				if (debugtxt)
					debugtxt.text = debuginfos();

        	}
		}
    }

	// The debug info of the program's blocks, one "block: info" line each.
	string debuginfos()
	{
		string r = "";
		for (int pos = 0; pos < myiS._iSis.Count; pos++)
		{
			string info = is_getdebuginfo(ref myiS._iSis, ref myiS._iVis, pos);
			if (info.Length > 0)
				r += string.Concat(myiS._iSis[pos].values).Trim() + ": " + info + "\n";
		}
		return r;
	}

    /// <summary>
    /// True only when there is at least one block and runing is exactly 1.
    /// </summary>
    public bool isrunning()
    {
        if ((hasprogram() == false) || (myiS.runing!=1))
            return (false);

        return (true);
    }

    public bool hasprogram()
    {
        if ((myiS._iSis != null) && (myiS._iSis.Count>0))
            return (true);

        return (false);
    }

    /// <summary>
    /// Starts the program. It fixes the option language once per program, clears the per-slot
    /// lists, and sets first and runing so that the next FixedUpdate warms up and runs. Block
    /// states and variables are reset by that warmup, not here.
    /// </summary>
    public void run()
	{
        if (myiS.optionlangfixed==0)
        {
            iseditor.iS_fixoptions(ref myiS, gameObject);
            myiS.optionlangfixed = 1;
        }

        // pleaserefreshpanelobject is set to 10 both when the program starts and when it stops.
        mirandamain.pleaserefreshpanelobject = 10;

		is_clean(ref myiS);

   		first = 1;

        myiS.runing =1;

        msystem context = gameObject.GetComponent<msystem>();

        if (context !=null)
            context.progmondechange(true);

    }

    /// <summary>
    /// Stops cycling and clears the debug panel. Blocks keep their states until the next run's
    /// warmup.
    /// </summary>
    public void stop()
	{
        mirandamain.pleaserefreshpanelobject = 10;

        msystem context = gameObject.GetComponent<msystem>();

        if (context !=null)
            context.progmondechange(false);

        myiS.runing =0;

		if (debugtxt)
			debugtxt.text = "";
    }

    /// <summary>
    /// Builds a 16-character id from digits and lowercase letters. The exported JSON uses these ids
    /// to name blocks and variables.
    /// </summary>
    string randomstring()
    {
        string charstring = "0123456789abcdefghijklmnopqrstuvwxyz";
        string rv = "";
        int i;

        for(i=0;i<16;i++)
            rv+=charstring[(int)UnityEngine.Random.Range(0f,(float)(charstring.Length-1))];

        return(rv);
    }

    /// <summary>
    /// Coroutine that, for the first selected object and the two device names it matches, reads the
    /// firmware text into mpfw and then sets load1end. The file read itself is synchronous; the
    /// yield only splits the coroutine across frames.
    /// </summary>
    static public IEnumerator pleaseload1()
    {
        midevice context;

        context = mirandamain.selectedObjects[0].GetComponent<midevice>();

        if (context != null)
        {
            if ((context.devicename=="Codok")||(context.devicename=="Maqueen"))
            {
                mpfw=System.IO.File.ReadAllText(Application.streamingAssetsPath + "/mpfw.bytes");
                yield return null;
            }
        }

        load1end=1;
    }

    /// <summary>
    /// Maps block ids to the opcode names written into the project JSON. Unknown ids give an empty
    /// name.
    /// </summary>
    string opcode(uint id)
    {
        string res="";

        switch (id)
        {
            case (256*1024*1024):
                res = "data_setvariableto";
                break;
            case (112*1024*1024+7):
                res = "control_repeat";
                break;
            case (112*1024*1024+6):
                res = "control_repeat_until";
                break;
            case (112*1024*1024+5):
                res = "control_wait_until";
                break;
            case (112*1024*1024+1):
                res = "control_wait";
                break;
            case (128*1024*1024+12):
                res = "operator_random";
                break;
            case (112*1024*1024+3):
                res = "control_if";
                break;
            case (112*1024*1024+4):
                res = "control_if_else";
                break;
            case (112*1024*1024+2):
                res = "control_forever";
                break;

            case (128*1024*1024+2):
                res = "operator_add";
                break;
            case (128*1024*1024+3):
                res = "operator_subtract";
                break;
            case (128*1024*1024+4):
                res = "operator_multiply";
                break;
            case (128*1024*1024+5):
                res = "operator_divide";
                break;

            case (128*1024*1024+11):
                res = "operator_not";
                break;
            case (128*1024*1024+6):
                res = "operator_lt";
                break;
            case (128*1024*1024+7):
                res = "operator_equals";
                break;
            case (128*1024*1024+8):
                res = "operator_gt";
                break;
            case (128*1024*1024+9):
                res = "operator_and";
                break;
            case (128*1024*1024+10):
                res = "operator_or";
                break;

            case (224*1024*1024):
                res = "mcore.mcore_detect_external_ultrasonic";
                break;

            // Both LED ids share one opcode, and getfields tells them apart by LED_POSTION.
            case (224*1024*1024+9):
                res = "mcore.mcore_show_led";
                break;
            case (224*1024*1024+10):
                res = "mcore.mcore_show_led";
                break;

            case (224*1024*1024+8):
                res = "mcore.mcore_move_wheel_speed";
                break;

            // Both line follower ids share one opcode and differ in their LINEFOLLOW_STATE field.
            case (224*1024*1024+1):
                res = "mcore.mcore_event_external_linefollower";
                break;
            case (224*1024*1024+2):
                res = "mcore.mcore_event_external_linefollower";
                break;

            case (96*1024*1024+1):
                res = "mcore.mcore_when_board_launch";
                break;
        }

        return (res);
    }

    /// <summary>
    /// Writes a substack input: after2 for pos 2 and after3 for pos 3. It writes an empty id when
    /// the branch is empty or pos is any other value.
    /// </summary>
    private void arg2(int blocknum, int pos, string name, ref string result, List<string> blkstringid)
    {
        result += "\"" + name + "\":[3,\"";

        switch (pos)
        {
            case 2:
                if (myiS._iSis[blocknum].after2 != -1)
                    result += blkstringid[myiS._iSis[blocknum].after2];
                break;
            case 3:
                if (myiS._iSis[blocknum].after3 != -1)
                    result += blkstringid[myiS._iSis[blocknum].after3];
                break;
        }

        result += "\"]";
    }

    /// <summary>
    /// Reads slot pos's typed text as a float, ignoring any block plugged into the slot. Text that
    /// does not parse gives 0.
    /// </summary>
    private float argval(int blocknum, int pos)
    {
        float rv = 0;

        float.TryParse(myiS._iSis[blocknum].values[pos], out rv);

        return (rv);
    }

    /// <summary>
    /// Writes a colour input as "#" followed by six upper-case hex digits, so 0xFF7F00 becomes
    /// #FF7F00.
    /// </summary>
    private void arghex(int blocknum, string name, ref string result, uint val)
    {
        result += "\"" + name + "\":[1,[9,\"#";

        result += val.ToString("X6");

        result += "\"]]";

    }

    /// <summary>
    /// Writes one input. Typed text becomes [1,[4,"text"]], a variable reporter becomes a reference
    /// to the variable by name and id, and any other block becomes a reference to that block's id.
    /// </summary>
    private void arg(int blocknum, int pos, string name, ref string result, List<string> blkstringid, List<string> varsstringid)
    {
        int tpos;

        tpos=myiS._iSis[blocknum].valuesblock[pos];
        if (tpos == -1)
        {
            result += "\"" + name + "\":[1,[4,\"";
            result += myiS._iSis[blocknum].values[pos];
            result += "\"]]";
        }
        else
        {
            if ((myiS._iSis[tpos].id > (1024 * 1024 * 256)) && (myiS._iSis[tpos].id < (256+256)*1024 * 1024))
            {
                uint ivar;

                // Variable reporter ids are 256*1024*1024 plus one more than the variable index.
                // Subtracting 256*1024*1024+1 therefore gives the index into both _iVis and
                // varsstringid.
                ivar = myiS._iSis[tpos].id - (1024 * 1024 * 256 + 1);
                result += "\"" + name + "\":[3,[12,\"";
                result += myiS._iVis[(int)ivar].name;
                result += "\",\"";
                result += varsstringid[(int)ivar];
                result += "\"],[5,\"1\"]]";
            }
            else
            {
                result += "\"" + name + "\":[3,\"";
                result += blkstringid[tpos];
                result += "\"]";
            }
        }
    }

    /// <summary>
    /// Builds the inputs part of one block's JSON from its slots. The slot numbers follow each
    /// block's layout: repeat's count is slot 1, and the operators use slots 0 and 2. Ids not
    /// listed get no inputs.
    /// </summary>
    string getinputs(int blocknum, List<string> blkstringid, List<string> varsstringid)
    {
        string res="";

        switch(myiS._iSis[blocknum].id)
        {
            //data_setvariableto
            case (256*1024*1024):
                arg(blocknum,3,"VALUE",ref res,blkstringid,varsstringid);
                break;

            // mcore.mcore_show_led
            case (224*1024*1024+9):
            case (224*1024*1024+10):
                {
                    // Percentages become 0 to 255 channel values, cut to integers. 100, 50 and 0
                    // give 255, 127 and 0, which pack as 0xFF7F00.
                    float r = argval(blocknum, 1) * 255 / 100.0f;
                    float g = argval(blocknum, 3) * 255 / 100.0f;
                    float b = argval(blocknum, 5) * 255 / 100.0f;

                    uint rgb = ((uint)r) << 16 | ((uint)g) << 8 | (uint)b;

                    arghex(blocknum, "COLOR", ref res, rgb);
                }
                break;

            case (112*1024*1024+7):
                arg(blocknum,1,"TIMES",ref res,blkstringid,varsstringid);
                if (res.Length>0)
                    res+=",";
                arg2(blocknum,2,"SUBSTACK",ref res,blkstringid);
                break;

            case (112*1024*1024+6):
                arg(blocknum, 1, "CONDITION", ref res, blkstringid, varsstringid);
                if (res.Length > 0)
                    res += ",";
                arg2(blocknum, 2, "SUBSTACK", ref res, blkstringid);
                break;

            case (112*1024*1024+5):
                arg(blocknum, 1, "CONDITION", ref res, blkstringid, varsstringid);
                break;

            case (112*1024*1024+1):
                arg(blocknum, 1, "DURATION", ref res, blkstringid, varsstringid);
                break;

            //operator_random
            case (128*1024*1024+12):
                arg(blocknum,1,"FROM",ref res,blkstringid,varsstringid);
                if (res.Length>0)
                    res+=",";
                arg(blocknum,3,"TO",ref res,blkstringid,varsstringid);
                break;

            case (112*1024*1024+3):
                arg(blocknum,1,"CONDITION",ref res,blkstringid,varsstringid);
                if (res.Length>0)
                    res+=",";
                arg2(blocknum,2,"SUBSTACK",ref res,blkstringid);
                break;

            case (112*1024*1024+4):
                arg(blocknum,1,"CONDITION",ref res,blkstringid,varsstringid);
                if (res.Length>0)
                    res+=",";
                arg2(blocknum,2,"SUBSTACK",ref res,blkstringid);
                if (res.Length>0)
                    res+=",";
                arg2(blocknum,3,"SUBSTACK2",ref res,blkstringid);
                break;

            case (112*1024*1024+2):
                arg2(blocknum,2,"SUBSTACK",ref res,blkstringid);
                break;

            case (128*1024*1024+2):
            case (128*1024*1024+3):
            case (128*1024*1024+4):
            case (128*1024*1024+5):
                arg(blocknum,0,"NUM1",ref res,blkstringid,varsstringid);
                if (res.Length>0)
                    res+=",";
                arg(blocknum,2,"NUM2",ref res,blkstringid,varsstringid);
                break;

            case (128*1024*1024+6):
            case (128*1024*1024+7):
            case (128*1024*1024+8):
                arg(blocknum,0,"OPERAND1",ref res,blkstringid,varsstringid);
                if (res.Length>0)
                    res+=",";
                arg(blocknum,2,"OPERAND2",ref res,blkstringid,varsstringid);
                break;

            // The left power comes from slot 3 and the right power from slot 1.
            case (224*1024*1024+8):
                arg(blocknum, 3, "POWER_LEFT", ref res, blkstringid, varsstringid);
                if (res.Length > 0)
                    res += ",";
                arg(blocknum, 1, "POWER_RIGHT", ref res, blkstringid, varsstringid);
                break;


            case (128*1024*1024+9):
                arg(blocknum,0,"OPERAND1",ref res,blkstringid,varsstringid);
                if (res.Length>0)
                    res+=",";
                arg(blocknum,2,"OPERAND2",ref res,blkstringid,varsstringid);
                break;

            case (128*1024*1024+10):
                arg(blocknum,0,"OPERAND1",ref res,blkstringid,varsstringid);
                if (res.Length>0)
                    res+=",";
                arg(blocknum,2,"OPERAND2",ref res,blkstringid,varsstringid);
                break;

            case (128*1024*1024+11):
                arg(blocknum,1,"OPERAND",ref res,blkstringid,varsstringid);
                break;
        }

        return(res);
    }

    /// <summary>
    /// Builds the fields part. A set-variable names its variable, and the listed hardware blocks
    /// write fixed field values. Unlisted ids get no fields.
    /// </summary>
    string getfields(int blocknum, List<string> blkstringid, List<string> varsstringid)
    {
        string res="";
        int i,j;

        switch(myiS._iSis[blocknum].id)
        {
            //data_setvariableto
            case (256*1024*1024):
                string label;

                label=myiS._iSis[blocknum].values[1];
                // This lookup compares names exactly, including case. When no name matches, no
                // VARIABLE field is written.
                for(j=0;j<myiS._iVis.Count;j++)
                {
                    if (myiS._iVis[j].name==label)
                        break;
                }
                if (j<myiS._iVis.Count)
                {
                    i = j;
                    if (i != -1)
                    {
                        res = "\"VARIABLE\":[\"";
                        res += myiS._iVis[i].name;
                        res += "\",\"";
                        res += varsstringid[i];
                        res += "\"]";
                    }
                }
                break;

            // mcore.mcore_detect_external_ultrasonic
            case (224*1024*1024):
                res = "\"PORT\":[\"3\",null]";
                break;
            // mcore.mcore_show_led
            case (224*1024*1024+10):
                res = "\"LED_POSTION\":[\"2\",null]";
                break;

            case (224*1024*1024+9):
                res = "\"LED_POSTION\":[\"1\",null]";
                break;
            // mcore.mcore_event_external_linefollower
            case (224*1024*1024+1):
                res = "\"PORT\":[\"2\",null],\"LINEFOLLOW_STATE\":[\"1\",null],\"BLACK_WHITE\":[\"1\",null]";
                break;
            case (224*1024*1024+2):
                res = "\"PORT\":[\"2\",null],\"LINEFOLLOW_STATE\":[\"2\",null],\"BLACK_WHITE\":[\"1\",null]";
                break;
        }

        return(res);
    }

    /// <summary>
    /// Appends one block as "id":{...}. parent is the block above (before) and next is the block
    /// below (after), followed by inputs and fields. Only type 1 hats are marked topLevel and carry
    /// their x and y position.
    /// </summary>
    public void generateoneblock(int c, ref string result, List<string> blkstringid, List<string> varsstringid)
    {
        result += "\n";

        result += "\""+blkstringid[c]+"\":{\"opcode\":\"";
        result += opcode(myiS._iSis[c].id)+"\"";
        result += ",\"parent\":";
        if (myiS._iSis[c].before==-1)
            result+="null";
        else
        {
            result+="\"";
            result+=(blkstringid[myiS._iSis[c].before]);
            result+="\"";
        }

        result+=",\"next\":";
        if (myiS._iSis[c].after==-1)
            result+="null";
        else
        {
            result+="\"";
            result+=(blkstringid[myiS._iSis[c].after]);
            result+="\"";
        }

        result+=",\"inputs\":{";

        result+=getinputs(c, blkstringid, varsstringid);
        result+="},\"fields\":{";
        result+=getfields(c, blkstringid, varsstringid);
        result += "},\"shadow\":false,\"topLevel\":";
        if (myiS._iSis[c].type == 1)
        {
            result += "true";
            result += ",\"x\":";
            result += myiS._iSis[c].x.ToString();
            result += ",\"y\":";
            result += myiS._iSis[c].y.ToString();
        }
        else
        {
            result += "false";
        }
        result+="}";
    }

    /// <summary>
    /// Writes each variable as "id":["name",0], comma separated, in _iVis order so that the
    /// varsstringid indexes match.
    /// </summary>
    string getvariables(List<string> varsstringid)
    {
        string res="";
        int i;

        for(i=0;i<(int)myiS._iVis.Count;i++)
        {
            if (i > 0)
                res += ",";
            res += "\""+varsstringid[i] + "\":[\"" + myiS._iVis[i].name + "\",0]";
        }

        return(res);
    }

    /// <summary>
    /// Writes slot posvalue of block pos as a Python condition. Comparisons use generatevalue for
    /// their operands, while and, or and not recurse here. An empty slot writes nothing, and an
    /// unknown id writes just "()".
    /// </summary>
    public void generatebvalue(int pos,int posvalue,ref string result)
    {
        int tpos;

        tpos = myiS._iSis[(int)pos].valuesblock[(int)posvalue];
        if (tpos != -1)
        {
            // A block in a slot is bracketed, so (1+2)*3 and not (a and b) keep their order.
            result+="(";
             switch(myiS._iSis[tpos].id)
            {
                case (128*1024*1024+6):
                generatevalue(tpos,0,ref result);
                result+="<";
                generatevalue(tpos,2,ref result);
                break;

                case (128*1024*1024+7):
                generatevalue(tpos,0,ref result);
                result+="==";
                generatevalue(tpos,2,ref result);
                break;

                case (128*1024*1024+8):
                generatevalue(tpos,0,ref result);
                result+=">";
                generatevalue(tpos,2,ref result);
                break;
                case (128*1024*1024+9):
                generatebvalue(tpos,0,ref result);
                result+=" and ";
                generatebvalue(tpos,2,ref result);
                break;
                case (128*1024*1024+10):
                generatebvalue(tpos,0,ref result);
                result+=" or ";
                generatebvalue(tpos,2,ref result);
                break;
                case (128*1024*1024+11):
                result+="not ";
                generatebvalue(tpos,1,ref result);
                break;
            	case (512 * 1024 * 1024 + 3):
					result += "leftlinesensor()";
					break;
				case (512 * 1024 * 1024 + 4):
					result += "rightlinesensor()";
					break;
			}
            result+=")";
        }
    }

    /// <summary>
    /// Writes the option index that is_warmup stored for the slot, for example 2 for the third
    /// option, or -1 when nothing matched.
    /// </summary>
    public void generatepcvalue(int pos, int posvalue,ref string result)
    {
        result+=(myiS._iSis[pos].pccvalues[posvalue]).ToString();
    }

    /// <summary>
    /// C counterpart of generatebvalue. &amp;&amp;, || and ! replace the Python words, operands go
    /// through generatecvalue, and a few hardware ids become fixed expressions. digitalRead takes
    /// the option index stored for the block's slot 1.
    /// </summary>
    public void generatecbvalue(int pos,int posvalue,ref string result)
    {
        int tpos;

        tpos = myiS._iSis[(int)pos].valuesblock[(int)posvalue];
        if (tpos != -1)
        {
            result+="(";
             switch(myiS._iSis[tpos].id)
            {
                case (128*1024*1024+6):
                generatecvalue(tpos,0,ref result);
                result+="<";
                generatecvalue(tpos,2,ref result);
                break;

                case (128*1024*1024+7):
                generatecvalue(tpos,0,ref result);
                result+="==";
                generatecvalue(tpos,2,ref result);
                break;

                case (128*1024*1024+8):
                generatecvalue(tpos,0,ref result);
                result+=">";
                generatecvalue(tpos,2,ref result);
                break;
                case (128*1024*1024+9):
                generatecbvalue(tpos,0,ref result);
                result+=" && ";
                generatecbvalue(tpos,2,ref result);
                break;
                case (128*1024*1024+10):
                generatecbvalue(tpos,0,ref result);
                result+=" || ";
                generatecbvalue(tpos,2,ref result);
                break;
                case (128*1024*1024+11):
                result+="! ";
                generatecbvalue(tpos,1,ref result);
                break;
            	case (224 * 1024 * 1024 + 1):
					result += "(linefollower_2.readSensors()&1)";
					break;
				case (224 * 1024 * 1024 + 2):
					result += "(linefollower_2.readSensors()&2)";
					break;
				case (512 * 1024 * 1024 + 3):
					result += "1";
					break;
				case (512 * 1024 * 1024 + 4):
					result += "0";
					break;
				case (512 * 1024 * 1024 + 5):
					result += "digitalRead(";
					generatepcvalue(tpos, 1, ref result);
					result += ")";
					break;
            }
            result+=")";
        }
    }

    /// <summary>
    /// Writes slot posvalue as a Python expression. Typed text is written as it stands, a variable
    /// as __ and its index, and any block in brackets. A multiply holding an add of 2 and 3 in slot
    /// 0 and 4 in slot 2 writes ((2+3)*4).
    /// </summary>
    public void generatevalue(int pos,int posvalue,ref string result)
    {
        int tpos;
        uint id;

        tpos=myiS._iSis[pos].valuesblock[posvalue];
        if (tpos == -1)
        {
            result+=myiS._iSis[pos].values[posvalue];
        }
        else
        {
            result+="(";
            id=myiS._iSis[tpos].id;

            // Id 256*1024*1024+1 writes __0, matching the globals that scratchtopython and
            // scratchtoc declare for each variable.
            if ((id > (1024 * 1024 * 256)) && (id < (256+256)*1024 * 1024))
            {
                id-=(1024*1024*256+1);
                result+="__"+id.ToString();
            }
            else
            {
                switch (myiS._iSis[tpos].id)
                {
                    case (128*1024*1024+12):
                        // The prelude's randomint; its bounds are written by generatevalue, nested
                        // blocks included.
                        result+="random.randomint(";
                        generatevalue(tpos,1,ref result);
                        result+=",";
                        generatevalue(tpos,3,ref result);
                        result+=")";
                        break;

                    case (128*1024*1024+2):
                        generatevalue(tpos,0,ref result);
                        result+="+";
                        generatevalue(tpos,2,ref result);
                    break;

                    case (128*1024*1024+3):
                        generatevalue(tpos,0,ref result);
                        result+="-";
                        generatevalue(tpos,2,ref result);
                    break;
                    case (128*1024*1024+4):
                        generatevalue(tpos,0,ref result);
                        result+="*";
                        generatevalue(tpos,2,ref result);
                    break;

                    case (128*1024*1024+5):
                        generatevalue(tpos,0,ref result);
                        result+="/";
                        generatevalue(tpos,2,ref result);
                    break;

                    case (512 * 1024 * 1024 + 2):
                        result += "getussensor()";
                        break;
                }
            }
            result+=")";
        }
    }

    /// <summary>
    /// C counterpart of generatevalue. Variables use the same __ names, which scratchtoc declares
    /// as floats.
    /// </summary>
    public void generatecvalue(int pos,int posvalue,ref string result)
    {
        int tpos;
        uint id;

        tpos=myiS._iSis[pos].valuesblock[posvalue];
        if (tpos == -1)
        {
            result+=myiS._iSis[pos].values[posvalue];
        }
        else
        {
            result+="(";
            id=myiS._iSis[tpos].id;

            if ((id > (1024 * 1024 * 256)) && (id < (256+256)*1024 * 1024))
            {
                id-=(1024*1024*256+1);
                result+="__"+id.ToString();
            }
            else
            {
                switch (myiS._iSis[tpos].id)
                {
                    case (128*1024*1024+12):
                        // The core's random(min, max) leaves max out, so the top bound gets 1.
                        result+="random(";
                        generatecvalue(tpos,1,ref result);
                        result+=",";
                        generatecvalue(tpos,3,ref result);
                        result+="+1)";
                        break;

                    case (128*1024*1024+2):
                        generatecvalue(tpos,0,ref result);
                        result+="+";
                        generatecvalue(tpos,2,ref result);
                    break;

                    case (128*1024*1024+3):
                        generatecvalue(tpos,0,ref result);
                        result+="-";
                        generatecvalue(tpos,2,ref result);
                    break;
                    case (128*1024*1024+4):
                        generatecvalue(tpos,0,ref result);
                        result+="*";
                        generatecvalue(tpos,2,ref result);
                    break;

                    case (128*1024*1024+5):
                        generatecvalue(tpos,0,ref result);
                        result+="/";
                        generatecvalue(tpos,2,ref result);
                    break;

                    case (224 * 1024 * 1024):
                        result += "ultrasonic_3.distanceCm()";
                        break;
                }
            }
            result+=")";
        }
    }

    /// <summary>
    /// Sets the script's state variable _branch to the next block's index. -1 becomes 10000, which
    /// matches none of the block tests written for indexes below 10000, so a finished script does
    /// nothing more.
    /// </summary>
    void gotoafter(int after,int branch,ref string result,string indent)
    {
        if (after==-1)
            after=10000;
        result+=indent+"_"+branch+"="+after+"\n";
    }

    /// <summary>
    /// Opens the test for block c on the script's state variable and indents one tab.
    /// </summary>
    void addcond(int c, int branch, ref string result, ref string indent)
    {
        result+=indent+"if _"+branch+"=="+c+":\n";
        indent+="\t";
    }

    /// <summary>
    /// Drops one tab. Each use is paired with addcond or with a tab added by hand.
    /// </summary>
    void closecond(ref string indent)
    {
        indent=indent.Substring(0, indent.Length-1);
    }

    /// <summary>
    /// C forms of the three helpers above, with semicolons and braces added.
    /// </summary>
    void gotoafterc(int after, int branch, ref string result, string indent)
    {
        if (after == -1)
            after = 10000;
        result += indent + "_" + branch + "=" + after + ";\n";
    }

    void addcondc(int c, int branch, ref string result, ref string indent)
    {
        result += indent + "if (_" + branch + "==" + c + ")\n";
        indent += "\t";
        result += indent + "{\n";
    }

    /// <summary>
    /// Closes the brace at the current indent and drops one tab.
    /// </summary>
    void closecondc(ref string result, ref string indent)
    {
        result += indent + "}\n";
        indent = indent.Substring(0, indent.Length - 1);
    }

    /// <summary>
    /// Writes Python for block c of the script whose state variable is _branch. Every block becomes
    /// a test of that variable, and the test's body does the work and sets the variable to the next
    /// block, so the main loop advances each script block by block. forceafter overrides the
    /// successor, and nested bodies are written by recursion with the loop or join target forced on
    /// their last block. Only mode 1 writes anything.
    /// </summary>
    public void generatepyfromoneblock(int c,int branch,ref string indent,ref string result, int mode, int forceafter)
    {
        if (mode == 1)
        {
            int after;

            after = forceafter;

            if (forceafter == -1)
                after = myiS._iSis[c].after;

            switch (myiS._iSis[c].id)
            {
                // reporter blocks
				case (512 * 1024 * 1024 + 2):
				case (512 * 1024 * 1024 + 3):
				case (512 * 1024 * 1024 + 4):
					// Reporter ids are written inline by generatevalue and generatebvalue, so they
					// get no test of their own.
					break;

                // set variable
                case (256*1024*1024):
                    // The variable is found by name, ignoring case. When there is no match, the
                    // block is left out entirely.
                    string label;

                    label=myiS._iSis[(int)c].values[1];

                    int i;
                    int ii;

                    ii=myiS._iVis.Count;
                    for (i=0;i<ii;i++)
                    {
                        if (String.Compare(label, myiS._iVis[i].name, StringComparison.OrdinalIgnoreCase) == 0)
                            break;
                    }

                    if (i<ii)
                    {
                        addcond(c,branch,ref result,ref indent);
                        result+=indent+"__"+i+"=";
                        generatevalue(c,3,ref result);
                        result+="\n";
                        gotoafter(after,branch,ref result,indent);
                        closecond(ref indent);
                    }

                    break;

                // when run
                case (96*1024*1024+1):
                    addcond(c,branch,ref result,ref indent);
                    gotoafter(after,branch,ref result,indent);
                    closecond(ref indent);
                break;

                // control_wait
                case (112*1024*1024+1):
                    // A wait first arms its timer, _t plus c such as _t5, with a deadline in
                    // milliseconds (the duration in seconds times 1000). On a later pass, once
                    // utime.ticks_ms() reaches the deadline, it clears the timer and moves on; the
                    // cleared timer lets the same wait run again later.
                    addcond(c,branch,ref result,ref indent);
                    result+=indent+"if _t"+c+"==0:\n";
                    indent+="\t";
                    result+=indent+"_t"+c+"=utime.ticks_ms()+(1000*";
                    generatevalue(c,1,ref result);
                    result+=")\n";
                    indent=indent.Substring(0, indent.Length-1);
                    result+=indent+"else:\n";
                    indent+="\t";
                    result+=indent+"if utime.ticks_ms()>=_t"+c+":\n";
                    indent+="\t";
                    result+=indent+"_t"+c+"=0\n";
                    gotoafter(after,branch,ref result,indent);
                    indent=indent.Substring(0, indent.Length-1);
                    indent=indent.Substring(0, indent.Length-1);
                    closecond(ref indent);
                break;

                // forever
                case (112*1024*1024+2):
                {
                    // A forever jumps to its body's first block, and the body's last block is
                    // forced back to that first block. The forever's own test therefore runs once
                    // per entry, and its successor is never reached.
                    int first=myiS._iSis[c].after2;

                    // An empty forever writes only a pass line, with no test and no successor.
                    if (first==-1)
                    {
                        result+=indent+"pass\n";
                        break;
                    }

                    addcond(c,branch,ref result,ref indent);
                    int loopstart=first;
                    int last;
                    result+=indent+"_"+branch+"="+first+"\n";
                    closecond(ref indent);
                    for(;first!=-1;first=last)
                    {
                        last=myiS._iSis[first].after;
                        generatepyfromoneblock(first,branch,ref indent,ref result, mode, last==-1?loopstart:-1);
                    }
                }
                    break;
                // If: true goes to the body and false to after. The body's last block is forced to
                // the if's after, or to the target forced on the if when the if is itself last in
                // an enclosing body. An if at 5 with body 6 and 7 and after 8 forces 7 to 8.
                case (112*1024*1024+3):
                {
                    addcond(c,branch,ref result,ref indent);
                    result+=indent+"if ";
                    generatebvalue(c,1,ref result);
                    result+=":\n";
                    int first=myiS._iSis[c].after2;
                    if (first!=-1)
                    {
                        indent+="\t";
                        result+=indent+"_"+branch+"="+first+"\n";
                        indent=indent.Substring(0, indent.Length-1);
                        result+=indent+"else:\n";
                        indent+="\t";
                        gotoafter(after,branch,ref result,indent);
                        indent=indent.Substring(0, indent.Length-1);
                        closecond(ref indent);
                        int last;
                        for(;first!=-1;first=last)
                        {
                            last=myiS._iSis[first].after;
                            generatepyfromoneblock(first,branch,ref indent,ref result,mode,last==-1?(myiS._iSis[c].after==-1?forceafter:myiS._iSis[c].after):last);
                        }
                    }
                    else
                    {
                            indent+="\t";
                            gotoafter(after, branch,ref result,indent);
                            indent=indent.Substring(0, indent.Length-1);
                            closecond(ref indent);
                    }
                }
                    break;
                // If-else: both branches use the same end target as a plain if, and an empty
                // branch goes straight to after.
                case (112*1024*1024+4):
                {
                    addcond(c,branch,ref result,ref indent);
                    result+=indent+"if ";
                    generatebvalue(c,1,ref result);
                    result+=":\n";
                    int thenpos=myiS._iSis[c].after2;
                    int elsepos=myiS._iSis[c].after3;
                    indent+="\t";
                    if (thenpos==-1)
                        gotoafter(after,branch,ref result,indent);
                    else
                        result+=indent+"_"+branch+"="+thenpos+"\n";
                    indent=indent.Substring(0, indent.Length-1);
                    // closecond followed by one added tab puts else: at the same depth as the if
                    // line above.
                    closecond(ref indent);
                    indent+="\t";
                    result+=indent+"else:\n";
                    indent+="\t";
                    if (elsepos==-1)
                        gotoafter(after,branch,ref result,indent);
                    else
                        result+=indent+"_"+branch+"="+elsepos+"\n";
                    indent=indent.Substring(0, indent.Length-1);
                    indent=indent.Substring(0, indent.Length-1);
                    int last;
                    for(;thenpos!=-1;thenpos=last)
                    {
                        last=myiS._iSis[thenpos].after;
                        generatepyfromoneblock(thenpos,branch,ref indent,ref result,mode,last==-1?(myiS._iSis[c].after==-1?forceafter:myiS._iSis[c].after):last);
                    }
                    for(;elsepos!=-1;elsepos=last)
                    {
                        last=myiS._iSis[elsepos].after;
                        generatepyfromoneblock(elsepos,branch,ref indent,ref result,mode,last==-1?(myiS._iSis[c].after==-1?forceafter:myiS._iSis[c].after):last);
                    }
                }
                break;


                // Wait-until keeps the state on this block until its condition is true, and then
                // moves on.
                case (112*1024*1024+5):
                    addcond(c,branch,ref result,ref indent);
                    result+=indent+"if ";
                    generatebvalue(c,1,ref result);
                    result+=":\n";
                    indent+="\t";
                    gotoafter(after,branch,ref result,indent);
                    indent=indent.Substring(0, indent.Length-1);
                    closecond(ref indent);
                break;

                // Repeat-until goes to the body while the condition is false. The body's last
                // block is forced back to c so the condition is tested again.
                case (112*1024*1024+6):
                {
                    addcond(c,branch,ref result,ref indent);
                    result+=indent+"if not(";
                    generatebvalue(c,1,ref result);
                    result+="):\n";
                    int first=myiS._iSis[c].after2;
                    indent+="\t";
                    if (first==-1)
                        gotoafter(after,branch,ref result,indent);
                    else
                        result+=indent+"_"+branch+"="+first+"\n";
                    indent=indent.Substring(0, indent.Length-1);
                    closecond(ref indent);
                    indent+="\t";
                    result+=indent+"else:\n";
                    indent+="\t";
                    gotoafter(after,branch,ref result,indent);
                    indent=indent.Substring(0, indent.Length-1);
                    indent=indent.Substring(0, indent.Length-1);
                    int last;
                    for(;first!=-1;first=last)
                    {
                        last=myiS._iSis[first].after;
                        generatepyfromoneblock(first,branch,ref indent,ref result,mode,last==-1?c:last);
                    }
                }
                break;

                // Repeat keeps its count in _c plus c, which starts at -1. The first visit loads
                // the count, and every visit decrements it. With a count of 2, the visits see 1, 0
                // and -1 after decrementing, so the body runs twice and the exit leaves -1, ready
                // to load again next time.
                case (112*1024*1024+7):
                {
                    addcond(c,branch,ref result,ref indent);
                    result+=indent+"if _c"+c+"<0:\n";
                    result+=indent+"\t_c"+c+"=";
                    generatevalue(c,1,ref result);
                    result+="\n";
                    result+=indent+"_c"+c+"=_c"+c+"-1\n";
                    result+=indent+"if _c"+c+">=0:\n";
                    int first=myiS._iSis[c].after2;
                    indent+="\t";
                    if (first==-1)
                        gotoafter(after,branch,ref result,indent);
                    else
                        result+=indent+"_"+branch+"="+first+"\n";
                    indent=indent.Substring(0, indent.Length-1);
                    closecond(ref indent);
                    indent+="\t";
                    result+=indent+"else:\n";
                    indent+="\t";
                    gotoafter(after,branch,ref result,indent);
                    indent=indent.Substring(0, indent.Length-1);
                    indent=indent.Substring(0, indent.Length-1);
                    int last;
                    for(;first!=-1;first=last)
                    {
                        last=myiS._iSis[first].after;
                        generatepyfromoneblock(first,branch,ref indent,ref result,mode,last==-1?c:last);
                    }
                    break;
                }

                // Wheel speeds: slot 1 goes to setspeed 0 and slot 3 to setspeed 1.
                case (512 * 1024 * 1024 + 1):
					{
						addcond(c, branch, ref result, ref indent);
						result += indent + "setspeed(0,";
						generatevalue(c, 1, ref result);
						result += ")\n";
						result += indent + "setspeed(1,";
						generatevalue(c, 3, ref result);
						result += ")\n";
						gotoafter(after, branch, ref result, indent);
						closecond(ref indent);
						break;
					}

                // The display blocks insert slot 1's typed text unchanged, either as an Image name
                // or inside quotes, with no escaping.
                case (512 * 1024 * 1024 + 5):
                    {
                        addcond(c, branch, ref result, ref indent);
                        result += indent + "display.show(Image." + myiS._iSis[c].values[1] + ")\n";
                        gotoafter(after, branch, ref result, indent);
                        closecond(ref indent);
                        break;
                    }

                case (512 * 1024 * 1024 + 6):
                    {
                        addcond(c, branch, ref result, ref indent);
                        result += indent + "display.show(\"" + myiS._iSis[c].values[1] + "\")\n";
                        gotoafter(after, branch, ref result, indent);
                        closecond(ref indent);
                        break;
                    }

                case (512 * 1024 * 1024 + 7):
                    {	addcond(c, branch, ref result, ref indent);
						result += indent + "display.scroll(\"" + myiS._iSis[c].values[1] + "\")\n";
						gotoafter(after, branch, ref result, indent);
						closecond(ref indent);
						break;
					}

                case (512 * 1024 * 1024 + 8):
					{	addcond(c, branch, ref result, ref indent);
						result += indent + "display.clear()\n";
						gotoafter(after, branch, ref result, indent);
						closecond(ref indent);
						break;
					}

                // Slot 1 names the LED. The two all-LED values set LEDs 0 to 3 from slots 3, 5 and
                // 7, and "0" to "3" set a single LED. Any other value writes no call but still
                // moves on.
                case (512 * 1024 * 1024 + 9):
                    {
                        addcond(c, branch, ref result, ref indent);
                        string led=myiS._iSis[c].values[1];

                        switch (led)
                        {
                            case "all":
                            case "tout":
    						    result += indent + "setrgbled(0,";
						    	generatevalue(c, 3, ref result);
						    	result += ",";
						    	generatevalue(c, 5, ref result);
						    	result += ",";
						    	generatevalue(c, 7, ref result);
						    	result += ")\n";

    						    result += indent + "setrgbled(1,";
						    	generatevalue(c, 3, ref result);
						    	result += ",";
						    	generatevalue(c, 5, ref result);
						    	result += ",";
						    	generatevalue(c, 7, ref result);
						    	result += ")\n";

    						    result += indent + "setrgbled(2,";
						    	generatevalue(c, 3, ref result);
						    	result += ",";
						    	generatevalue(c, 5, ref result);
						    	result += ",";
						    	generatevalue(c, 7, ref result);
						    	result += ")\n";

    						    result += indent + "setrgbled(3,";
						    	generatevalue(c, 3, ref result);
						    	result += ",";
						    	generatevalue(c, 5, ref result);
						    	result += ",";
						    	generatevalue(c, 7, ref result);
						    	result += ")\n";
                                break;
                            case "0":
						    	result += indent + "setrgbled(0,";
						    	generatevalue(c, 3, ref result);
						    	result += ",";
						    	generatevalue(c, 5, ref result);
						    	result += ",";
						    	generatevalue(c, 7, ref result);
						    	result += ")\n";
                                break;
                            case "1":
						    	result += indent + "setrgbled(1,";
						    	generatevalue(c, 3, ref result);
						    	result += ",";
						    	generatevalue(c, 5, ref result);
						    	result += ",";
						    	generatevalue(c, 7, ref result);
						    	result += ")\n";
                                break;
                            case "2":
						    	result += indent + "setrgbled(2,";
						    	generatevalue(c, 3, ref result);
						    	result += ",";
						    	generatevalue(c, 5, ref result);
						    	result += ",";
						    	generatevalue(c, 7, ref result);
						    	result += ")\n";
                                break;
                            case "3":
						    	result += indent + "setrgbled(3,";
						    	generatevalue(c, 3, ref result);
						    	result += ",";
						    	generatevalue(c, 5, ref result);
						    	result += ",";
						    	generatevalue(c, 7, ref result);
						    	result += ")\n";
                                break;
						}
						gotoafter(after, branch, ref result, indent);
						closecond(ref indent);
                        break;
                    }
                // Front LEDs are switched on by side, and each side accepts two spellings. An
                // unknown side writes no call. The next block switches them off the same way.
                case (512 * 1024 * 1024 + 10):
					{	
                        addcond(c, branch, ref result, ref indent);
                        string led = myiS._iSis[c].values[1];

                        switch (led)
                        {
                            case "tout":
                            case "all":
					    	    result += indent + "setfrontled(0,True)\n";
					    	    result += indent + "setfrontled(1,True)\n";
                                break;
                            case "gauche":
                            case "left":
					    	    result += indent + "setfrontled(0,True)\n";
                                break;
                            case "droite":
                            case "right":
					    	    result += indent + "setfrontled(1,True)\n";
                                break;
                        }

						gotoafter(after, branch, ref result, indent);
						closecond(ref indent);
						break;
					}

                case (512 * 1024 * 1024 + 11):
					{	
                        addcond(c, branch, ref result, ref indent);

						switch (myiS._iSis[c].values[1])
                        {
                            case "tout":
                            case "all":
					    	    result += indent + "setfrontled(0,False)\n";
					    	    result += indent + "setfrontled(1,False)\n";
                                break;
                            case "gauche":
                            case "left":
					    	    result += indent + "setfrontled(0,False)\n";
                                break;
                            case "droite":
                            case "right":
					    	    result += indent + "setfrontled(1,False)\n";
                                break;
                        }
						gotoafter(after, branch, ref result, indent);
						closecond(ref indent);
						break;
					}
            }
        }
    }

    /// <summary>
    /// Writes C for one block, in the same state-machine form and with the same successor rules as
    /// generatepyfromoneblock. It covers a different set of hardware ids and has no reporter case.
    /// </summary>
    public void generatecfromoneblock(int c, int branch, ref string indent, ref string result, int mode, int forceafter)
    {
        if (mode == 1)
        {
            int after;

            after = forceafter;

            if (forceafter == -1)
                after = myiS._iSis[c].after;

            switch (myiS._iSis[c].id)
            {
                // set variable
                case (256 * 1024 * 1024):
                    // As in the Python writer, a set-variable whose name matches no variable is
                    // left out.
                    string label;

                    label = myiS._iSis[(int)c].values[1];

                    int i;
                    int ii;

                    ii = myiS._iVis.Count;
                    for (i = 0; i < ii; i++)
                    {
                        if (String.Compare(label, myiS._iVis[i].name, StringComparison.OrdinalIgnoreCase) == 0)
                            break;
                    }

                    if (i < ii)
                    {
                        addcondc(c, branch, ref result, ref indent);
                        result += indent + "__" + i + "=";
                        generatecvalue(c, 3, ref result);
                        result += ";\n";
                        gotoafterc(after, branch, ref result, indent);
                        closecondc(ref result, ref indent);
                    }

                    break;

                // when run
                case (96 * 1024 * 1024 + 1):
                    // A when-run hat only moves the state to its first block.
                    addcondc(c, branch, ref result, ref indent);
                    gotoafterc(after, branch, ref result, indent);
                    closecondc(ref result, ref indent);
                    break;

                // control_wait
                case (112 * 1024 * 1024 + 1):
                    // The same arm-then-check timer as the Python wait, using millis() and a long
                    // timer declared by scratchtoc.
                    addcondc(c, branch, ref result, ref indent);
                    result += indent + "if (_t" + c + "==0)\n";
                    indent += "\t";
                    result += indent + "_t" + c + "=millis()+(1000*";
                    generatecvalue(c, 1, ref result);
                    result += ");\n";
                    indent = indent.Substring(0, indent.Length - 1);
                    result += indent + "else\n";
                    indent += "\t";
                    result += indent + "if (millis()>=_t" + c + ")\n";
                    indent += "\t";
                    result += indent + "{\n";
                    result += indent + "_t" + c + "=0;\n";
                    gotoafterc(after, branch, ref result, indent);
                    result += indent + "}\n";
                    indent = indent.Substring(0, indent.Length - 1);
                    indent = indent.Substring(0, indent.Length - 1);
                    closecondc(ref result, ref indent);
                    break;

                // forever
                case (112 * 1024 * 1024 + 2):
                    {
                        int first = myiS._iSis[c].after2;

                        // An empty forever writes nothing. No test is written for c, so a script
                        // that reaches it stops there.
                        if (first == -1)
                            break;

                        addcondc(c, branch, ref result, ref indent);
                        int loopstart = first;
                        int last;
                        result += indent + "_" + branch + "=" + first + ";\n";
                        closecondc(ref result, ref indent);
                        for (; first != -1; first = last)
                        {
                            last = myiS._iSis[first].after;
                            generatecfromoneblock(first, branch, ref indent, ref result, mode, last == -1 ? loopstart : -1);
                        }
                    }
                    break;
                case (112 * 1024 * 1024 + 3):
                    {
                        addcondc(c, branch, ref result, ref indent);
                        result += indent + "if (";
                        generatecbvalue(c, 1, ref result);
                        result += ")\n";
                        int first = myiS._iSis[c].after2;
                        if (first != -1)
                        {
                            indent += "\t";
                            result += indent + "_" + branch + "=" + first + ";\n";
                            indent = indent.Substring(0, indent.Length - 1);
                            result += indent + "else\n";
                            indent += "\t";
                            gotoafterc(after, branch, ref result, indent);
                            indent = indent.Substring(0, indent.Length - 1);
                            closecondc(ref result, ref indent);
                            int last;
                            for (; first != -1; first = last)
                            {
                                last = myiS._iSis[first].after;
                                generatecfromoneblock(first, branch, ref indent, ref result, mode, last == -1 ? (myiS._iSis[c].after == -1 ? forceafter : myiS._iSis[c].after) : last);
                            }
                        }
                        else
                        {
                            indent += "\t";
                            gotoafterc(after, branch, ref result, indent);
                            indent = indent.Substring(0, indent.Length - 1);
                            closecondc(ref result, ref indent);
                        }
                    }
                    break;
                // The indentation here does not follow the nesting, which C ignores; closecondc
                // still closes the brace that addcondc opened.
                case (112 * 1024 * 1024 + 4):
                    {
                        addcondc(c, branch, ref result, ref indent);
                        result += indent + "if (";
                        generatecbvalue(c, 1, ref result);
                        result += ")\n";
                        int thenpos = myiS._iSis[c].after2;
                        int elsepos = myiS._iSis[c].after3;
                        indent += "\t";
                        if (thenpos == -1)
                            gotoafterc(after, branch, ref result, indent);
                        else
                            result += indent + "_" + branch + "=" + thenpos + ";\n";
                        indent = indent.Substring(0, indent.Length - 1);
                        indent += "\t";
                        result += indent + "else\n";
                        indent += "\t";
                        if (elsepos == -1)
                            gotoafterc(after, branch, ref result, indent);
                        else
                            result += indent + "_" + branch + "=" + elsepos + ";\n";
                        closecondc(ref result, ref indent);
                        indent = indent.Substring(0, indent.Length - 1);
                        indent = indent.Substring(0, indent.Length - 1);
                        int last;
                        for (; thenpos != -1; thenpos = last)
                        {
                            last = myiS._iSis[thenpos].after;
                            generatecfromoneblock(thenpos, branch, ref indent, ref result, mode, last == -1 ? (myiS._iSis[c].after == -1 ? forceafter : myiS._iSis[c].after) : last);
                        }
                        for (; elsepos != -1; elsepos = last)
                        {
                            last = myiS._iSis[elsepos].after;
                            generatecfromoneblock(elsepos, branch, ref indent, ref result, mode, last == -1 ? (myiS._iSis[c].after == -1 ? forceafter : myiS._iSis[c].after) : last);
                        }
                    }
                    break;


                case (112 * 1024 * 1024 + 5):
                    addcondc(c, branch, ref result, ref indent);
                    result += indent + "if (";
                    generatecbvalue(c, 1, ref result);
                    result += ")\n";
                    indent += "\t";
                    gotoafterc(after, branch, ref result, indent);
                    indent = indent.Substring(0, indent.Length - 1);
                    closecondc(ref result, ref indent);
                    break;

                case (112 * 1024 * 1024 + 6):
                    {
                        addcondc(c, branch, ref result, ref indent);
                        result += indent + "if (!(";
                        generatecbvalue(c, 1, ref result);
                        result += "))\n";
                        int first = myiS._iSis[c].after2;
                        indent += "\t";
                        if (first == -1)
                            gotoafterc(after, branch, ref result, indent);
                        else
                            result += indent + "_" + branch + "=" + first + ";\n";
                        indent = indent.Substring(0, indent.Length - 1);
                        indent += "\t";
                        result += indent + "else\n";
                        indent += "\t";
                        gotoafterc(after, branch, ref result, indent);
                        closecondc(ref result, ref indent);
                        indent = indent.Substring(0, indent.Length - 1);
                        indent = indent.Substring(0, indent.Length - 1);
                        int last;
                        for (; first != -1; first = last)
                        {
                            last = myiS._iSis[first].after;
                            generatecfromoneblock(first, branch, ref indent, ref result, mode, last == -1 ? c : last);
                        }
                    }
                    break;

                // The same counter scheme as the Python repeat, with the counter declared as an
                // int starting at -1 by scratchtoc.
                case (112 * 1024 * 1024 + 7):
                    {
                        addcondc(c, branch, ref result, ref indent);
                        result += indent + "if (_c" + c + "<0)\n";
                        result += indent + "{\n";
                        result += indent + "\t_c" + c + "=";
                        generatecvalue(c, 1, ref result);
                        result += ";\n";
                        result += indent + "}\n";
                        result += indent + "_c" + c + "=_c" + c + "-1;\n";
                        result += indent + "if (_c" + c + ">=0)\n";
                        int first = myiS._iSis[c].after2;
                        indent += "\t";
                        if (first == -1)
                            gotoafterc(after, branch, ref result, indent);
                        else
                            result += indent + "_" + branch + "=" + first + ";\n";
                        indent = indent.Substring(0, indent.Length - 1);
                        indent += "\t";
                        result += indent + "else\n";
                        indent += "\t";
                        gotoafterc(after, branch, ref result, indent);
                        closecondc(ref result, ref indent);
                        indent = indent.Substring(0, indent.Length - 1);
                        indent = indent.Substring(0, indent.Length - 1);
                        int last;
                        for (; first != -1; first = last)
                        {
                            last = myiS._iSis[first].after;
                            generatecfromoneblock(first, branch, ref indent, ref result, mode, last == -1 ? c : last);
                        }
                        break;
                    }

                // The pin blocks write option indexes, not the typed text, as the pin and the
                // mode. digitalWrite takes its level from the boolean in slot 3.
                case (512 * 1024 * 1024 + 1):
                    {
                        addcondc(c, branch, ref result, ref indent);
                        result += indent + "pinMode(";
                        generatepcvalue(c, 1, ref result);
                        result += indent + ",";
                        generatepcvalue(c, 3, ref result);
                        result += indent + ");\n";
                        gotoafterc(after, branch, ref result, indent);
                        closecondc(ref result, ref indent);
                        break;
                    }

                case (512 * 1024 * 1024 + 2):
                    {
                        addcondc(c, branch, ref result, ref indent);
                        result += indent + "digitalWrite(";
                        generatepcvalue(c, 1, ref result);
                        result += indent + ",";
                        generatecbvalue(c, 3, ref result);
                        result += indent + ");\n";
                        gotoafterc(after, branch, ref result, indent);
                        closecondc(ref result, ref indent);
                        break;
                    }

                // Slots 1, 3 and 5 are percentages scaled by *255/100 in the generated code. With
                // integer operands C divides last, so 50 gives 127.
                case (224 * 1024 * 1024 + 9):
                    {
                        addcondc(c, branch, ref result, ref indent);
                        result += indent + "rgbled_7.setColor(1,";
                        generatecvalue(c, 1, ref result);
                        result += indent + "*255/100,";
                        generatecvalue(c, 3, ref result);
                        result += indent + "*255/100,";
                        generatecvalue(c, 5, ref result);
                        result += indent + "*255/100);\n";
                        result += indent + "rgbled_7.show();\n";
                        gotoafterc(after, branch, ref result, indent);
                        closecondc(ref result, ref indent);
                        break;
                    }


                case (224 * 1024 * 1024 + 10):
                    {
                        addcondc(c, branch, ref result, ref indent);
                        result += indent + "rgbled_7.setColor(2,";
                        generatecvalue(c, 1, ref result);
                        result += indent + "*255/100,";
                        generatecvalue(c, 3, ref result);
                        result += indent + "*255/100,";
                        generatecvalue(c, 5, ref result);
                        result += indent + "*255/100);\n";
                        result += indent + "rgbled_7.show();\n";
                        gotoafterc(after, branch, ref result, indent);
                        closecondc(ref result, ref indent);
                        break;
                    }

                // Slot 1 drives one motor and slot 3 the other with its sign flipped, and both are
                // scaled from percent to 255.
                case (224 * 1024 * 1024 + 8):
					{
						addcondc(c, branch, ref result, ref indent);
                        result += indent + "motor_10.run(";
						generatecvalue(c,1,ref result);
						result += "/100.0*255);\n";
						result += indent + "motor_9.run(-1*(";
						generatecvalue(c,3,ref result);
						result += "/100.0*255));\n";
						gotoafterc(after, branch, ref result, indent);
						closecondc(ref result, ref indent);
						break;
					}
			}
        }
    }

    void replace(ref string text, string oldtext, string newtext)
    {
        int pos;
        // Replaces every occurrence, scanning from the start after each change; if newtext contains oldtext
        // this never ends.
        while((pos=text.IndexOf(oldtext))>=0)
        {
            text=text.Substring(0,pos)+newtext+text.Substring(pos+oldtext.Length);
        }
    }

    /// <summary>
    /// Translates the object's Python program into C. After comment and keyword rewriting, the text
    /// is parsed with PythonSharp, and the command list writes itself into setup() after the mirtoc
    /// prelude, followed by an empty loop(). On a parse error it prints the message and returns
    /// null.
    /// </summary>
    string pythontoc(int mode)
    {
        string result = mirtoc;
        PythonSharp.Machine machine=new PythonSharp.Machine();
        ipython context;

        context = GetComponent<ipython>();
        // A fresh machine gets the ipython functions, and its environment is then passed to toc.
        context.addpfunctions(ref machine);

        string js;

        js = context.prog;
        ipython.replacecomments(ref js);
        ipython.replacekeywords(gameObject, ref js);

        declaredvars = new List<string>();

        PythonSharp.Commands.ICommand tcommand = null;

        try
        {
            PythonSharp.Compiler.Parser parser = new PythonSharp.Compiler.Parser(js);

            tcommand = parser.CompileCommandList();
        }
        catch (Exception e)
        {
            context.cout(e.Message);
            return null;
        }


        result += "void setup()\n{\n";
        if (tcommand != null)
        {
            tcommand.toc(ref result, this, machine.environment);
        }
        else
        {
            return null;
        }
        result += "}\n\nvoid loop()\n{\n}\n";

        declaredvars = new List<string>();

        return (result);
    }

    /// <summary>
    /// Returns the mirtopy prelude followed by the program text. For the two known device names,
    /// the module calls are rewritten to the prelude's functions, and for other devices the text is
    /// kept as it is.
    /// </summary>
    string pythontopython(int mode)
    {
		string result = "";

        result = IPY.pythonprog.text;

            midevice mi;

            mi = mirandamain.selectedObjects[0].GetComponent<midevice>();
            if (mi != null)
            {
                switch (mi.devicename)
                {
                    case "Codok":
                        // true and false become Python's True and False, and the replacement
                        // matches those letters anywhere in the text.
                        replace(ref result, "true", "True");
                        replace(ref result, "false", "False");
                        replace(ref result, "import codok", "");
                        replace(ref result, "codok.leftwheel.setpower(", "setspeed(0,");
                        replace(ref result, "codok.rightwheel.setpower(", "setspeed(1,");
                        replace(ref result, "codok.distancesensor(", "getussensor01(");
                        replace(ref result, "codok.left.islinedetected(", "leftlinesensor(");
                        replace(ref result, "codok.right.islinedetected(", "rightlinesensor(");
                        replace(ref result, "codok.show(", "display.show(");
                        replace(ref result, "codok.clear(", "display.clear(");
                        replace(ref result, "codok.scroll(", "display.scroll(");
    					return (mirtopy + result);

                    case "Maqueen":
                        replace(ref result, "true", "True");
                        replace(ref result, "false", "False");
                        replace(ref result, "import maqueen", "");

                        replace(ref result, "maqueen.leftwheel.setpower(", "setspeed(0,");
                        replace(ref result, "maqueen.rightwheel.setpower(", "setspeed(1,");

                        replace(ref result, "maqueen.distancesensor(", "getussensor01(");

                        replace(ref result, "maqueen.sleft.islinedetected(", "leftlinesensor(");
                        replace(ref result, "maqueen.sright.islinedetected(", "rightlinesensor(");

                        replace(ref result, "maqueen.show(", "display.show(");
                        replace(ref result, "maqueen.clear(", "display.clear(");
                        replace(ref result, "maqueen.scroll(", "display.scroll(");

                        replace(ref result, "maqueen.rightled.turnlight(", "setfrontled(1,");
                        replace(ref result, "maqueen.leftled.turnlight(", "setfrontled(0,");

                        replace(ref result, "maqueen.bottomled0.setcolor(", "setrgbled(0,");
                        replace(ref result, "maqueen.bottomled1.setcolor(", "setrgbled(1,");
                        replace(ref result, "maqueen.bottomled2.setcolor(", "setrgbled(2,");
                        replace(ref result, "maqueen.bottomled3.setcolor(", "setrgbled(3,");

    					return (mirtopy + result);
                }
            }

        return (mirtopy + result);
    }

    /// <summary>
    /// Builds the C program from the blocks. It declares globals for the variables, the script
    /// states, the wait timers and the repeat counters, then writes a loop() that tests every
    /// script's blocks. Mode 0 adds one LED call in setup(). With no hat block, the output is the
    /// prelude with empty setup() and loop().
    /// </summary>
    string scratchtoc(int mode)
    {
        int pos;
        int count;
        int blockcount;
        int firstblockattempt;

        blockcount = 0;
        firstblockattempt = -1;
        count = myiS._iSis.Count;
        for (pos = 0; pos < count; pos++)
            if (myiS._iSis[pos].type == 1)
            {
                if (firstblockattempt==-1)
                    firstblockattempt=pos;
                blockcount++;
            }

        string thewait="";
        string result = "";
        string indent = "";

        result = mirtoc;

        //initial global variables
        int i;
        count = myiS._iVis.Count;

        for (i=0;i<count;i++)
            result += "float __" + i + "=0;\n";

        if (blockcount>0)
        {
            // Each script's state starts at its hat's index, so the hat's test passes on the first
            // pass.
            for (pos=0;pos<myiS._iSis.Count;pos++)
            {
                if (myiS._iSis[pos].type == 1)
                    result+="int _"+pos+"="+pos+";\n";
                if (myiS._iSis[pos].id == 112 * 1024 * 1024 + 1)
                    result+="long _t"+pos+"=0;\n";
                if (myiS._iSis[pos].id == 112 * 1024 * 1024 + 7)
                    result += "int _c" + pos + "=-1;\n";
            }

            result+=thewait+"void setup()\n{\n";

            if (mode == 0)
           				result+=indent+"rgbled_7.fillPixelsBak(0, 2, 1);\n";

            result+="}\n";

            result+=thewait+"void loop()\n{\n";

            // Only each script's top-level chain is walked here; loop and if bodies are written by
            // the control cases themselves.
            for (pos=0;pos<myiS._iSis.Count;pos++)
            {
                if (myiS._iSis[pos].type == 1)
                {
                    int c;

                    c = pos;
                    do
                    {
                            generatecfromoneblock(c,pos,ref indent,ref result, 1, -1);
                            c=myiS._iSis[c].after;
                    }
                    while (c!=-1);
                }
            }

            result+="}\n";
        }
        else
            result+=thewait+"void setup()\n{\n}\nvoid loop()\n{\n}\n";

        return (result);
    }

    /// <summary>
    /// Python counterpart of scratchtoc: the same globals, then a while True: loop holding every
    /// script's block tests. Tests run in text order within a pass, so a jump to a block written
    /// further down runs in the same pass and a jump back waits for the next pass. With no hat
    /// block, only the globals follow the prelude.
    /// </summary>
    string scratchtopython(int mode)
    {
        int pos;
        int count;
        int blockcount;
        int firstblockattempt;

        blockcount = 0;
        firstblockattempt = -1;
        count = myiS._iSis.Count;
        for (pos = 0; pos < count; pos++)
            if (myiS._iSis[pos].type == 1)
            {
                if (firstblockattempt==-1)
                    firstblockattempt=pos;
                blockcount++;
            }

        string thewait="";
        string result = "";
        string indent = "";

        result = mirtopy;

        //initial global variables
        int i;
        count = myiS._iVis.Count;

        for (i=0;i<count;i++)
            result += "__" + i + "=0\n";

        if (blockcount>0)
        {
            for (pos=0;pos<myiS._iSis.Count;pos++)
            {
                if (myiS._iSis[pos].type == 1)
                    result+="_"+pos+"="+pos+"\n";
                if (myiS._iSis[pos].id == 112 * 1024 * 1024 + 1)
                    result+="_t"+pos+"=0\n";
                if (myiS._iSis[pos].id == 112 * 1024 * 1024 + 7)
                    result += "_c" + pos + "=-1\n";
            }

            result+=thewait+"while True:\n";
            indent+="\t";

            for (pos=0;pos<myiS._iSis.Count;pos++)
            {
                if (myiS._iSis[pos].type == 1)
                {
                    int c;

                    c = pos;
                    do
                    {
                        generatepyfromoneblock(c,pos,ref indent,ref result, 1, -1);
                        c=myiS._iSis[c].after;
                    }
                    while (c!=-1);
                }
            }
        }

        return (result);
    }

    /// <summary>
    /// Writes two upper-case hex digits per byte, so 10 gives 0A.
    /// </summary>
    string hexlify(byte[] ar)
    {
        string rv="";
        for(int i=0;i<ar.Length;i++)
        {
            if (ar[i]<16)
                rv+="0";
            rv+=ar[i].ToString("X");
        }

        return(rv);
    }

    /// <summary>
    /// Packs the script into Intel HEX data records. A 4-byte header holds "MP" and the script
    /// length, low byte first, followed by the script's characters cut to their low byte. The data
    /// is padded with zeros to a multiple of 16 and written 16 bytes per record.
    /// </summary>
    string scripttohex(string script)
    {
        string rv = "";
        int total = 4 + script.Length;
        // The padding always adds at least one byte. A 3-character script (total 7) gives 16
        // bytes, but a 12-character script (total 16) gives 32, with the second record all zeros.
        byte[] data = new byte[total + (16 - total % 16)];
        uint address;
        byte[] line;
        int i;

        // header: "MP" followed by the script length
        data[0] = (byte)'M';
        data[1] = (byte)'P';
        data[2] = (byte)(script.Length & 0xff);
        data[3] = (byte)((script.Length >> 8) & 0xff);
        for (i = 0; i < script.Length; i++)
            data[4 + i] = (byte)script[i];

        // Data over 8192 bytes returns this message instead of records.
        if (data.Length > 8192)
            return ("!Code too long");

        address = 0x3E000;
        line = new byte[21];
        for (int offset = 0; offset < data.Length; offset += 16)
        {
            int checksum = 0;

            // Record layout: a byte count of 16, the low 16 bits of the address with the high byte
            // first, record type 0, 16 data bytes, and a checksum.
            line[0] = 16;
            line[1] = (byte)((address >> 8) & 0xff);
            line[2] = (byte)(address & 0xff);
            line[3] = 0;
            for (i = 0; i < 16; i++)
                line[4 + i] = data[offset + i];

            for (i = 0; i < 20; i++)
                checksum += line[i];
            // The checksum is the two's complement of the low byte of the sum of the first 20
            // bytes, so a sum of 0x1F4 gives 0x0C.
            line[20] = (byte)(-checksum & 0xff);

            if (rv.Length > 0)
                rv += "\n";
            rv += ":" + hexlify(line).ToUpperInvariant();

            address += 16;
        }

        rv += "\n";

        return (rv);
    }

    /// <summary>
    /// Coroutine that loads the C and Python preludes for the first selected object. mirtoc is read
    /// for the one device name under the category it checks and for two system names, with a
    /// different file in Python edit mode. mirtopy is read for the two device names. load2end is
    /// set at the end.
    /// </summary>
    public static IEnumerator pleaseload2()
    {
        string fname="";
        midevice mi=mirandamain.selectedObjects[0].GetComponent<midevice>();
        msystem m=mirandamain.selectedObjects[0].GetComponent<msystem>();

        if (mi != null)
        {
            if (mi.catname==("Arduino"))
            {
                switch(mi.devicename)
                {
                    case "Uno":
                        if (mirandamain.inpythonedit==true)
                            fname=Application.streamingAssetsPath + "/mirpytocarduinouno.bytes";
                        else
                            fname=Application.streamingAssetsPath + "/mirtocarduinouno.bytes";
                    break;
                }
                if (fname.Length>0)
                {
                    mirtoc=System.IO.File.ReadAllText(fname);
                    yield return null;
                }
            }

                switch(mi.devicename)
                {
                    case "Codok":
                        fname=Application.streamingAssetsPath + "/mirtopy.bytes";
                        if (fname.Length>0)
                        {
                            mirtopy=System.IO.File.ReadAllText(fname);
                            yield return null;
                        }
                    break;

                    case "Maqueen":
                        fname=Application.streamingAssetsPath + "/mirtopymaqueen.bytes";
                        if (fname.Length>0)
                        {
                            mirtopy=System.IO.File.ReadAllText(fname);
                            yield return null;
                        }
                    break;
                }
        }


        // When the system name also matches, mirtoc is read again and replaces any text read
        // above.
        if (m != null)
        {
            switch (m.internalname)
            {
                case "mbot.mbot":
                case "Mbot":
                if (mirandamain.inpythonedit==true)
                    fname=Application.streamingAssetsPath + "/mirpytocmbot.bytes";
                else
                    fname=Application.streamingAssetsPath + "/mirtocmbot.bytes";
                if (fname.Length>0)
                {
                    mirtoc=System.IO.File.ReadAllText(fname);
                    yield return null;
                }
                break;
            }
        }

        load2end=1;
    }

    /// <summary>
    /// Modes 0 and 2 export the blocks as C, mode 2 without the LED setup line, and modes 1 and 3
    /// translate the Python program. Any other mode returns an empty string.
    /// </summary>
    public string exportarduino(int mode)
    {
        string result="";

        if ((mode==0)||(mode==2))
        {
            // is_warmup also resets all variables and block states, so exporting while the program
            // runs puts it back to its starting state.
            is_warmup(ref myiS);
            result =  scratchtoc(mode == 0 ? 0 : 1);
        }

        if ((mode==1)||(mode==3))
        {
			result = pythontoc(mode == 1 ? 0 : 1);
        }

        return (result);
    }

    /// <summary>
    /// Modes 0 and 1 export the blocks as Python, and modes 2 and 3 export the Python program.
    /// Modes 1 and 3 return the script text; modes 0 and 2 write it as HEX records after the mpfw
    /// text, followed by fixed trailer records. Any other mode gives the HEX of an empty script.
    /// </summary>
    public string exportmicrobit(int mode)
    {
        string result="";

        if ((mode==0)||(mode==1))
        {
            is_warmup(ref myiS);
            result =  scratchtopython(0);
        }
        
        if ((mode==2)||(mode==3))
        {
            result = pythontopython(0);
        }

        if ((mode==1)||(mode==3))
        {
            return(result);
        }

        string sresult;
        string hextrailer;

        sresult=scripttohex(result);

        hextrailer=":020000041000EA\r\n:1010C0007CB0EE17FFFFFFFF0A0000000000E30006\r\n:0C10D000FFFFFFFF2D6D0300000000007B\r\n:0400000500018E2147\r\n:00000001FF\r\n";

        return (mpfw+sresult+hextrailer);
    }

    /// <summary>
    /// Builds the project JSON from fixed text, the variables, more fixed text, the blocks and a
    /// fixed footer. The ids are random 16-character strings made once per export, so each export
    /// names the blocks differently.
    /// </summary>
    public string exportmblock5()
    {
        string result;

        result = mblock5header1;

        List<string> blkstringid=new List<string>();
        List<string> varsstringid=new List<string>();
        int pos;

        for(pos=0;pos<myiS._iSis.Count;pos++)
            blkstringid.Add(randomstring());
        for(pos=0;pos<myiS._iVis.Count;pos++)
            varsstringid.Add(randomstring());

        result+=getvariables(varsstringid);

        result+=mblock5header2;

        bool first=true;

        for(pos=0;pos<myiS._iSis.Count;pos++)
        {
            // Variable reporters, whose ids lie between 256*1024*1024 and (256+256)*1024*1024, are
            // not written as blocks of their own, because arg writes them inline.
            if ((myiS._iSis[pos].id <= (1024 * 1024 * 256))
                  ||
                ((myiS._iSis[pos].id >= (256 + 256) * 1024 * 1024))
              )
            {
                if (first!=true)
                    result+=",";
                first=false;

                generateoneblock(pos,ref result,blkstringid,varsstringid);
            }
        }

        result+=mblock5footer;

        return(result);
    }

    /// <summary>
    /// Fixed JSON around the generated parts. header1 opens the variables, header2 closes them and
    /// opens the blocks, and the footer closes the blocks and the whole file.
    /// </summary>
    private string mblock5header1 = "{\"targets\":[{\"isStage\":true,\"name\":\"Stage\",\"variables\":{";
    private string mblock5header2 = "},\"lists\":{},\"broadcasts\":{},\"blocks\":{},\"comments\":{},\"currentCostume\":0,\"costumes\":[{\"assetId\":\"cd21514d0531fdffb22204e0ec5ed84a\",\"name\":\"backdrop1\",\"md5ext\":\"cd21514d0531fdffb22204e0ec5ed84a.svg\",\"dataFormat\":\"svg\",\"rotationCenterX\":240,\"rotationCenterY\":180}],\"sounds\":[{\"assetId\":\"83a9787d4cb6f3b7632b4ddfebf74367\",\"name\":\"pop\",\"dataFormat\":\"wav\",\"format\":\"\",\"rate\":48000,\"sampleCount\":1123,\"md5ext\":\"83a9787d4cb6f3b7632b4ddfebf74367.wav\"}],\"volume\":100,\"layerOrder\":0,\"tempo\":60,\"videoTransparency\":50,\"videoState\":\"off\",\"textToSpeechLanguage\":null},{\"isStage\":false,\"name\":\"Panda\",\"variables\":{},\"lists\":{},\"broadcasts\":{},\"blocks\":{},\"comments\":{},\"currentCostume\":0,\"costumes\":[{\"assetId\":\"11111111111111111111111111111111\",\"name\":\"costume1\",\"bitmapResolution\":1,\"md5ext\":\"11111111111111111111111111111111.svg\",\"dataFormat\":\"svg\",\"rotationCenterX\":60,\"rotationCenterY\":60},{\"assetId\":\"22222222222222222222222222222222\",\"name\":\"costume2\",\"bitmapResolution\":1,\"md5ext\":\"22222222222222222222222222222222.svg\",\"dataFormat\":\"svg\",\"rotationCenterX\":60,\"rotationCenterY\":60}],\"sounds\":[{\"assetId\":\"83c36d806dc92327b9e7049a565c6bff\",\"name\":\"meow\",\"dataFormat\":\"wav\",\"format\":\"\",\"rate\":48000,\"sampleCount\":40681,\"md5ext\":\"83c36d806dc92327b9e7049a565c6bff.wav\"}],\"volume\":100,\"layerOrder\":1,\"visible\":true,\"x\":0,\"y\":0,\"size\":100,\"direction\":90,\"draggable\":false,\"rotationStyle\":\"all around\"},{\"isStage\":false,\"name\":\"mcore\",\"variables\":{},\"lists\":{},\"broadcasts\":{},\"blocks\":{";
    private string mblock5footer = "},\"comments\":{},\"currentCostume\":0,\"costumes\":[{\"assetId\":\"06d70cb3d65abe36615f0d51e08c3404\",\"name\":\"mcore\",\"bitmapResolution\":1,\"md5ext\":\"06d70cb3d65abe36615f0d51e08c3404.svg\",\"dataFormat\":\"svg\",\"rotationCenterX\":47,\"rotationCenterY\":55}],\"sounds\":[],\"volume\":100,\"layerOrder\":2,\"visible\":false,\"x\":0,\"y\":0,\"size\":100,\"direction\":90,\"draggable\":false,\"rotationStyle\":\"all around\"}],\"monitors\":[],\"extensions\":[\"mcore.mcore\"],\"meta\":{\"semver\":\"3.0.0\",\"vm\":\"0.7.0-202001062029\",\"agent\":\"Mozilla/5.0 (Windows NT 10.0; WOW64) AppleWebKit/537.36 (KHTML, like Gecko) mBlock/5.2.0 Chrome/69.0.3497.128 Electron/4.2.9 Safari/537.36\"}}";
}
