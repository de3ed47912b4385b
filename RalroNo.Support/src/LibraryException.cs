using System;

namespace RalroNo.Support {
	/// <summary>
	/// Base of the library loading and versioning exceptions.
	/// </summary>
	public class LibraryException : Exception {
		public LibraryException(string message) : base(message) {
		}

		public LibraryException(string message, Exception innerException) : base(message, innerException) {
		}
	}
}
