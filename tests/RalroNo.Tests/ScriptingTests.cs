/*
 * Compiles a small C# script class through ScriptCompiler, once in memory and once to a DLL under
 * the build's scripts/assembly folder, and runs each result with RunLast. The script shows that it
 * ran by storing PluginName and GameName in AppDomain data under "script.ran", which the tests
 * clear before each compile. A broken script must fail to compile, report an error through
 * CompileResult and leave nothing that sets the data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RalroNo.Scripting;
using Xunit;

namespace RalroNo.Tests
{
	public class ScriptingTests
	{
		const string Script = @"using System;
public class Hello : RalroNo.Scripting.ScriptBase
{
	public override void ScriptMain() { AppDomain.CurrentDomain.SetData(""script.ran"", PluginName + ""/"" + GameName); }
}";

		/// <summary>Compiles as the program does, from its own folder (the default references carry no path).</summary>
		static bool Compile(ScriptCompiler sc, string script, string name, bool toMem)
		{
			// The current directory is switched to the build folder for the compile and restored
			// in finally, even when Compile throws.
			string cwd = Environment.CurrentDirectory;
			Environment.CurrentDirectory = Build.Dir;
			try { return sc.Compile(script, name, toMem); }
			finally { Environment.CurrentDirectory = cwd; }
		}

		[Fact]
		public void ScriptIsCompiledInMemoryAndToItsAssemblyAndRuns()
		{
			ScriptCompiler sc = new ScriptCompiler(ScriptLanguage.CSharp);
			AppDomain.CurrentDomain.SetData("script.ran", null);
			Assert.True(Compile(sc, Script, "hello", true));
			sc.RunLast();
			Assert.Equal("RalroNo Script/ALL", AppDomain.CurrentDomain.GetData("script.ran"));

			Directory.CreateDirectory(Build.Dir + "scripts/assembly");
			string dll = Build.Dir + "scripts/assembly/hello2.dll";
			// The DLL is deleted first, so File.Exists can only pass if this compile wrote it.
			File.Delete(dll);
			AppDomain.CurrentDomain.SetData("script.ran", null);
			Assert.True(Compile(sc, Script.Replace("Hello", "Hello2"), "hello2", false));
			Assert.True(File.Exists(dll));
			sc.RunLast();
			Assert.Equal("RalroNo Script/ALL", AppDomain.CurrentDomain.GetData("script.ran"));
		}

		[Fact]
		public void ScriptWithAnErrorReportsItsLineAndDoesNotRun()
		{
			ScriptCompiler sc = new ScriptCompiler(ScriptLanguage.CSharp);
			List<CompileResultEventArgs> results = new List<CompileResultEventArgs>();
			sc.CompileResult += delegate(object s, CompileResultEventArgs e) { results.Add(e); };
			AppDomain.CurrentDomain.SetData("script.ran", null);
			Assert.False(Compile(sc, Script.Replace("PluginName +", "PluginName + +;"), "broken", true));
			sc.RunLast();
			Assert.Null(AppDomain.CurrentDomain.GetData("script.ran"));
			Assert.Contains(results, e => e.IsError && e.Message.StartsWith("ERROR: ") && e.Message.Contains("(4,"));

			Assert.Throws<ScriptLangNotSupportedException>(() => new ScriptCompiler(ScriptLanguage.VB).Compile(Script, "vb"));
		}
	}
}
