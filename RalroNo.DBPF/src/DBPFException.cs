using System;

namespace RalroNo.DBPF
{
	/// <summary>
	/// Exception raised by DBPF code.
	/// </summary>
	public class DBPFException : Exception
	{
		/// <summary>
		/// Thrown for corrupt or truncated compressed data, among other DBPF failures.
		/// </summary>
		public DBPFException( string Message ) : base( Message ) {}
	}
}
