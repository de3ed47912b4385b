/*
 * Shows a row of buttons, drop-down buttons and separators, laid out and painted by the bar
 * itself. Items inserted into the bar's Items get the bar as owner, so adding one, or changing an
 * owned item's text, image, enabled state or style, calls ItemsChanged, which gives every item its
 * bounds; painting, hit-testing and the preferred size all read those stored bounds. The mouse
 * handlers keep a hot item under the pointer and a pressed item. A plain button clicks when
 * released over itself, while a drop-down opens a menu built afresh from its own Items on each
 * press.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	public enum CommandBarStyle
	{
		ToolBar
	}

	public enum CommandBarItemStyle
	{
		Button,
		Separator,
		DropDown
	}

	/// <summary>
	/// A button, separator or drop-down button of a CommandBar. A drop-down shows its Items as a
	/// menu; each of them raises its own Click.
	/// </summary>
	public class CommandBarItem
	{
		private string text = "";
		private Image image;
		private bool enabled = true;
		private CommandBarItemStyle style = CommandBarItemStyle.Button;
		private CommandBarItemCollection items;
		/// <summary>
		/// Set by the owning bar: owner when the item is inserted into its Items, bounds on every
		/// layout.
		/// </summary>
		internal CommandBar owner;
		internal Rectangle bounds;

		public event EventHandler Click;

		public CommandBarItem()
		{
			// A drop-down's own items have no owner, so adding or changing them does not lay out
			// the bar; they are read only when its menu is built.
			items = new CommandBarItemCollection(null);
		}

		public CommandBarItem(Image image, string text, EventHandler click) : this()
		{
			this.image = image;
			this.text = text;
			if (click != null)
				Click += click;
		}

		public CommandBarItem(CommandBarItemStyle style) : this()
		{
			this.style = style;
		}

		public string Text
		{
			get { return text; }
			set { text = value; Changed(); }
		}

		public Image Image
		{
			get { return image; }
			set { image = value; Changed(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Changed(); }
		}

		public CommandBarItemStyle Style
		{
			get { return style; }
			set { style = value; Changed(); }
		}

		public CommandBarItemCollection Items
		{
			get { return items; }
		}

		internal void PerformClick()
		{
			// A disabled item raises nothing, whether pressed on the bar or chosen from a menu.
			if (enabled && Click != null)
				Click(this, EventArgs.Empty);
		}

		private void Changed()
		{
			if (owner != null)
				owner.ItemsChanged();
		}
	}

	public class CommandBarItemCollection : Collection<CommandBarItem>
	{
		private CommandBar owner;

		internal CommandBarItemCollection(CommandBar owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, CommandBarItem item)
		{
			base.InsertItem(index, item);
			// Only a collection made by a bar has an owner; insertion then gives the item that
			// owner, so its setters re-lay out the bar, and lays the bar out at once.
			if (owner != null)
			{
				item.owner = owner;
				owner.ItemsChanged();
			}
		}
	}

	/// <summary>
	/// A tool bar painting its items in a row: images (or the text where an item has none),
	/// etched separators and drop-down arrows. Item texts show as tool tips.
	/// </summary>
	public class CommandBar : Control
	{
		private const int ButtonSize = 24;
		private const int SeparatorWidth = 8;
		private const int ArrowWidth = 10;

		private CommandBarStyle style = CommandBarStyle.ToolBar;
		private CommandBarItemCollection items;
		private CommandBarItem hotItem;
		private CommandBarItem pressedItem;
		private ToolTip toolTip = new ToolTip();

		public CommandBar()
		{
			items = new CommandBarItemCollection(this);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			// 28 px: items are 24 px tall and placed at y = 2, leaving 2 px above and below.
			Height = ButtonSize + 4;
		}

		public CommandBarStyle Style
		{
			get { return style; }
			set { style = value; Invalidate(); }
		}

		public CommandBarItemCollection Items
		{
			get { return items; }
		}

		internal void ItemsChanged()
		{
			// Items go left to right from x = 2: a separator is 8 wide, an item with an image 24,
			// a text-only item its measured text plus 8, and a drop-down adds 10 for its arrow. An
			// image drop-down then a separator get 2–36 and 36–44, so an undocked bar becomes 46
			// wide.
			int x = 2;
			foreach (CommandBarItem item in items)
			{
				int w;
				if (item.Style == CommandBarItemStyle.Separator)
					w = SeparatorWidth;
				else if (item.Image != null)
					w = ButtonSize;
				else
					w = TextRenderer.MeasureText(item.Text, Font).Width + 8;
				if (item.Style == CommandBarItemStyle.DropDown)
					w += ArrowWidth;
				item.bounds = new Rectangle(x, 2, w, ButtonSize);
				x += w;
			}
			if (Dock == DockStyle.None)
				Width = x + 2;
			Invalidate();
			// The parent lays out again so docking and sizing pick up the new size.
			if (Parent != null)
				Parent.PerformLayout();
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			// The last item's right edge plus a 2 px margin, or 4 when empty, read from the last
			// layout; height is always 28.
			int w = items.Count > 0 ? items[items.Count - 1].bounds.Right + 2 : 4;
			return new Size(w, ButtonSize + 4);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle client = ClientRectangle;
			// A gradient brush cannot be made over an empty rectangle, so a zero-sized bar skips
			// the background.
			if (client.Width > 0 && client.Height > 0)
				using (LinearGradientBrush back = new LinearGradientBrush(client,
					ControlPaint.LightLight(BackColor), BackColor, LinearGradientMode.Vertical))
					g.FillRectangle(back, client);

			foreach (CommandBarItem item in items)
			{
				Rectangle r = item.bounds;
				if (item.Style == CommandBarItemStyle.Separator)
				{
					int cx = r.Left + r.Width / 2;
					g.DrawLine(SystemPens.ControlDark, cx, r.Top + 2, cx, r.Bottom - 2);
					g.DrawLine(SystemPens.ControlLightLight, cx + 1, r.Top + 2, cx + 1, r.Bottom - 2);
					continue;
				}

				// Disabled items never highlight; pressed takes the Highlight colour over the hot
				// colour, both at alpha 96 so the background shows through.
				if (item.Enabled && (item == hotItem || item == pressedItem))
				{
					Color fill = item == pressedItem ? SystemColors.Highlight : SystemColors.GradientActiveCaption;
					using (SolidBrush b = new SolidBrush(Color.FromArgb(96, fill)))
						g.FillRectangle(b, r);
					g.DrawRectangle(SystemPens.Highlight, r.X, r.Y, r.Width - 1, r.Height - 1);
				}

				// A drop-down's content area leaves out the 10 px arrow, so its image or text
				// centres to the arrow's left.
				int contentWidth = item.Style == CommandBarItemStyle.DropDown ? r.Width - ArrowWidth : r.Width;
				if (item.Image != null)
				{
					// Images are drawn at 16x16 and centred; in a 24 px button that is 4 px in
					// from each side.
					Rectangle ir = new Rectangle(r.X + (contentWidth - 16) / 2, r.Y + (r.Height - 16) / 2, 16, 16);
					if (item.Enabled)
						g.DrawImage(item.Image, ir);
					else
						ControlPaint.DrawImageDisabled(g, new Bitmap(item.Image, 16, 16), ir.X, ir.Y, BackColor);
				}
				else
				{
					TextRenderer.DrawText(g, item.Text, Font, new Rectangle(r.X, r.Y, contentWidth, r.Height),
						item.Enabled ? ForeColor : SystemColors.GrayText,
						TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}

				if (item.Style == CommandBarItemStyle.DropDown)
				{
					// A 5 px wide, 3 px tall triangle pointing down, inside the arrow area.
					int ax = r.Right - ArrowWidth + 2;
					int ay = r.Y + r.Height / 2 - 1;
					Point[] arrow = { new Point(ax, ay), new Point(ax + 5, ay), new Point(ax + 2, ay + 3) };
					g.FillPolygon(item.Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, arrow);
				}
			}
		}

		private CommandBarItem ItemAt(Point p)
		{
			foreach (CommandBarItem item in items)
				if (item.Style != CommandBarItemStyle.Separator && item.bounds.Contains(p))
					return item;
			return null;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			CommandBarItem item = ItemAt(e.Location);
			if (item != hotItem)
			{
				hotItem = item;
				// The tool tip changes only when the hot item does, and empty text clears it away
				// from any item.
				toolTip.SetToolTip(this, item != null ? item.Text : "");
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hotItem = null;
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left)
				return;
			CommandBarItem item = ItemAt(e.Location);
			if (item == null || !item.Enabled)
				return;
			// The pressed look shows at once; for a drop-down it lasts until its menu closes.
			pressedItem = item;
			Invalidate();
			if (item.Style == CommandBarItemStyle.DropDown)
			{
				ContextMenuStrip menu = new ContextMenuStrip();
				foreach (CommandBarItem sub in item.Items)
				{
					if (sub.Style == CommandBarItemStyle.Separator)
					{
						menu.Items.Add(new ToolStripSeparator());
						continue;
					}
					// Each menu entry's handler clicks its own sub-item through this per-iteration
					// local.
					CommandBarItem target = sub;
					ToolStripItem mi = menu.Items.Add(sub.Text, sub.Image, delegate { target.PerformClick(); });
					mi.Enabled = sub.Enabled;
				}
				// Clearing pressedItem on Closed ends the pressed look however the menu is
				// dismissed.
				menu.Closed += delegate { pressedItem = null; Invalidate(); };
				// The menu opens at the item's bottom-left corner, just under the button.
				menu.Show(this, new Point(item.bounds.Left, item.bounds.Bottom));
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			CommandBarItem item = pressedItem;
			// A drop-down's press is ended by its menu closing, not by the mouse release.
			if (item == null || item.Style == CommandBarItemStyle.DropDown)
				return;
			pressedItem = null;
			Invalidate();
			// The click fires only if the release lands inside the pressed item, so dragging off
			// before releasing cancels it.
			if (item.bounds.Contains(e.Location))
				item.PerformClick();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			// Text-only widths depend on the font, so a font change lays the items out again.
			ItemsChanged();
		}

		protected override void Dispose(bool disposing)
		{
			// The tool tip is owned by the bar and released with it.
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
