// Stands in for the PythonSharp interpreter (a modified library that is not served): hands on to IronPython
// to compile and run Python. Its Python to C conversion (ICommand.toc) is not available and refuses.
using System;
using System.Collections.Generic;
using IronPython.Hosting;
using Microsoft.Scripting;
using Microsoft.Scripting.Hosting;
using PythonSharp.Commands;

namespace PythonSharp
{
	public class Machine
	{
		// one IronPython engine for every machine; each machine has its own scope
		static readonly Lazy<ScriptEngine> shared = new Lazy<ScriptEngine>(() => Python.CreateEngine());
		public static ScriptEngine python => shared.Value;

		public ScriptEngine engine = python;
		public ScriptScope environment;

		public Machine()
		{
			environment = engine.CreateScope();
		}

		public void run(string code)
		{
			engine.Execute(code, environment);
		}
	}
}

namespace PythonSharp.Compiler
{
	public class Parser
	{
		string text;

		public Parser(string text)
		{
			this.text = text;
		}

		// compiles the whole text; a syntax error throws with its line
		public ICommand CompileCommandList()
		{
			try
			{
				return new CompiledCommand(Machine.python.CreateScriptSourceFromString(text, SourceCodeKind.Statements).Compile());
			}
			catch (SyntaxErrorException e)
			{
				throw new FormatException("Python syntax error, line " + e.Line + ": " + e.Message);
			}
		}
	}
}

namespace PythonSharp.Commands
{
	public interface ICommand
	{
		void Execute(Machine machine);
		// caller is the program's interpretor, taken as object so that the stand-in needs no reference to it
		void toc(ref string result, object caller, object environment);
	}

	public class CompiledCommand : ICommand
	{
		public CompiledCode code;

		public CompiledCommand(CompiledCode code)
		{
			this.code = code;
		}

		public void Execute(Machine machine)
		{
			code.Execute(machine.environment);
		}

		public void toc(ref string result, object caller, object environment)
		{
			throw new NotSupportedException("Python to C conversion is not available");
		}
	}
}

namespace PythonSharp.Functions
{
	public class AdbFunction
	{
		// values shared with the scripts: mode, curtime, argN, result, gotonext
		public static Dictionary<string, string> gvarp = new Dictionary<string, string>();
	}
}
