/*
 * Static helpers test whether a library file exists and compare its assembly version against an
 * expected one. They read the version from the file's metadata through
 * AssemblyName.GetAssemblyName instead of loading the assembly. The exception types carry the name
 * or names of the affected libraries and, for a version mismatch, the expected and actual
 * versions.
 */
using System;
using System.Reflection;
using System.IO;

namespace RalroNo.Support {
	/// <summary>
	/// Handles RalroNo Library loading and versioning.
	/// </summary>
	/// <remarks>
	/// This class isn't instantiated, it's basically a static collection of methods.
	/// </remarks>
	public class LibraryManager {
		/// <summary>
		/// Never assigned.
		/// </summary>
		private static AppDomain m_testDomain;

		public static bool CheckForLibrary(string path) {
			if (File.Exists(path))
				return true;

			return false;
		}

		public static int CheckLibraryVersion(string path, Version version) {
			// GetAssemblyName throws when the file is missing or is not an assembly, so the path
			// can be tested with CheckForLibrary beforehand.
			AssemblyName aName = AssemblyName.GetAssemblyName(path);
			if (aName.Version == version)
				return 0;
			else if (aName.Version < version)
				return -1;
			else
				return 1;
		}

		public static Version GetLibraryVersion(string path) {
			AssemblyName aName = AssemblyName.GetAssemblyName(path);
			return aName.Version;
		}
	}

	public class MissingLibraryException : LibraryException {
		private string m_library;

		public MissingLibraryException(string message, string library) : base(message) {
			m_library = library;
		}

		public MissingLibraryException(string message, string library, Exception innerException) : base(message, innerException) {
			m_library = library;
		}

		public string Library {
			get { return m_library; }
		}
	}

	public class MissingLibrariesException : LibraryException {
		/// <summary>
		/// The array reference is stored as passed, so later changes the caller makes to that array
		/// also show through Libraries.
		/// </summary>
		private string[] m_libraries;

		public MissingLibrariesException(string message, string[] libraries) : base(message) {
			m_libraries = libraries;
		}

		public MissingLibrariesException(string message, string[] libraries, Exception innerException) : base(message, innerException) {
			m_libraries = libraries;
		}

		public string[] Libraries {
			get { return m_libraries; }
		}
	}

	public class LibraryVersionException : LibraryException {
		private string m_library;
		private Version m_expectedVersion;
		private Version m_actualVersion;

		/// <summary>
		/// Keeps both versions so a handler can report the one expected next to the one found.
		/// </summary>
		public LibraryVersionException(string message, string library, Version expectedVersion, Version actualVersion) : base(message) {
			m_library = library;
			m_expectedVersion = expectedVersion;
			m_actualVersion = actualVersion;
		}

		public LibraryVersionException(string message, string library, Version expectedVersion, Version actualVersion, Exception innerException) : base(message, innerException) {
			m_library = library;
			m_expectedVersion = expectedVersion;
			m_actualVersion = actualVersion;
		}

		public string Library {
			get { return m_library; }
		}

		public Version ExpectedVersion {
			get { return m_expectedVersion; }
		}

		public Version ActualVersion {
			get { return m_actualVersion; }
		}
	}
}
