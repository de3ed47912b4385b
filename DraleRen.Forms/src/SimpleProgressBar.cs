/*
 * Paints everything itself, in layers: a vertical gradient background, the filled part of the bar
 * with its hatch, then the border, then the optional text. Setters of the range, value and
 * switches call Invalidate; the color properties do not, so a new color shows only at the next
 * repaint.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	/// <summary>
	/// A flat progress bar: a gradient background, a bar (plain or gradient) covered by a light
	/// hatch, a border, and optionally the progress as text (a percentage when PercentType is
	/// set, else "value / maximum").
	/// </summary>
	public class SimpleProgressBar : Control
	{
		private int minimum = 0;
		private int maximum = 100;
		private double value = 0;
		private bool showPercent = false;
		private bool percentType = true;
		private bool barGradient = true;
		private int gradientHatchBlend = 64;

		public SimpleProgressBar()
		{
			// Double buffering avoids flicker from the stacked fills, and ResizeRedraw repaints on
			// resize because the bar width comes from the control size.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public int Minimum
		{
			get { return minimum; }
			set { minimum = value; Invalidate(); }
		}

		public int Maximum
		{
			get { return maximum; }
			set { maximum = value; Invalidate(); }
		}

		/// <summary>
		/// The current position; it is drawn within Minimum and Maximum.
		/// </summary>
		public double Value
		{
			get { return value; }
			set { this.value = value; Invalidate(); }
		}

		/// <summary>
		/// The amount a step of the bar moves.
		/// </summary>
		public int Step { get; set; } = 5;

		public bool ShowPercent
		{
			get { return showPercent; }
			set { showPercent = value; Invalidate(); }
		}

		public bool PercentType
		{
			get { return percentType; }
			set { percentType = value; Invalidate(); }
		}

		public bool BarGradient
		{
			get { return barGradient; }
			set { barGradient = value; Invalidate(); }
		}

		/// <summary>
		/// The opacity (0-255) of the hatch laid over the bar.
		/// </summary>
		public int GradientHatchBlend
		{
			get { return gradientHatchBlend; }
			// Clamped because Color.FromArgb throws for an alpha outside 0-255; for example 300 is
			// stored as 255.
			set { gradientHatchBlend = Math.Max(0, Math.Min(255, value)); Invalidate(); }
		}

		public Color BarColor { get; set; } = SystemColors.Highlight;
		public Color BarGradStart { get; set; } = SystemColors.Control;
		public Color BarGradEnd { get; set; } = SystemColors.ControlDark;
		public Color BackGradStart { get; set; } = SystemColors.ControlDark;
		public Color BackGradEnd { get; set; } = SystemColors.ControlLightLight;
		public Color BorderColor { get; set; } = SystemColors.ControlDark;
		public Color HatchColor1 { get; set; } = SystemColors.ControlDark;
		public Color HatchColor2 { get; set; } = SystemColors.ControlLight;

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// One pixel smaller than the control because DrawRectangle with a one-pixel pen covers
			// Width + 1 pixels, so the right and bottom border stays visible.
			Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
			if (r.Width <= 0 || r.Height <= 0)
				return;

			using (LinearGradientBrush back = new LinearGradientBrush(r, BackGradStart, BackGradEnd, LinearGradientMode.Vertical))
				g.FillRectangle(back, r);

			double span = maximum - minimum;
			// The value is clamped into the range for drawing, so a value past Maximum fills the
			// whole bar. Example: Width 201 gives r.Width 200; with range 0-100 and value 50 the
			// bar is 199 * 50 / 100 = 99.5, truncated to 99 pixels. Maximum <= Minimum draws no
			// bar.
			double shown = Math.Max(minimum, Math.Min(maximum, value));
			int barWidth = span > 0 ? (int) ((r.Width - 1) * (shown - minimum) / span) : 0;
			if (barWidth > 0)
			{
				Rectangle bar = new Rectangle(1, 1, barWidth, r.Height - 1);
				if (barGradient)
					using (LinearGradientBrush b = new LinearGradientBrush(bar, BarGradStart, BarGradEnd, LinearGradientMode.Vertical))
						g.FillRectangle(b, bar);
				else
					using (SolidBrush b = new SolidBrush(BarColor))
						g.FillRectangle(b, bar);
				// The second hatch color takes half the blend, e.g. 64 gives alpha 32.
				using (HatchBrush hatch = new HatchBrush(HatchStyle.WideUpwardDiagonal,
					Color.FromArgb(gradientHatchBlend, HatchColor1), Color.FromArgb(gradientHatchBlend / 2, HatchColor2)))
					g.FillRectangle(hatch, bar);
			}

			// Drawn after the bar so the fill never covers the border.
			using (Pen border = new Pen(BorderColor))
				g.DrawRectangle(border, r);

			if (showPercent)
			{
				string text;
				// The percentage is truncated, so 99.9 of 0-100 shows 99%; the other form shows
				// the truncated value over Maximum, e.g. "50 / 100".
				if (percentType)
					text = (span > 0 ? (int) (100 * (shown - minimum) / span) : 0) + "%";
				else
					text = (int) shown + " / " + maximum;
				TextRenderer.DrawText(g, text, Font, r, ForeColor,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
			}
		}
	}
}
