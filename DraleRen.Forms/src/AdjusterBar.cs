using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	/// <summary>
	/// How an AdjusterBar shows Value1: Normal fills from Minimum; SingleValue fills from zero;
	/// Interests fills StepCount separate blocks; Hatch fills from zero under a hatch; Indicator
	/// and BalancePoint show only a thumb over the background.
	/// </summary>
	public enum AdjusterBarType
	{
		Normal,
		SingleValue,
		Interests,
		Hatch,
		Indicator,
		BalancePoint
	}

	public class DualValueChangedEventArgs : EventArgs
	{
		private double value1;
		private double value2;

		public DualValueChangedEventArgs(double value1, double value2)
		{
			this.value1 = value1;
			this.value2 = value2;
		}

		public double Value1
		{
			get { return value1; }
		}

		public double Value2
		{
			get { return value2; }
		}
	}

	public delegate void DualValueChangedEventHandler(object sender, DualValueChangedEventArgs e);

	/// <summary>
	/// A bar whose value is set by clicking or dragging along it. Setting Value1 or Value2, or
	/// dragging, raises ValuesChanged.
	/// </summary>
	public class AdjusterBar : Control
	{
		private double minimum = 0;
		private double maximum = 100;
		private double value1 = 0;
		private double value2 = 0;

		public event DualValueChangedEventHandler ValuesChanged;

		public AdjusterBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		#region Appearance
		public AdjusterBarType BarType { get; set; }
		public Color BackGradStart { get; set; } = Color.Gray;
		public Color BackGradEnd { get; set; } = Color.LightGray;
		public bool BarGradient { get; set; } = true;
		public Color BarColor { get; set; } = Color.DarkGray;
		public Color BarGradStart { get; set; } = Color.LightGray;
		public Color BarGradEnd { get; set; } = Color.Gray;
		public Color BorderColor { get; set; } = Color.DarkGray;
		public Color HatchColor1 { get; set; } = SystemColors.Control;
		public Color HatchColor2 { get; set; } = SystemColors.ControlDark;
		public Color RuleColor { get; set; } = Color.Black;

		/// <summary>
		/// The opacity (0-255) of the bar over the background.
		/// </summary>
		public int BarBlend { get; set; } = 128;

		/// <summary>
		/// The opacity (0-255) of the hatch of the Hatch type.
		/// </summary>
		public int GradientHatchBlend { get; set; } = 128;

		/// <summary>
		/// The number of rule lines dividing the bar evenly.
		/// </summary>
		public int RuleCount { get; set; }

		/// <summary>
		/// The number of blocks of the Interests type.
		/// </summary>
		public int StepCount { get; set; } = 10;

		/// <summary>
		/// The gap between blocks of the Interests type.
		/// </summary>
		public int StepPadding { get; set; } = 2;

		public int ThumbWidth { get; set; } = 10;

		/// <summary>
		/// The gap between the border and the bar.
		/// </summary>
		public new int Padding { get; set; }
		#endregion

		public double Minimum
		{
			get { return minimum; }
			set { minimum = value; Invalidate(); }
		}

		public double Maximum
		{
			get { return maximum; }
			set { maximum = value; Invalidate(); }
		}

		public double Value1
		{
			get { return value1; }
			set { value1 = value; OnValuesChanged(); }
		}

		public double Value2
		{
			get { return value2; }
			set { value2 = value; OnValuesChanged(); }
		}

		private void OnValuesChanged()
		{
			if (ValuesChanged != null)
				ValuesChanged(this, new DualValueChangedEventArgs(value1, value2));
			// Handlers may recolour the bar, so it is painted after them.
			Invalidate();
		}

		private Rectangle BarBounds
		{
			get
			{
				Rectangle r = new Rectangle(1, 1, Width - 2, Height - 2);
				r.Inflate(-Padding, -Padding);
				return r;
			}
		}

		/// <summary>
		/// The x of a value within the bar.
		/// </summary>
		private int XOf(double value, Rectangle bar)
		{
			double span = maximum - minimum;
			double f = span > 0 ? (value - minimum) / span : 0;
			f = Math.Max(0, Math.Min(1, f));
			return bar.Left + (int) Math.Round(f * bar.Width);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle all = new Rectangle(0, 0, Width - 1, Height - 1);
			Rectangle bar = BarBounds;
			using (SolidBrush b = new SolidBrush(BackColor))
				g.FillRectangle(b, ClientRectangle);
			if (bar.Width <= 0 || bar.Height <= 0)
				return;
			using (LinearGradientBrush b = new LinearGradientBrush(bar, BackGradStart, BackGradEnd, LinearGradientMode.Vertical))
				g.FillRectangle(b, bar);

			int x = XOf(value1, bar);
			int zero = XOf(Math.Max(minimum, Math.Min(maximum, 0)), bar);
			switch (BarType)
			{
				case AdjusterBarType.Normal:
					FillBar(g, Rectangle.FromLTRB(bar.Left, bar.Top, x, bar.Bottom));
					break;
				case AdjusterBarType.SingleValue:
				case AdjusterBarType.Hatch:
					Rectangle fill = Rectangle.FromLTRB(Math.Min(zero, x), bar.Top, Math.Max(zero, x), bar.Bottom);
					FillBar(g, fill);
					if (BarType == AdjusterBarType.Hatch && fill.Width > 0)
						using (HatchBrush h = new HatchBrush(HatchStyle.WideUpwardDiagonal,
							Color.FromArgb(GradientHatchBlend, HatchColor1), Color.FromArgb(GradientHatchBlend, HatchColor2)))
							g.FillRectangle(h, fill);
					break;
				case AdjusterBarType.Interests:
					int steps = Math.Max(1, StepCount);
					double stepWidth = (bar.Width - (steps - 1) * StepPadding) / (double) steps;
					double filled = (maximum - minimum) > 0 ? (value1 - minimum) / (maximum - minimum) * steps : 0;
					for (int i = 0; i < steps; i++)
					{
						Rectangle block = new Rectangle(bar.Left + (int) (i * (stepWidth + StepPadding)), bar.Top, (int) stepWidth, bar.Height);
						if (i < Math.Round(filled))
							FillBar(g, block);
						else
							using (Pen p = new Pen(Color.FromArgb(BarBlend, BorderColor)))
								g.DrawRectangle(p, block.X, block.Y, block.Width - 1, block.Height - 1);
					}
					break;
			}

			if (RuleCount > 0)
				using (Pen rule = new Pen(RuleColor))
					for (int i = 1; i <= RuleCount; i++)
					{
						int rx = bar.Left + bar.Width * i / (RuleCount + 1);
						g.DrawLine(rule, rx, bar.Top, rx, bar.Bottom - 1);
					}

			if (BarType != AdjusterBarType.Interests)
			{
				// The thumb: a raised block centred on the value.
				Rectangle thumb = new Rectangle(x - ThumbWidth / 2, bar.Top, ThumbWidth, bar.Height);
				thumb.X = Math.Max(bar.Left, Math.Min(bar.Right - ThumbWidth, thumb.X));
				using (LinearGradientBrush b = new LinearGradientBrush(thumb, SystemColors.ControlLightLight, SystemColors.ControlDark, LinearGradientMode.Vertical))
					g.FillRectangle(b, thumb);
				ControlPaint.DrawBorder3D(g, thumb, Border3DStyle.Raised);
				if (BarType == AdjusterBarType.BalancePoint)
				{
					int cx = thumb.Left + thumb.Width / 2;
					Point[] tip = { new Point(cx - 3, thumb.Bottom - 2), new Point(cx + 3, thumb.Bottom - 2), new Point(cx, thumb.Bottom - 6) };
					g.FillPolygon(SystemBrushes.ControlText, tip);
				}
			}

			using (Pen border = new Pen(BorderColor))
				g.DrawRectangle(border, all);
		}

		private void FillBar(Graphics g, Rectangle r)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			if (BarGradient)
				using (LinearGradientBrush b = new LinearGradientBrush(r, Color.FromArgb(BarBlend, BarGradStart), Color.FromArgb(BarBlend, BarGradEnd), LinearGradientMode.Vertical))
					g.FillRectangle(b, r);
			else
				using (SolidBrush b = new SolidBrush(Color.FromArgb(BarBlend, BarColor)))
					g.FillRectangle(b, r);
		}

		/// <summary>
		/// Sets Value1 from a point on the bar; the Interests type snaps to whole blocks.
		/// </summary>
		private void Drag(int x)
		{
			Rectangle bar = BarBounds;
			if (bar.Width <= 0)
				return;
			double f = Math.Max(0, Math.Min(1, (x - bar.Left) / (double) bar.Width));
			if (BarType == AdjusterBarType.Interests)
			{
				int steps = Math.Max(1, StepCount);
				f = Math.Ceiling(f * steps) / steps;
			}
			double value = minimum + f * (maximum - minimum);
			if (value != value1)
				Value1 = value;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button == MouseButtons.Left)
				Drag(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (e.Button == MouseButtons.Left)
				Drag(e.X);
		}
	}
}
