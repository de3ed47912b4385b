/*
 * Lets a docked splitter hide and show one neighbouring control when its middle grip is clicked,
 * and otherwise drag like an ordinary Splitter. The mouse handlers track whether the pointer is
 * over the grip, which gives the grip its highlighted fill, and a left release there calls Toggle.
 * Toggle either flips the control's Visible at once or starts a timer whose ticks shrink or grow
 * the control's height (docked top or bottom) or its width (any other dock). The collapsed flag is
 * shared by painting, cursors and mouse handling, and it flips as soon as a toggle starts, so
 * arrows and cursors show the new state while the animation runs.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	/// <summary>
	/// The look of a CollapsibleSplitter's grip.
	/// </summary>
	public enum VisualStyles
	{
		XP,
		XPComctl,
		Office2003,
		Explorer
	}

	/// <summary>
	/// A splitter with a grip in its middle: clicking the grip hides ControlToHide (the splitter
	/// then sits at the edge and does not drag), clicking it again shows the control. With
	/// UseAnimations the control shrinks or grows by AnimationStep pixels every AnimationDelay
	/// milliseconds. With ExpandParentForm the parent form shrinks and grows with the control.
	/// </summary>
	public class CollapsibleSplitter : Splitter
	{
		/// <summary>
		/// Longest grip in pixels along the splitter; a shorter splitter gets a grip its full
		/// length.
		/// </summary>
		private const int GripLength = 115;

		private Control controlToHide;
		private bool collapsed = false;
		/// <summary>
		/// True while the pointer is over the grip; each move compares against it, so only a change
		/// causes a repaint.
		/// </summary>
		private bool hot = false;
		private Timer animation;
		/// <summary>
		/// The control's size when an animation began: a collapse restores it after hiding the
		/// control, and an expand grows up to it.
		/// </summary>
		private int fullSize;
		/// <summary>
		/// Direction of the running animation, read by every tick.
		/// </summary>
		private bool animatingCollapse;

		public CollapsibleSplitter()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			animation = new Timer();
			animation.Tick += new EventHandler(animation_Tick);
		}

		public Control ControlToHide
		{
			get { return controlToHide; }
			// Collapsed is taken from the control's Visible at the moment it is assigned, so a
			// control hidden beforehand starts collapsed.
			set { controlToHide = value; collapsed = value != null && !value.Visible; Invalidate(); }
		}

		public int AnimationDelay { get; set; } = 20;
		public int AnimationStep { get; set; } = 20;
		public bool UseAnimations { get; set; }
		public bool ExpandParentForm { get; set; }
		public Border3DStyle BorderStyle3D { get; set; } = Border3DStyle.Flat;
		public VisualStyles VisualStyle { get; set; } = VisualStyles.XP;

		/// <summary>
		/// Docked top or bottom, the splitter lies across and the control is sized by height; every
		/// other dock uses width.
		/// </summary>
		private bool Horizontal
		{
			get { return Dock == DockStyle.Top || Dock == DockStyle.Bottom; }
		}

		private Rectangle GripBounds
		{
			get
			{
				if (Horizontal)
				{
					int len = Math.Min(GripLength, Width);
					// For example, a 300 px wide splitter gets a 115 px grip starting at x = 92.
					return new Rectangle((Width - len) / 2, 0, len, Height);
				}
				int vlen = Math.Min(GripLength, Height);
				return new Rectangle(0, (Height - vlen) / 2, Width, vlen);
			}
		}

		private int ControlSize
		{
			// Reads and writes need controlToHide to be set; Toggle and the ticks only run when it
			// is.
			get { return Horizontal ? controlToHide.Height : controlToHide.Width; }
			set
			{
				if (Horizontal)
					controlToHide.Height = value;
				else
					controlToHide.Width = value;
			}
		}

		/// <summary>
		/// Hides ControlToHide when it shows, shows it when hidden.
		/// </summary>
		private void Toggle()
		{
			// A click while the timer runs is ignored, so a second toggle cannot start over a
			// half-sized control.
			if (controlToHide == null || animation.Enabled)
				return;
			bool collapse = !collapsed;
			collapsed = collapse;
			Form form = FindForm();
			if (ExpandParentForm && form != null)
			{
				// The form changes by the control's size before any animation, so with a 100 px
				// control a collapse makes the form 100 px smaller and a later expand 100 px
				// larger.
				int delta = collapse ? -ControlSize : ControlSize;
				if (Horizontal)
					form.Height += delta;
				else
					form.Width += delta;
			}
			if (!UseAnimations)
			{
				controlToHide.Visible = !collapse;
			}
			else
			{
				animatingCollapse = collapse;
				// A hidden control still holds its full size, which is saved before an expand
				// shrinks it to 0 and shows it, so it grows from nothing.
				fullSize = ControlSize;
				if (!collapse)
				{
					ControlSize = 0;
					controlToHide.Visible = true;
				}
				// A timer interval must be at least 1, so a zero or negative delay is raised to 1.
				animation.Interval = Math.Max(1, AnimationDelay);
				animation.Start();
			}
			Invalidate();
		}

		private void animation_Tick(object sender, EventArgs e)
		{
			if (animatingCollapse)
			{
				// With fullSize 100 and AnimationStep 20, collapse ticks give 80, 60, 40 and 20;
				// the next tick reaches 0, stops the timer, hides the control and sets it back to
				// 100 for the next expand.
				int size = ControlSize - AnimationStep;
				if (size <= 0)
				{
					animation.Stop();
					controlToHide.Visible = false;
					ControlSize = fullSize;
				}
				else
					ControlSize = size;
			}
			else
			{
				// Expanding from 0 by 20 gives 20, 40, 60, 80, 100; the last step is clamped to
				// fullSize, so a step that does not divide it still ends exactly there.
				int size = ControlSize + AnimationStep;
				if (size >= fullSize)
				{
					animation.Stop();
					size = fullSize;
				}
				ControlSize = size;
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only a collapsed splitter and its grip do not start a drag.
			if (!collapsed && !GripBounds.Contains(e.Location))
				base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// The toggle runs after base handling, and only for a left button released inside the
			// grip.
			if (e.Button == MouseButtons.Left && GripBounds.Contains(e.Location))
				Toggle();
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			bool onGrip = GripBounds.Contains(e.Location);
			// A hand over the grip, the default arrow when collapsed since no drag can start,
			// otherwise a split cursor matching the splitter's direction.
			if (onGrip)
				Cursor = Cursors.Hand;
			else if (collapsed)
				Cursor = Cursors.Default;
			else
				Cursor = Horizontal ? Cursors.HSplit : Cursors.VSplit;
			if (onGrip != hot)
			{
				hot = onGrip;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Leaving always clears the highlight, since no later move arrives to do so.
			hot = false;
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle r = ClientRectangle;
			using (SolidBrush b = new SolidBrush(BackColor))
				g.FillRectangle(b, r);
			ControlPaint.DrawBorder3D(g, r, BorderStyle3D);

			Rectangle grip = GripBounds;
			// An empty grip gets only the background and border, with no dots or arrows.
			if (grip.Width <= 0 || grip.Height <= 0)
				return;
			if (VisualStyle == VisualStyles.Office2003)
			{
				using (LinearGradientBrush b = new LinearGradientBrush(grip, ControlPaint.LightLight(BackColor),
					ControlPaint.Dark(BackColor), Horizontal ? LinearGradientMode.Vertical : LinearGradientMode.Horizontal))
					g.FillRectangle(b, grip);
			}
			else if (hot || VisualStyle == VisualStyles.Explorer)
			{
				using (SolidBrush b = new SolidBrush(hot ? ControlPaint.Light(SystemColors.Highlight) : ControlPaint.LightLight(BackColor)))
					g.FillRectangle(b, grip);
			}
			if (VisualStyle != VisualStyles.Office2003)
				g.DrawRectangle(SystemPens.ControlDark, grip.X, grip.Y, grip.Width - 1, grip.Height - 1);

			// Dots along the grip, closer together for the comctl look.
			int spacing = VisualStyle == VisualStyles.XPComctl ? 3 : 4;
			int along = Horizontal ? grip.Width : grip.Height;
			// With the 115 px grip and spacing 4 this gives 22 dots at offsets 14 to 98; spacing 3
			// gives 29. Each dot is a light square one pixel below and right of a dark one, for an
			// etched look.
			for (int i = 14; i < along - 14; i += spacing)
			{
				int x = Horizontal ? grip.X + i : grip.X + grip.Width / 2 - 1;
				int y = Horizontal ? grip.Y + grip.Height / 2 - 1 : grip.Y + i;
				g.FillRectangle(SystemBrushes.ControlLightLight, x + 1, y + 1, 2, 2);
				g.FillRectangle(SystemBrushes.ControlDark, x, y, 2, 2);
			}

			// Arrows at both ends point the way the next click moves the splitter.
			DrawArrow(g, grip, 4);
			// Arrows are 5 px long, so one at 4 and one at along - 9 leave the same 4 px margin at
			// each end.
			DrawArrow(g, grip, along - 9);
		}

		private void DrawArrow(Graphics g, Rectangle grip, int at)
		{
			// Towards the hidden control's side when shown, away from it when collapsed.
			bool towardsStart = (Dock == DockStyle.Left || Dock == DockStyle.Top) != collapsed;
			Point[] p;
			if (Horizontal)
			{
				int x = grip.X + at, cy = grip.Y + grip.Height / 2;
				// Across the splitter, towardsStart gives an arrow pointing up, otherwise down.
				p = towardsStart
					? new Point[] { new Point(x, cy + 1), new Point(x + 5, cy + 1), new Point(x + 2, cy - 2) }
					: new Point[] { new Point(x, cy - 1), new Point(x + 5, cy - 1), new Point(x + 2, cy + 2) };
			}
			else
			{
				int y = grip.Y + at, cx = grip.X + grip.Width / 2;
				// Along a vertical splitter, towardsStart points left, otherwise right; docked
				// Left and shown, it points left toward the control.
				p = towardsStart
					? new Point[] { new Point(cx + 1, y), new Point(cx + 1, y + 5), new Point(cx - 2, y + 2) }
					: new Point[] { new Point(cx - 1, y), new Point(cx - 1, y + 5), new Point(cx + 2, y + 2) };
			}
			g.FillPolygon(SystemBrushes.ControlText, p);
		}

		protected override void Dispose(bool disposing)
		{
			// The animation timer is owned by the splitter and released with it.
			if (disposing)
				animation.Dispose();
			base.Dispose(disposing);
		}
	}
}
