/*
 * Names the frame types as an enumeration stored in a single byte.
 */
namespace RalroNo.Types.SC4
{
	public enum AVPFrameType : byte
	{
		Unknown1	= 0x00,
		Unknown2	= 0x01,
		Coordinated	= 0x02,
		MoreCoordinated	= 0x03,
		Patterned	= 0x04,
		AlphaFlash	= 0x05,
		WhiteFlash	= 0x06,
		RapidChange	= 0x07,
		Normal		= 0x08,
		Walking		= 0x09,
		/// <summary>
		/// 0x10 is decimal 16, so the values 0x0A through 0x0F have no name here.
		/// </summary>
		Invisible	= 0x10
	}
}
