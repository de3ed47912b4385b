using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	/// <summary>
	/// The bands of a ReBar, in the order they are shown; adding or removing one adds or removes
	/// the control in the bar.
	/// </summary>
	public class BandCollection : Collection<Control>
	{
		private ReBar owner;

		internal BandCollection(ReBar owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, Control band)
		{
			base.InsertItem(index, band);
			// The rebar places its bands itself, side by side.
			band.Dock = DockStyle.None;
			owner.Controls.Add(band);
			owner.PerformLayout();
		}

		protected override void RemoveItem(int index)
		{
			Control band = this[index];
			base.RemoveItem(index);
			owner.Controls.Remove(band);
			owner.PerformLayout();
		}
	}

	/// <summary>
	/// A bar holding tool bars (bands) side by side, each behind a gripper. Its height follows
	/// the tallest band.
	/// </summary>
	public class ReBar : Control
	{
		private const int GripperWidth = 6;
		private BandCollection bands;

		public ReBar()
		{
			bands = new BandCollection(this);
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
		}

		public BandCollection Bands
		{
			get { return bands; }
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			int x = 2;
			int height = 0;
			foreach (Control band in bands)
			{
				Size size = band.GetPreferredSize(Size.Empty);
				if (size.Height <= 0)
					size = band.Size;
				x += GripperWidth;
				band.SetBounds(x, 2, size.Width, size.Height);
				x += size.Width + 2;
				height = Math.Max(height, size.Height);
			}
			if (bands.Count > 0 && Height != height + 4)
				Height = height + 4;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			foreach (Control band in bands)
			{
				int gx = band.Left - GripperWidth + 2;
				g.DrawLine(SystemPens.ControlLightLight, gx, band.Top + 1, gx, band.Bottom - 2);
				g.DrawLine(SystemPens.ControlDark, gx + 1, band.Top + 1, gx + 1, band.Bottom - 2);
			}
			g.DrawLine(SystemPens.ControlDark, 0, Height - 1, Width, Height - 1);
		}
	}
}
