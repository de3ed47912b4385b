/*
 * An assembly cache exception that can also carry the name of a referenced assembly. The
 * single-argument constructor leaves that name null.
 */
namespace RalroNo
{
	public class AssemblyReferenceException : AssemblyCacheException
	{
		#region Field Data

		private string m_refAsm;

		#endregion Field Data

		#region Constructors

		public AssemblyReferenceException( string message )
			: base( message )
		{}

		public AssemblyReferenceException( string message, string refAsm )
			: base( message )
		{ m_refAsm = refAsm; }

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The name of the assembly being referenced
		/// </summary>
		public string ReferencedAssembly { get { return m_refAsm; } }

		#endregion Properties
	}
}
