// Stands in for FSHLib's FSHBmpType: the bitmap formats of an FSH entry, valued by their record codes.
namespace FSHLib
{
	public enum FSHBmpType
	{
		DXT1 = 0x60,
		DXT3 = 0x61,
		RASTER_8BIT = 0x7B,
		RASTER_16BIT = 0x78,
		RASTER_32BIT = 0x7D,
		RASTER_16BIT_ALPHA = 0x7E,
		RASTER_16BIT_4x4 = 0x6D
	}
}
