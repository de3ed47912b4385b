using System;

namespace RalroNo.Types.SC4
{
	/// <summary>
	/// Identifies the possible data types of an Exemplar Property.
	/// </summary>
	public enum ExemplarPropDataTypes : ushort {
		/// <summary>
		/// Each type code sits in the high byte, e.g. UInt32 is 0x0300.
		/// </summary>
		UInt8 = 256,
		UInt32 = 768,
		SInt32 = 1792,
		SInt64 = 2048,
		Float32 = 2304,
		Bool = 2816,
		String = 3072
	}
}
