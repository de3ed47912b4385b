/*
 * Shows picture entries one per row beside a scroll bar whose Value is the index of the top
 * visible row, not a pixel offset. Inserts, removes and clears on the collection call
 * ItemsChanged, which fixes the selection, the scroll range and repaints; BeginUpdate and
 * EndUpdate hold that back during batches. Painting, clicks and keys all place rows by RowHeight
 * and the scroll value.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	/// <summary>
	/// An entry of a ThumbList: a picture, its text and a line of further information.
	/// </summary>
	public class ThumbItem
	{
		public string Text { get; set; } = "";
		public string Info1 { get; set; } = "";
		public Image Image { get; set; }
		public object Tag { get; set; }
	}

	public class ThumbItemCollection : Collection<ThumbItem>
	{
		private ThumbList owner;

		internal ThumbItemCollection(ThumbList owner)
		{
			this.owner = owner;
		}

		protected override void InsertItem(int index, ThumbItem item)
		{
			base.InsertItem(index, item);
			owner.ItemsChanged();
		}

		protected override void RemoveItem(int index)
		{
			base.RemoveItem(index);
			owner.ItemsChanged();
		}

		protected override void ClearItems()
		{
			base.ClearItems();
			owner.ItemsChanged();
		}
	}

	/// <summary>
	/// A scrolling list of pictures, each beside its text and information line. Clicking an
	/// entry (or moving with the arrow keys) selects it and raises SelectedIndexChanged.
	/// </summary>
	public class ThumbList : Control
	{
		private const int ThumbSize = 32;
		private ThumbItemCollection items;
		private VScrollBar scroll = new VScrollBar();
		private int selectedIndex = -1;
		private int updating = 0;

		public event EventHandler SelectedIndexChanged;

		public ThumbList()
		{
			items = new ThumbItemCollection(this);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			scroll.Dock = DockStyle.Right;
			scroll.ValueChanged += delegate { Invalidate(); };
			Controls.Add(scroll);
		}

		public ThumbItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// The selected entry; -1 for none.
		/// </summary>
		public int SelectedIndex
		{
			get { return selectedIndex; }
			set
			{
				// Any index outside -1..Count-1 becomes -1, and setting the current value again
				// returns without raising the event.
				value = value >= -1 && value < items.Count ? value : -1;
				if (value == selectedIndex)
					return;
				selectedIndex = value;
				if (value >= 0)
				{
					// Scrolls the selection into view. Example: top 0 with 4 visible rows;
					// selecting 5 sets the top to 2, showing rows 2 to 5.
					if (value < scroll.Value)
						scroll.Value = value;
					else if (value >= scroll.Value + VisibleRows)
						scroll.Value = Math.Min(Math.Max(0, items.Count - VisibleRows), value - VisibleRows + 1);
				}
				Invalidate();
				if (SelectedIndexChanged != null)
					SelectedIndexChanged(this, EventArgs.Empty);
			}
		}

		public void BeginUpdate()
		{
			updating++;
		}

		public void EndUpdate()
		{
			// Calls nest: only the EndUpdate that brings the count back to zero applies the
			// changes; an extra EndUpdate still refreshes.
			if (updating > 0)
				updating--;
			if (updating == 0)
				ItemsChanged();
		}

		private int RowHeight
		{
			// The taller of the 32-pixel picture or two text lines, plus 6; e.g. Font.Height 13
			// gives max(32, 26) + 6 = 38.
			get { return Math.Max(ThumbSize, 2 * Font.Height) + 6; }
		}

		private int VisibleRows
		{
			get { return Math.Max(1, Height / RowHeight); }
		}

		internal void ItemsChanged()
		{
			// The selection is dropped even during an update, so SelectedIndexChanged can fire
			// between BeginUpdate and EndUpdate.
			if (selectedIndex >= items.Count)
				SelectedIndex = -1;
			if (updating > 0)
				return;
			// With LargeChange equal to the visible rows the reachable top is Count - VisibleRows;
			// e.g. 10 items and 4 rows give Maximum 9 and tops 0 to 6. The clamp below pulls the
			// view back after removals.
			scroll.Maximum = Math.Max(0, items.Count - 1);
			scroll.LargeChange = VisibleRows;
			if (scroll.Value > Math.Max(0, items.Count - VisibleRows))
				scroll.Value = Math.Max(0, items.Count - VisibleRows);
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ItemsChanged();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (SolidBrush b = new SolidBrush(BackColor))
				g.FillRectangle(b, ClientRectangle);
			int width = Width - scroll.Width;
			int rowHeight = RowHeight;
			// The <= draws one row more than fits whole, so a partly visible bottom row is painted
			// too.
			for (int r = 0; r <= VisibleRows && r + scroll.Value < items.Count; r++)
			{
				int index = r + scroll.Value;
				ThumbItem item = items[index];
				Rectangle row = new Rectangle(0, r * rowHeight, width, rowHeight);
				bool selected = index == selectedIndex;
				if (selected)
					g.FillRectangle(SystemBrushes.Highlight, row);
				if (item.Image != null)
					g.DrawImage(item.Image, new Rectangle(row.Left + 3, row.Top + (rowHeight - ThumbSize) / 2, ThumbSize, ThumbSize));
				int tx = row.Left + ThumbSize + 8;
				using (Font bold = new Font(Font, FontStyle.Bold))
					TextRenderer.DrawText(g, item.Text, bold, new Rectangle(tx, row.Top + 3, width - tx, Font.Height),
						selected ? SystemColors.HighlightText : ForeColor, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				TextRenderer.DrawText(g, item.Info1, Font, new Rectangle(tx, row.Top + 3 + Font.Height, width - tx, Font.Height),
					selected ? SystemColors.HighlightText : SystemColors.GrayText, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}
			ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			// Turns the click height into a row and adds the top index; clicks below the last
			// entry change nothing.
			int index = e.Y / RowHeight + scroll.Value;
			if (index < items.Count)
				SelectedIndex = index;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// Moves one row per wheel event whatever the delta's size, up for a positive delta,
			// within 0..Count - VisibleRows.
			scroll.Value = Math.Max(0, Math.Min(Math.Max(0, items.Count - VisibleRows), scroll.Value - Math.Sign(e.Delta)));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			// Without this, Up and Down would move focus between controls instead of reaching
			// OnKeyDown.
			return key == Keys.Up || key == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// With nothing selected, Down selects the first entry and Up does nothing.
			if (e.KeyCode == Keys.Up && selectedIndex > 0)
				SelectedIndex = selectedIndex - 1;
			else if (e.KeyCode == Keys.Down && selectedIndex < items.Count - 1)
				SelectedIndex = selectedIndex + 1;
		}
	}
}
