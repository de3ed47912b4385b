// Stands in for FSHLib's BitmapItem: one decoded bitmap of an FSH file and its format.
using System.Drawing;

namespace FSHLib
{
	public class BitmapItem
	{
		private Bitmap m_bitmap;
		private FSHBmpType m_type;

		public BitmapItem(Bitmap bitmap, FSHBmpType type)
		{
			m_bitmap = bitmap;
			m_type = type;
		}

		public Bitmap Bitmap
		{
			get { return m_bitmap; }
		}

		public FSHBmpType BmpType
		{
			get { return m_type; }
		}
	}
}
