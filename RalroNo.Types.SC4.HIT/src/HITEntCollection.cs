using System;

namespace RalroNo.Types.SC4
{
	/// <summary>A collection of <see cref="HITEnt">HITEnts</see> belonging to a HIT file.</summary>
	public class HITEntCollection : System.Collections.CollectionBase
	{
		internal HITEntCollection(HIT owner)
		{
		}
	}
}
