/*
 * Draws a detail list by hand in OnPaint: a header of columns, then one row per item with one cell
 * per column, over optional gradient and hatch fills, with two docked scroll bars. Items live in
 * one private List that the public Items collection wraps, so sorting reorders it in place, and
 * inserts or clears call back into the view to lay out again. Each item carries its own selected
 * flag, while focusIndex, anchorIndex and hoverIndex are list positions that Select, Sort and the
 * mouse handlers keep in step. The layout helpers turn pixels into rows and columns using Top0,
 * RowHeight and the scroll values, and the mouse and key handlers build on them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	/// <summary>
	/// Where a column's header text, cell text and check box sit within their cells; Center centres
	/// all three, and Left keeps them near the left edge.
	/// </summary>
	public enum ItemAlignment
	{
		Left,
		Center
	}

	/// <summary>
	/// How clicking a column header sorts: not at all, by the values' own order, or by the hex
	/// number the text holds ("0x1A").
	/// </summary>
	public enum SortStyle
	{
		None,
		Ascending,
		HexTag
	}

	/// <summary>
	/// How a cell's value is turned into text; Tag shows the value's own text.
	/// </summary>
	public enum TextFormat
	{
		Tag
	}

	/// <summary>
	/// A control drawn in the cells of a column, showing the sub-item's ControlValue.
	/// </summary>
	public enum EmbeddedControl
	{
		None,
		CheckBox
	}

	/// <summary>
	/// Describes one column; its position in Columns is also the index of the sub-item each row
	/// shows in it, hidden columns included.
	/// </summary>
	public class ExtendedListColumn
	{
		public string Text { get; set; } = "";
		/// <summary>
		/// Width in pixels; the visible widths add up to the scrollable content width, and a
		/// header-edge drag keeps it at 8 or more.
		/// </summary>
		public int Width { get; set; } = 100;
		/// <summary>
		/// A hidden column takes no space and gets no clicks, but it keeps its index, so the
		/// sub-items after it still line up.
		/// </summary>
		public bool Visible { get; set; } = true;
		public ItemAlignment Alignment { get; set; }
		public SortStyle SortStyle { get; set; }
		public TextFormat Format { get; set; }
		public EmbeddedControl ControlType { get; set; }

		/// <summary>
		/// Cells show only the embedded control, not the value's text.
		/// </summary>
		public bool ControlOnly { get; set; }

		/// <summary>
		/// Orders the column's values when sorting, in place of SortStyle's order.
		/// </summary>
		public IComparer Comparer { get; set; }

		/// <summary>
		/// The header's colours.
		/// </summary>
		public Color BgColor { get; set; } = SystemColors.Control;
		public Color FgColor { get; set; } = SystemColors.ControlText;

		/// <summary>
		/// How much of the row shows through the selection colour in this column (0-255).
		/// </summary>
		public int SelectionBlend { get; set; } = 64;

		public object Tag { get; set; }
	}

	public class ExtendedListColumnCollection : Collection<ExtendedListColumn>
	{
		public void AddRange(ExtendedListColumn[] columns)
		{
			foreach (ExtendedListColumn column in columns)
				Add(column);
		}
	}

	/// <summary>
	/// One cell of a row: Value gives its text and its sort key, and ControlValue gives the check
	/// box state.
	/// </summary>
	public class ExtendedListSubItem
	{
		public object Value { get; set; }
		public bool ControlValue { get; set; }
		/// <summary>
		/// Color.Empty means the list's ForeColor is used; a selected row paints
		/// SelectedRowForeground instead in either case.
		/// </summary>
		public Color FgColor { get; set; } = Color.Empty;
	}

	/// <summary>
	/// One row; its selection lives on the item itself, so the selection stays with the item when
	/// sorting moves it.
	/// </summary>
	public class ExtendedListItem
	{
		private List<ExtendedListSubItem> subItems = new List<ExtendedListSubItem>();
		/// <summary>
		/// Set only by the view's Select and read by painting, SelectedItems, SelectedIndex and
		/// ClearItems.
		/// </summary>
		internal bool selected;

		public string Text { get; set; } = "";
		public int ImageIndex { get; set; } = -1;
		public object Tag { get; set; }

		/// <summary>
		/// Paint the row in BgColor rather than the list's background.
		/// </summary>
		public bool UseItemStyle { get; set; }
		public Color BgColor { get; set; } = SystemColors.Window;

		/// <summary>
		/// The cells, one per column in column order.
		/// </summary>
		public List<ExtendedListSubItem> SubItems
		{
			get { return subItems; }
		}
	}

	/// <summary>
	/// A Collection wrapped around a list handed to it, so edits go straight into that list; when
	/// it has an owner, inserts and clears tell the view to lay out again.
	/// </summary>
	public class ExtendedListItemCollection : Collection<ExtendedListItem>
	{
		private ExtendedListView owner;

		/// <summary>
		/// owner may be null, as it is for the SelectedItems snapshot, and then no change reaches
		/// any view.
		/// </summary>
		internal ExtendedListItemCollection(ExtendedListView owner, IList<ExtendedListItem> items) : base(items)
		{
			this.owner = owner;
		}

		/// <summary>
		/// Add and Insert both end here; the existing selection is untouched, so false is passed
		/// and no SelectedIndexChanged is raised.
		/// </summary>
		protected override void InsertItem(int index, ExtendedListItem item)
		{
			base.InsertItem(index, item);
			if (owner != null)
				owner.ItemsChanged(false);
		}

		protected override void ClearItems()
		{
			// Any selected item has to be noticed before the base clear empties the list, because
			// afterwards there is nothing left to look at; only then does the view reset its
			// indexes and raise SelectedIndexChanged.
			bool wasSelected = false;
			foreach (ExtendedListItem item in this)
				wasSelected |= item.selected;
			base.ClearItems();
			if (owner != null)
				owner.ItemsChanged(wasSelected);
		}
	}

	/// <summary>
	/// A detail list drawn in full: a header of columns (clicking a sortable one sorts by it,
	/// clicking again reverses; dragging a header edge resizes), rows of cells with text or a
	/// check box, row selection with the mouse and keys, and context menus for the header and
	/// the rows.
	/// </summary>
	public class ExtendedListView : Control
	{
		private ExtendedListColumnCollection columns = new ExtendedListColumnCollection();
		/// <summary>
		/// The single store for rows; Items wraps it, and every index field below points into it.
		/// </summary>
		private List<ExtendedListItem> list = new List<ExtendedListItem>();
		private ExtendedListItemCollection items;
		private VScrollBar vscroll = new VScrollBar();
		private HScrollBar hscroll = new HScrollBar();
		/// <summary>
		/// Nesting depth of BeginUpdate calls; while it is above zero, item changes skip the
		/// relayout.
		/// </summary>
		private int updating = 0;
		/// <summary>
		/// List position of the item last selected by click or key, used as the starting point for
		/// keyboard moves; -1 when there is none.
		/// </summary>
		private int focusIndex = -1;
		/// <summary>
		/// Fixed end of a Shift range; a range selection keeps it, while plain and Ctrl clicks move
		/// it.
		/// </summary>
		private int anchorIndex = -1;
		/// <summary>
		/// Row under the mouse, painted in RowHoverColor when it is not selected; -1 when the mouse
		/// is elsewhere.
		/// </summary>
		private int hoverIndex = -1;
		/// <summary>
		/// Null until a sortable header is clicked; sortDescending flips when the same column is
		/// clicked again.
		/// </summary>
		private ExtendedListColumn sortColumn;
		private bool sortDescending;
		/// <summary>
		/// Column whose edge is being dragged, from mouse down to mouse up. resizeStart is the
		/// mouse x minus the width at the start, so width = x - resizeStart follows the mouse: an
		/// edge at x 102 on a column 100 wide gives resizeStart 2, and dragging to 150 gives width
		/// 148.
		/// </summary>
		private ExtendedListColumn resizing;
		private int resizeStart;

		public event EventHandler SelectedIndexChanged;

		public ExtendedListView()
		{
			items = new ExtendedListItemCollection(this, list);
			// All painting happens in OnPaint and is double buffered; ResizeRedraw repaints the
			// whole control on every resize, and Selectable lets it take focus for the key
			// handlers.
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			vscroll.Dock = DockStyle.Right;
			hscroll.Dock = DockStyle.Bottom;
			// Painting reads both scroll values directly, so any change to either needs a repaint.
			vscroll.ValueChanged += delegate { Invalidate(); };
			hscroll.ValueChanged += delegate { Invalidate(); };
			Controls.Add(vscroll);
			Controls.Add(hscroll);
		}

		#region Appearance
		public Border3DStyle BorderStyle { get; set; } = Border3DStyle.Sunken;
		public bool ShowHeader { get; set; } = true;
		public int HeaderHeight { get; set; } = 22;
		/// <summary>
		/// The white at the top of each header gradient gets alpha 255 minus this value, so 192
		/// gives a faint 63.
		/// </summary>
		public int HeaderBlend { get; set; } = 192;
		public bool UseGradient { get; set; }
		public Color GradientColor1 { get; set; } = SystemColors.ControlLightLight;
		public Color GradientColor2 { get; set; } = SystemColors.Window;
		public LinearGradientMode GradientMode { get; set; } = LinearGradientMode.Vertical;
		public bool UseHatching { get; set; }
		public HatchStyle HatchStyle { get; set; } = HatchStyle.DarkUpwardDiagonal;
		public Color HatchColor1 { get; set; } = SystemColors.Window;
		public Color HatchColor2 { get; set; } = SystemColors.Control;
		/// <summary>
		/// The hatch colours are drawn with alpha 255 minus these blends, so larger values let more
		/// of the background through.
		/// </summary>
		public int HatchGradientBlend1 { get; set; } = 128;
		public int HatchGradientBlend2 { get; set; } = 192;
		public Color RowHoverColor { get; set; } = SystemColors.Control;
		/// <summary>
		/// Used as the hover fill's alpha as it stands, not inverted like the other blends.
		/// </summary>
		public int RowHoverBlend { get; set; } = 128;
		public Color SelectedRowBackground { get; set; } = SystemColors.Highlight;
		public Color SelectedRowForeground { get; set; } = SystemColors.HighlightText;
		/// <summary>
		/// When false, Select ignores Ctrl and Shift, and every click or key selects a single item.
		/// </summary>
		public bool MultiSelect { get; set; }
		#endregion

		/// <summary>
		/// Shown at the mouse on a right click in the header; ItemMenu is shown on any right click
		/// below the header.
		/// </summary>
		public ContextMenu HeaderMenu { get; set; }
		public ContextMenu ItemMenu { get; set; }

		public ExtendedListColumnCollection Columns
		{
			get { return columns; }
		}

		public ExtendedListItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// The selected items, in list order.
		/// </summary>
		public ExtendedListItemCollection SelectedItems
		{
			get
			{
				// A new list is built on each call and wrapped without an owner, so the result is
				// a snapshot: changing it changes neither the view's items nor its selection.
				List<ExtendedListItem> sel = new List<ExtendedListItem>();
				foreach (ExtendedListItem item in list)
					if (item.selected)
						sel.Add(item);
				return new ExtendedListItemCollection(null, sel);
			}
		}

		/// <summary>
		/// The index of the item last clicked or moved to among the selected ones; -1 when
		/// nothing is selected.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				// Prefers the focused item while it is still selected, so with several items
				// selected the last one clicked wins; otherwise it returns the first selected item
				// in list order, and FindIndex gives -1 when none is selected.
				if (focusIndex >= 0 && focusIndex < list.Count && list[focusIndex].selected)
					return focusIndex;
				return list.FindIndex(delegate(ExtendedListItem i) { return i.selected; });
			}
		}

		public void BeginUpdate()
		{
			updating++;
		}

		public void EndUpdate()
		{
			// The count never drops below zero, so an extra EndUpdate does no harm; reaching zero
			// lays out once for all the changes made in between, even if there were none.
			if (updating > 0)
				updating--;
			if (updating == 0)
				Reconfigure(false);
		}

		public void SetItemCapacity(int capacity)
		{
			// Only grows the capacity; a smaller value leaves the list as it is.
			if (capacity > list.Capacity)
				list.Capacity = capacity;
		}

		/// <summary>
		/// Lays out the visible columns and the scroll bars again; with resort, sorts the items
		/// again by the current sort column.
		/// </summary>
		public void Reconfigure(bool resort)
		{
			// Sorting comes before the scroll bar update, so the redraw shows the new order.
			if (resort && sortColumn != null)
				Sort();
			UpdateScrollBars();
			Invalidate();
		}

		internal void ItemsChanged(bool selectionLost)
		{
			// A clear that dropped a selected item leaves the indexes pointing at nothing, so they
			// all reset before the event fires.
			if (selectionLost)
			{
				focusIndex = anchorIndex = hoverIndex = -1;
				OnSelectedIndexChanged();
			}
			if (updating == 0)
				Reconfigure(false);
		}

		private void OnSelectedIndexChanged()
		{
			if (SelectedIndexChanged != null)
				SelectedIndexChanged(this, EventArgs.Empty);
		}

		#region Layout
		private int RowHeight
		{
			// Four pixels of padding above the font height; every conversion between rows and
			// pixels uses this value.
			get { return Font.Height + 4; }
		}

		private int Top0
		{
			// The y of the first row: 2 pixels of border plus the header when it is shown, which
			// gives 24 with the default 22-pixel header.
			get { return 2 + (ShowHeader ? HeaderHeight : 0); }
		}

		private int ContentWidth
		{
			// Sums only the visible column widths; UpdateScrollBars compares this with the client
			// width to decide whether the horizontal bar is needed.
			get
			{
				int w = 0;
				foreach (ExtendedListColumn c in columns)
					if (c.Visible)
						w += c.Width;
				return w;
			}
		}

		private int VisibleRows
		{
			get
			{
				// Whole rows that fit between the header and the bottom border, less the
				// horizontal bar when it is shown. For example, Height 200, Top0 24 and RowHeight
				// 17 give 174 / 17 = 10. It is never below 1, so paging always moves.
				int h = Height - Top0 - 2 - (hscroll.Visible ? hscroll.Height : 0);
				return Math.Max(1, h / RowHeight);
			}
		}

		private void UpdateScrollBars()
		{
			// Width left for columns after both borders and the vertical bar.
			int clientWidth = Width - 4 - vscroll.Width;
			hscroll.Visible = ContentWidth > clientWidth;
			hscroll.Maximum = Math.Max(0, ContentWidth);
			hscroll.LargeChange = Math.Max(1, clientWidth);
			// A WinForms scroll bar only reaches Maximum - LargeChange + 1, so the value is pulled
			// back into that range; content 500 wide in a 300-pixel space allows at most 201.
			if (hscroll.Value > Math.Max(0, hscroll.Maximum - hscroll.LargeChange + 1))
				hscroll.Value = Math.Max(0, hscroll.Maximum - hscroll.LargeChange + 1);
			if (!hscroll.Visible)
				hscroll.Value = 0;
			// One scroll unit per item with a page of VisibleRows, so the highest reachable top is
			// Count - VisibleRows, which matches maxTop; 50 items and 10 rows give 40.
			vscroll.Maximum = Math.Max(0, list.Count - 1);
			vscroll.LargeChange = VisibleRows;
			int maxTop = Math.Max(0, list.Count - VisibleRows);
			if (vscroll.Value > maxTop)
				vscroll.Value = maxTop;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScrollBars();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			UpdateScrollBars();
		}

		/// <summary>
		/// Converts a y in client pixels to a list index, counting from the top visible row. With
		/// Top0 24, RowHeight 17 and the bar at 5, y = 60 gives 36 / 17 + 5 = 7. Returns -1 over
		/// the header or below the last item.
		/// </summary>
		private int RowAt(int y)
		{
			if (y < Top0)
				return -1;
			int row = (y - Top0) / RowHeight + vscroll.Value;
			return row < list.Count ? row : -1;
		}

		/// <summary>
		/// The column under x in the header, and whether x is on its right edge.
		/// </summary>
		private ExtendedListColumn ColumnAt(int x, out bool edge)
		{
			edge = false;
			int left = 2 - hscroll.Value;
			foreach (ExtendedListColumn c in columns)
			{
				if (!c.Visible)
					continue;
				// The edge test comes first, so the 3 pixels on either side of a boundary count as
				// the left column's edge, even where they lie inside the next column. A first
				// column 100 wide ends at 102, so x from 99 to 105 resizes it.
				if (Math.Abs(x - (left + c.Width)) <= 3)
				{
					edge = true;
					return c;
				}
				if (x >= left && x < left + c.Width)
					return c;
				left += c.Width;
			}
			return null;
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The area inside the 2-pixel border and beside the scroll bars; everything below is
			// clipped to it, so rows and header never paint over the bars or the border.
			Rectangle area = new Rectangle(2, 2, Width - 4 - vscroll.Width, Height - 4 - (hscroll.Visible ? hscroll.Height : 0));
			using (SolidBrush b = new SolidBrush(BackColor))
				g.FillRectangle(b, ClientRectangle);
			// A control too small for any content keeps only the plain background and gets no
			// border.
			if (area.Width <= 0 || area.Height <= 0)
				return;
			if (UseGradient)
				using (LinearGradientBrush b = new LinearGradientBrush(area, GradientColor1, GradientColor2, GradientMode))
					g.FillRectangle(b, area);
			if (UseHatching)
				using (HatchBrush h = new HatchBrush(HatchStyle, Color.FromArgb(255 - HatchGradientBlend1, HatchColor1),
					Color.FromArgb(255 - HatchGradientBlend2, HatchColor2)))
					g.FillRectangle(h, area);

			g.SetClip(area);
			int rowHeight = RowHeight;
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine;
			// One row past VisibleRows is drawn so that a partly visible last row is filled; the
			// clip cuts off the rest.
			for (int r = 0; r <= VisibleRows && r + vscroll.Value < list.Count; r++)
			{
				int index = r + vscroll.Value;
				ExtendedListItem item = list[index];
				Rectangle row = new Rectangle(area.Left, Top0 + r * rowHeight, area.Width, rowHeight);
				if (item.UseItemStyle)
					using (SolidBrush b = new SolidBrush(item.BgColor))
						g.FillRectangle(b, row);
				// Hover shading is skipped on selected rows, whose cells get the selection fill
				// instead.
				if (index == hoverIndex && !item.selected)
					using (SolidBrush b = new SolidBrush(Color.FromArgb(RowHoverBlend, RowHoverColor)))
						g.FillRectangle(b, row);

				// Cells start left of the area by the horizontal scroll amount, and off-screen
				// cells are still added into left so that later cells stay in place.
				int left = area.Left - hscroll.Value;
				for (int c = 0; c < columns.Count; c++)
				{
					ExtendedListColumn col = columns[c];
					if (!col.Visible)
						continue;
					Rectangle cell = new Rectangle(left, row.Top, col.Width, rowHeight);
					left += col.Width;
					if (cell.Right < area.Left || cell.Left > area.Right)
						continue;
					// Sub-items are indexed by the column's position among all columns, hidden
					// ones included; a row with fewer sub-items shows its Text in the first column
					// and nothing in the others.
					ExtendedListSubItem sub = c < item.SubItems.Count ? item.SubItems[c] : null;
					Color fore = ForeColor;
					if (item.selected)
					{
						// Selection is filled per cell with alpha 255 - SelectionBlend, so the
						// default 64 gives 191 and some of the row colour shows through.
						using (SolidBrush b = new SolidBrush(Color.FromArgb(255 - col.SelectionBlend, SelectedRowBackground)))
							g.FillRectangle(b, cell);
						fore = SelectedRowForeground;
					}
					else if (sub != null && sub.FgColor != Color.Empty)
						fore = sub.FgColor;

					TextFormatFlags align = col.Alignment == ItemAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left;
					if (col.ControlType == EmbeddedControl.CheckBox)
					{
						// The box is at most 13 pixels so it fits inside short rows. It is centred
						// when the column is ControlOnly or centre-aligned, and otherwise sits 2
						// pixels in; any text then starts 2 pixels after it.
						int size = Math.Min(13, rowHeight - 2);
						int cx = col.ControlOnly || col.Alignment == ItemAlignment.Center ? cell.Left + (cell.Width - size) / 2 : cell.Left + 2;
						ControlPaint.DrawCheckBox(g, cx, cell.Top + (rowHeight - size) / 2, size, size,
							sub != null && sub.ControlValue ? ButtonState.Checked | ButtonState.Flat : ButtonState.Normal | ButtonState.Flat);
						if (col.ControlOnly)
							continue;
						cell = new Rectangle(cx + size + 2, cell.Top, cell.Right - cx - size - 2, cell.Height);
					}
					string text = sub != null ? CellText(col, sub) : (c == 0 ? item.Text : "");
					TextRenderer.DrawText(g, text, Font, new Rectangle(cell.Left + 2, cell.Top, cell.Width - 4, cell.Height), fore, flags | align);
				}
			}

			// The header is drawn last, inside the same clip; the border is drawn after the clip
			// is lifted, because it lies outside the area.
			if (ShowHeader)
				PaintHeader(g, area);
			g.ResetClip();
			ControlPaint.DrawBorder3D(g, ClientRectangle, BorderStyle);
		}

		/// <summary>
		/// A null value shows as empty text.
		/// </summary>
		private static string CellText(ExtendedListColumn col, ExtendedListSubItem sub)
		{
			// TextFormat.Tag: the value's own text.
			return sub.Value != null ? sub.Value.ToString() : "";
		}

		/// <summary>
		/// Draws each visible column's header cell with the same horizontal offset as the rows, so
		/// header and cells scroll together.
		/// </summary>
		private void PaintHeader(Graphics g, Rectangle area)
		{
			int left = area.Left - hscroll.Value;
			Rectangle header = new Rectangle(area.Left, area.Top, area.Width, HeaderHeight);
			g.FillRectangle(SystemBrushes.Control, header);
			foreach (ExtendedListColumn col in columns)
			{
				if (!col.Visible)
					continue;
				Rectangle r = new Rectangle(left, area.Top, col.Width, HeaderHeight);
				left += col.Width;
				if (r.Width <= 0)
					continue;
				// The gradient starts from a translucent white, so Control is laid down first and
				// the blend shows over it rather than over the rows.
				using (LinearGradientBrush b = new LinearGradientBrush(r, Color.FromArgb(255 - HeaderBlend, Color.White), col.BgColor, LinearGradientMode.Vertical))
				{
					g.FillRectangle(SystemBrushes.Control, r);
					g.FillRectangle(b, r);
				}
				ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
				int textRight = r.Right;
				// The sort column gets a small triangle 12 pixels from its right edge, pointing up
				// when ascending and down when descending, and its text is cut 14 pixels short to
				// keep clear of the triangle.
				if (col == sortColumn)
				{
					int ax = r.Right - 12, ay = r.Top + r.Height / 2;
					Point[] arrow = sortDescending
						? new Point[] { new Point(ax, ay - 2), new Point(ax + 7, ay - 2), new Point(ax + 3, ay + 2) }
						: new Point[] { new Point(ax, ay + 2), new Point(ax + 7, ay + 2), new Point(ax + 3, ay - 2) };
					g.FillPolygon(SystemBrushes.ControlDark, arrow);
					textRight -= 14;
				}
				TextRenderer.DrawText(g, col.Text, Font, new Rectangle(r.Left + 3, r.Top, textRight - r.Left - 3, r.Height), col.FgColor,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix
					| (col.Alignment == ItemAlignment.Center ? TextFormatFlags.HorizontalCenter : TextFormatFlags.Left));
			}
		}
		#endregion

		#region Sorting
		/// <summary>
		/// Sorts the items by the sort column's values (stable, so equal values keep their
		/// order). The selected items stay selected.
		/// </summary>
		private void Sort()
		{
			// If the sort column has been removed from Columns, the order is left as it is.
			int c = columns.IndexOf(sortColumn);
			if (c < 0)
				return;
			// The focused item is remembered by reference, because its position changes with the
			// sort.
			ExtendedListItem focused = focusIndex >= 0 && focusIndex < list.Count ? list[focusIndex] : null;
			// Each item is paired with its old position, which breaks ties, because List.Sort on
			// its own is not stable. The tie-break is not negated, so equal values keep their
			// order in both directions.
			List<KeyValuePair<int, ExtendedListItem>> keyed = new List<KeyValuePair<int, ExtendedListItem>>(list.Count);
			for (int i = 0; i < list.Count; i++)
				keyed.Add(new KeyValuePair<int, ExtendedListItem>(i, list[i]));
			IComparer comparer = sortColumn.Comparer;
			SortStyle style = sortColumn.SortStyle;
			keyed.Sort(delegate(KeyValuePair<int, ExtendedListItem> a, KeyValuePair<int, ExtendedListItem> b)
			{
				int result = CompareValues(Value(a.Value, c), Value(b.Value, c), comparer, style);
				if (sortDescending)
					result = -result;
				return result != 0 ? result : a.Key.CompareTo(b.Key);
			});
			for (int i = 0; i < keyed.Count; i++)
				list[i] = keyed[i].Value;
			// The anchor is set to the focused item as well, so a later Shift range starts from
			// there.
			focusIndex = anchorIndex = focused != null ? list.IndexOf(focused) : -1;
		}

		private static object Value(ExtendedListItem item, int column)
		{
			// Same fallback as painting: past the end of the sub-items, column 0 sorts by Text and
			// the other columns by null.
			return column < item.SubItems.Count ? item.SubItems[column].Value : (column == 0 ? item.Text : null);
		}

		private static int CompareValues(object a, object b, IComparer comparer, SortStyle style)
		{
			// Nulls sort before everything else and equal one another, whatever the comparer or
			// style; the result is flipped later for descending order.
			if (a == null || b == null)
				return (a == null ? 0 : 1) - (b == null ? 0 : 1);
			if (comparer != null)
				return comparer.Compare(a, b);
			// Order of choice: the column's comparer, then hex numbers, then the values' own
			// CompareTo when both have the same type, and otherwise text. So ints 2 and 10 compare
			// as numbers, but int 2 and string "10" compare as text, and "10" comes first.
			if (style == SortStyle.HexTag)
				return HexValue(a).CompareTo(HexValue(b));
			if (a.GetType() == b.GetType() && a is IComparable)
				return ((IComparable) a).CompareTo(b);
			return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
		}

		private static ulong HexValue(object value)
		{
			// Strips an optional 0x, because the HexNumber style does not accept it; "0x1A"
			// becomes 26. Text that does not parse counts as 0, because TryParse leaves the result
			// at 0 when it fails.
			string text = value.ToString().Trim();
			if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				text = text.Substring(2);
			ulong result;
			ulong.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out result);
			return result;
		}
		#endregion

		#region Mouse and keys
		private void Select(int index, bool toggle, bool range)
		{
			// An index out of range does nothing, which is how an empty list ignores keys.
			if (index < 0 || index >= list.Count)
				return;
			if (!MultiSelect)
				toggle = range = false;
			// A range replaces the whole selection with the items from anchor to index, in either
			// direction, and keeps the anchor: anchor 3 with index 7, or anchor 7 with index 3,
			// both select 3 to 7. Without an anchor, control falls to the branches below.
			if (range && anchorIndex >= 0)
			{
				foreach (ExtendedListItem item in list)
					item.selected = false;
				for (int i = Math.Min(anchorIndex, index); i <= Math.Max(anchorIndex, index); i++)
					list[i].selected = true;
			}
			else if (toggle)
			{
				// Ctrl flips only this item and moves the anchor here, leaving the others as they
				// were.
				list[index].selected = !list[index].selected;
				anchorIndex = index;
			}
			else
			{
				foreach (ExtendedListItem item in list)
					item.selected = false;
				list[index].selected = true;
				anchorIndex = index;
			}
			focusIndex = index;
			// Scrolls only enough to bring the item into view: index 25 with top 10 and 10 visible
			// rows sets the top to 16.
			if (index < vscroll.Value)
				vscroll.Value = index;
			else if (index >= vscroll.Value + VisibleRows)
				vscroll.Value = Math.Min(vscroll.Maximum, index - VisibleRows + 1);
			Invalidate();
			// Raised on every call, even when the selection ends up unchanged.
			OnSelectedIndexChanged();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			bool edge;
			// The header band runs from the top border to Top0; clicks there never reach the row
			// code.
			if (ShowHeader && e.Y >= 2 && e.Y < Top0)
			{
				ExtendedListColumn col = ColumnAt(e.X, out edge);
				if (e.Button == MouseButtons.Right)
				{
					if (HeaderMenu != null)
						HeaderMenu.Show(this, e.Location);
				}
				else if (col != null && edge)
				{
					resizing = col;
					resizeStart = e.X - col.Width;
				}
				else if (col != null && col.SortStyle != SortStyle.None)
				{
					// Clicking the current sort column flips the direction; a new column always
					// starts ascending.
					sortDescending = col == sortColumn && !sortDescending;
					sortColumn = col;
					Reconfigure(true);
				}
				return;
			}
			int row = RowAt(e.Y);
			// A left click always selects. A right click selects only a row that is not already
			// selected, so a right click inside a multiple selection keeps that selection for the
			// item menu.
			if (row >= 0 && (e.Button == MouseButtons.Left || !list[row].selected))
				Select(row, (ModifierKeys & Keys.Control) != 0, (ModifierKeys & Keys.Shift) != 0);
			if (e.Button == MouseButtons.Right && ItemMenu != null)
				ItemMenu.Show(this, e.Location);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (resizing != null)
			{
				// The width follows the mouse but never goes below 8, and the relayout updates the
				// horizontal bar as the content width changes.
				resizing.Width = Math.Max(8, e.X - resizeStart);
				Reconfigure(false);
				return;
			}
			bool edge = false;
			// The split cursor shows only near a header edge; everywhere else the default cursor
			// is set again.
			if (ShowHeader && e.Y < Top0)
				ColumnAt(e.X, out edge);
			Cursor = edge ? Cursors.VSplit : Cursors.Default;
			int row = RowAt(e.Y);
			if (row != hoverIndex)
			{
				hoverIndex = row;
				Invalidate();
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// Ends any header resize, even if the button was released outside the column.
			resizing = null;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			// Clears the hover highlight, because no further move event arrives to do it.
			hoverIndex = -1;
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// Moves three rows per wheel event in the wheel's direction, clamped to the same top
			// range as the scroll bar, so scrolling up at top 0 stays at 0.
			int top = vscroll.Value - Math.Sign(e.Delta) * 3;
			vscroll.Value = Math.Max(0, Math.Min(Math.Max(0, list.Count - VisibleRows), top));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Without this, the form would use these keys to move focus and OnKeyDown would never
			// see them.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Moves from the focused item; with none (-1), both Down and Up land on 0 after
			// clamping. On an empty list the clamp gives 0, which Select ignores. Shift extends
			// the range from the anchor.
			int index = focusIndex;
			switch (e.KeyCode)
			{
				case Keys.Up: index--; break;
				case Keys.Down: index++; break;
				case Keys.PageUp: index -= VisibleRows; break;
				case Keys.PageDown: index += VisibleRows; break;
				case Keys.Home: index = 0; break;
				case Keys.End: index = list.Count - 1; break;
				default: return;
			}
			Select(Math.Max(0, Math.Min(list.Count - 1, index)), false, e.Shift);
			e.Handled = true;
		}
		#endregion
	}
}
