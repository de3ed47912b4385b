using System;
using System.CodeDom.Compiler;
using System.Collections.Specialized;
using Microsoft.CSharp;
using Microsoft.VisualBasic;
using RalroNo.DBPF.IO;

namespace RalroNo.Scripting
{
	/// <summary>
	/// Represents the languages that are supported in RalroNo.
	/// </summary>
	public enum ScriptLanguage
	{
		/// <summary>
		/// C#.
		/// </summary>
		CSharp,
		/// <summary>
		/// VB.NET.
		/// </summary>
		VB,
		/// <summary>
		/// JScript.
		/// </summary>
		JScript
	}

	/// <summary>
	/// Manages scripts. Compiles and runs them.
	/// </summary>
	public class ScriptCompiler
	{
		#region Private members
		/// <summary>
		/// The path where RalroNo is installed.
		/// </summary>
		private string m_basePath;
		/// <summary>
		/// The language for this script.
		/// </summary>
		private ScriptLanguage m_lang;
		/// <summary>
		/// The C# compiler.
		/// </summary>
		private CSharpCodeProvider m_csCodeProv;
		/// <summary>
		/// The VB compiler.
		/// </summary>
		private VBCodeProvider m_vbCodeProv;

		/// <summary>
		/// The results of the last compile.
		/// </summary>
		private CompilerResults m_lastResults;
		/// <summary>
		/// The list of default referenced assemblies.
		/// </summary>
		private StringCollection m_refAsm;

		/// <summary>
		/// The collection of namespaces that are open in the current browser.
		/// </summary>
		private DatNamespaceCollection m_allSpaces;
		/// <summary>
		/// The namespace that is selected.
		/// </summary>
		private DatNamespace m_curSpace;
		/// <summary>
		/// The DBPF that is selected.
		/// </summary>
		private DatFile m_curDat;
		#endregion

		/// <summary>
		/// Initializes the script compiler with the specified language.
		/// </summary>
		/// <param name="lang">The <see cref="ScriptLanguage"/> of the script.</param>
		public ScriptCompiler(ScriptLanguage lang)
		{
			m_lang = lang;

			m_csCodeProv = new CSharpCodeProvider();
			m_vbCodeProv = new VBCodeProvider();

			// The install folder is the base for the scripts\assembly output path used in Compile
			// and RunCompiled.
			m_basePath = AppDomain.CurrentDomain.SetupInformation.ApplicationBase;
		}

		/// <summary>
		/// The event that is suscribed to for compiled outputs and errors.
		/// </summary>
		public event CompileResultEventHandler CompileResult;
		/// <summary>
		/// Called when there is an output from the compiler.
		/// </summary>
		/// <param name="message">The output message.</param>
		/// <param name="isError">Whether the message is an error.</param>
		private void OnCompileResult(string message, bool isError)
		{
			// Copying the handler first means a listener that unsubscribes between the null check
			// and the call cannot cause a null call.
			CompileResultEventHandler handler = CompileResult;
			if (handler != null)
				handler(this, new CompileResultEventArgs(message, isError));
		}

		/// <summary>
		/// Sets the references to the objects in the browser.
		/// </summary>
		/// <param name="allSpaces">All namespaces open in the browser.</param>
		/// <param name="curSpace">The current namespace.</param>
		/// <param name="curDat">The current DBPF selected.</param>
		public void SetBrowserInputs(DatNamespaceCollection allSpaces, DatNamespace curSpace, DatFile curDat)
		{
			m_allSpaces = allSpaces;
			m_curSpace = curSpace;
			m_curDat = curDat;
		}

		/// <summary>
		/// Adds a referenced DLL assembly.
		/// </summary>
		/// <param name="path">The path to the DLL.</param>
		public void AddRefAsm(string path)
		{
			if (m_refAsm == null)
				m_refAsm = new StringCollection();

			m_refAsm.Add(path);
		}

		/// <summary>
		/// Run the last compiled script.
		/// </summary>
		public void RunLast()
		{
			//Only run if there is no error.
			if (m_lastResults.Errors.HasErrors)
				return;

			// Reached only after a successful compile; with warnings alone the assembly still
			// exists and runs.
			System.Reflection.Assembly ca = m_lastResults.CompiledAssembly;
			foreach (Type t in ca.GetTypes())
			{
				// Only types derived from ScriptBase are run, so a class that implements
				// IRalroNoScript directly is skipped.
				if (t.IsSubclassOf(typeof(ScriptBase)))
				{
					// Creates the script through its parameterless constructor; a script type
					// without one cannot be created this way.
					IRalroNoScript ss = (IRalroNoScript)ca.CreateInstance(t.FullName);

					//Set the inputs.
					ss.AllNamespaces = m_allSpaces;
					// The browser inputs are read here at run time, so SetBrowserInputs must be
					// called before RunLast for the script to see them.
					ss.CurrentNamespace = m_curSpace;
					ss.CurrentDBPF = m_curDat;

					//Execute script.
					ss.ScriptMain();
					// Stops after the first matching type, so at most one script class runs per
					// assembly, in GetTypes order.
					break;
				}
			}
		}

		/// <summary>
		/// Compiles the specified script and run it from memory.
		/// </summary>
		/// <param name="script">The string containing the source code.</param>
		public void Run(string script)
		{
			// The tick count makes each in-memory compile name differ from the last, for example
			// "638000000000000000_autoscript_".
			if (Compile(script, DateTime.Now.Ticks.ToString() + "_autoscript_", true))
				RunLast();
		}

		/// <summary>
		/// Loads the compiled script at .\scripts\assembly.
		/// </summary>
		/// <param name="scriptName">The name of the script to run.</param>
		public void RunCompiled(string scriptName)
		{
			System.Reflection.Assembly ca = System.Reflection.Assembly.LoadFile(m_basePath + "\\scripts\\assembly\\" + scriptName + ".dll");
		}

		/// <summary>
		/// Compiles the specified script.
		/// </summary>
		/// <param name="script">The source code of the script to compile.</param>
		/// <param name="scriptName">The name to output as.</param>
		/// <returns>True if the compile was successful, false otherwise.</returns>
		public bool Compile(string script, string scriptName)
		{
			return Compile(script, scriptName, false);
		}

		/// <summary>
		/// Compile the specified script.
		/// </summary>
		/// <param name="script">The source code of the script to compile.</param>
		/// <param name="scriptName">The name to output as.</param>
		/// <param name="toMem">True to run from memory only, false to output an assembly.</param>
		/// <returns>True if the compile was successful, false otherwise.</returns>
		public bool Compile(string script, string scriptName, bool toMem)
		{
			CompilerResults results;

			//Check what language this script is using.
			switch (m_lang)
			{
				case ScriptLanguage.CSharp:
					{
						// Only C# is handled; choosing VB or JScript reaches the default case and
						// throws.
						ICodeCompiler cc = m_csCodeProv.CreateCompiler();
						CompilerParameters cp = new CompilerParameters();
						cp.Evidence = AppDomain.CurrentDomain.Evidence;

						//Set parameters.
						cp.MainClass = "ScriptMain";
						cp.GenerateExecutable = false;
						// When false, the DLL is written under the scripts\assembly folder of the
						// install path, which must already exist.
						cp.GenerateInMemory = toMem;
						cp.IncludeDebugInformation = true;


						if (!toMem)
							cp.OutputAssembly = m_basePath + "\\scripts\\assembly\\" + scriptName + ".dll";

						//Default reference assemblies.
						cp.ReferencedAssemblies.Add("RalroNo.DBPF.dll");
						// These names carry no path, so the compiler has to find them from its
						// working directory or its default search locations.
						cp.ReferencedAssemblies.Add("RalroNo.Scripting.dll");
						cp.ReferencedAssemblies.Add("RalroNo.Support.dll");
						// ScriptBase implements IRalroNoPlugin, so every script needs its assembly too.
						cp.ReferencedAssemblies.Add("RalroNo.Plugins.dll");

						//Custom reference assemblies.
						if (m_refAsm != null)
						{
							for (int i = 0; i < m_refAsm.Count; i++)
							{
								// References added with AddRefAsm stay in place for every later
								// compile on this instance.
								cp.ReferencedAssemblies.Add(m_refAsm[i]);
							}
						}

						//Other options.
						cp.TreatWarningsAsErrors = false;

						//Compile.
						results = cc.CompileAssemblyFromSource(cp, script);

						//Report the compiler output.
						foreach (string output in results.Output)
							OnCompileResult(output, false);

						//Store results.
						m_lastResults = results;

						//Errors?
						if (results.Errors.Count > 0)
						{
							// Warnings are counted in Errors as well, so only entries that are not
							// warnings decide whether the compile fails.
							int errorCount = 0;
							foreach (CompilerError err in results.Errors)
							{
								// Each entry is formatted as "ERROR: file(line,col): number:
								// text", for example "ERROR: x.cs(3,5): CS1002: ; expected".
								OnCompileResult(((err.IsWarning) ? "WARNING: " : "ERROR: ") + err.FileName + "(" + err.Line + "," + err.Column + "): " + err.ErrorNumber + ": " + err.ErrorText, !err.IsWarning);
								if (!err.IsWarning)
									errorCount++;
							}

							//Only warnings, return true.
							if (errorCount > 0)
								return false;

							// Warnings alone still count as success.
							return true;
						}
						else
						{
							return true;
						}
					}
				default:
					{
						// Clears the old results so that RunLast cannot run an earlier assembly.
						m_lastResults = null;
						throw new ScriptLangNotSupportedException();
					}
			}
		}

		/// <summary>
		/// Compiles from file.
		/// </summary>
		/// <param name="path">The path to the file.</param>
		/// <param name="scriptName">The filename to output into.</param>
		public void CompileFromFile(string path, string scriptName)
		{

		}
	}

	/// <summary>
	/// Represents the delegate for when an event is raised from the ScriptCompiler.
	/// </summary>
	/// <param name="sender">The ScriptCompiler raising the event.</param>
	/// <param name="e">The CompileResultEventArgs with the arguments.</param>
	public delegate void CompileResultEventHandler(object sender, CompileResultEventArgs e);

	/// <summary>
	/// Represents the event args for the CompileResult event.
	/// </summary>
	public class CompileResultEventArgs : EventArgs
	{
		/// <summary>
		/// Whether this message is also an error.
		/// </summary>
		public bool IsError;
		/// <summary>
		/// The contents of the message.
		/// </summary>
		public string Message;

		/// <summary>
		/// Initializes the event args with the message and if it's an error.
		/// </summary>
		/// <param name="message">The message to display, without ending newlines.</param>
		/// <param name="isError">Whether this message is an error indication.</param>
		public CompileResultEventArgs(string message, bool isError)
		{
			IsError = isError;
			Message = message;
		}
	}

	/// <summary>
	/// Represents the exception that is thrown when ScriptCompiler doesn't support the specified language or library type.
	/// </summary>
	public class ScriptLangNotSupportedException : Exception
	{
		public ScriptLangNotSupportedException() {}
	}
}
