using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	/// <summary>
	/// FitToContainer scales the image to fit the viewer, keeping its shape; Zoom draws it at
	/// the Zoom factor, scrolling where it does not fit.
	/// </summary>
	public enum ImageViewerMode
	{
		FitToContainer,
		Zoom
	}

	/// <summary>
	/// Shows an image centred over a checkerboard (so transparent parts show as such). With
	/// ShowOverlays the image's size and scale are written in the corner and its edge outlined.
	/// </summary>
	public class ImageViewer : ScrollableControl
	{
		private Image image;
		private float zoom = 1F;
		private ImageViewerMode mode = ImageViewerMode.FitToContainer;
		private bool showOverlays;

		public ImageViewer()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public Image Image
		{
			get { return image; }
			set { image = value; UpdateScroll(); }
		}

		public float Zoom
		{
			get { return zoom; }
			set { zoom = value > 0 ? value : 1F; UpdateScroll(); }
		}

		public ImageViewerMode Mode
		{
			get { return mode; }
			set { mode = value; UpdateScroll(); }
		}

		public bool ShowOverlays
		{
			get { return showOverlays; }
			set { showOverlays = value; Invalidate(); }
		}

		/// <summary>
		/// The scale the image is drawn at.
		/// </summary>
		private float DrawScale
		{
			get
			{
				if (image == null || image.Width == 0 || image.Height == 0)
					return 1F;
				if (mode == ImageViewerMode.Zoom)
					return zoom;
				return Math.Min((float) ClientSize.Width / image.Width, (float) ClientSize.Height / image.Height);
			}
		}

		private void UpdateScroll()
		{
			AutoScroll = mode == ImageViewerMode.Zoom && image != null;
			AutoScrollMinSize = AutoScroll ? new Size((int) (image.Width * zoom), (int) (image.Height * zoom)) : Size.Empty;
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			Invalidate();
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (SolidBrush back = new SolidBrush(BackColor))
				g.FillRectangle(back, ClientRectangle);
			if (image == null)
				return;
			float scale = DrawScale;
			int w = Math.Max(1, (int) (image.Width * scale)), h = Math.Max(1, (int) (image.Height * scale));
			Rectangle r = new Rectangle(Math.Max(0, (ClientSize.Width - w) / 2) + AutoScrollPosition.X,
				Math.Max(0, (ClientSize.Height - h) / 2) + AutoScrollPosition.Y, w, h);
			using (HatchBrush checker = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.LightGray, Color.White))
				g.FillRectangle(checker, r);
			g.InterpolationMode = scale >= 1F ? InterpolationMode.NearestNeighbor : InterpolationMode.HighQualityBicubic;
			g.PixelOffsetMode = PixelOffsetMode.Half;
			g.DrawImage(image, r);
			if (showOverlays)
			{
				g.DrawRectangle(Pens.Red, r.X, r.Y, r.Width - 1, r.Height - 1);
				string text = image.Width + " x " + image.Height + "  " + (int) Math.Round(scale * 100) + "%";
				Size size = TextRenderer.MeasureText(text, Font);
				using (SolidBrush b = new SolidBrush(Color.FromArgb(160, Color.Black)))
					g.FillRectangle(b, 2, 2, size.Width + 4, size.Height + 2);
				TextRenderer.DrawText(g, text, Font, new Point(4, 3), Color.White);
			}
		}
	}
}
