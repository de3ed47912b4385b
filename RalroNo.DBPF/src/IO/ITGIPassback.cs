namespace RalroNo.DBPF.IO
{
	/// <summary>
	/// Interface providing methods for TGI passback
	/// </summary>
	public interface ITGIPassback
	{
		/// <summary>
		/// Set the TGI entry attached to this
		/// </summary>
		TGIEntry FileTGI { set; }
	}
}
