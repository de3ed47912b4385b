/*
 * Shows and edits a private copy of a byte array as rows of hex tiles and character tiles, limited
 * to a display range and scrolled by a docked bar that counts rows. The selection is held as an
 * anchor end and a moving end (selStart, selEnd). Mouse clicks and arrow keys go through MoveTo,
 * which first commits any half-typed byte, then sets the selection and scrolls. Typing writes
 * bytes in place: a character at once, a hex byte after its second digit. Loads and completed
 * typed bytes rerun ApplyStructures, which lays the defined structures over the data and fills a
 * per-byte colour table that painting reads.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	/// <summary>
	/// Kinds of structure field; FieldLength gives the number of bytes each one covers.
	/// </summary>
	public enum FieldType
	{
		BYTE,
		WORD,
		DWORD,
		QWORD,
		GUID,
		STRING
	}

	public enum RelationType
	{
		PAR,
		PBR,
		PARO,
		PBRO
	}

	/// <summary>
	/// A hex editor: rows of ByteWidth bytes as hex tiles and as character tiles, row addresses
	/// in the left margin and column numbers in the top margin. Clicking and dragging selects
	/// bytes; typing hex digits (or characters, in the character tiles) overwrites the byte at
	/// the cursor. Structures defined with StructureBuilder colour the bytes of their fields.
	/// </summary>
	public class HexEd : Control
	{
		/// <summary>
		/// An owned copy; Load clones the caller's array, and edits write here directly.
		/// </summary>
		private byte[] data = new byte[0];
		private int displayStart = 0;
		/// <summary>
		/// displayStart and displayEnd bound the shown bytes inclusively; displayEnd is -1 when
		/// there is no data.
		/// </summary>
		private int displayEnd = -1;
		/// <summary>
		/// selStart is the anchor side and selEnd the moving side, in either order; -1 means no
		/// selection.
		/// </summary>
		private int selStart = -1;
		private int selEnd = -1;
		/// <summary>
		/// Fixed end for Shift extends and mouse drags; MoveTo sets it.
		/// </summary>
		private int anchor = -1;
		/// <summary>
		/// True when the last click was in the character tiles, so typing writes characters instead
		/// of hex digits.
		/// </summary>
		private bool editValues = false;
		/// <summary>
		/// Holds a hex byte while its first digit is being typed: the target index, the digits so
		/// far and how many there are.
		/// </summary>
		private DataCell edit = new DataCell();
		private int byteWidth = 8;
		private bool hexRowAddresses = false;
		/// <summary>
		/// Structures added through the dialog, applied in order; where two overlap, a later one's
		/// colours overwrite an earlier one's.
		/// </summary>
		private ArrayList structures = new ArrayList();
		/// <summary>
		/// One colour per data byte, Color.Empty where no field covers it; ApplyStructures rebuilds
		/// it.
		/// </summary>
		private Color[] fieldColors = new Color[0];
		/// <summary>
		/// Its units are rows, not bytes.
		/// </summary>
		private VScrollBar scroll = new VScrollBar();

		public event EventHandler SelectionChanged;

		public HexEd()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			scroll.Dock = DockStyle.Right;
			scroll.ValueChanged += delegate { Invalidate(); };
			Controls.Add(scroll);
		}

		#region Appearance
		public Color EditBackColor { get; set; } = SystemColors.Window;
		public Color EditForeColor { get; set; } = SystemColors.ControlText;
		public Color HexSelColor { get; set; } = SystemColors.Highlight;
		public Color HexTextColor { get; set; } = SystemColors.ControlText;
		public Color HexTextSelColor { get; set; } = SystemColors.HighlightText;
		public Color HexTileColor { get; set; } = SystemColors.Control;
		/// <summary>
		/// The two tile widths set the spacing of the two grids and, together with ByteWidth, the x
		/// of every tile; each tile is drawn 1 pixel smaller to leave a gap.
		/// </summary>
		public int HexTileWidth { get; set; } = 20;
		public Color ValueSelColor { get; set; } = SystemColors.Highlight;
		public Color ValueTextColor { get; set; } = SystemColors.ControlText;
		public Color ValueTextSelColor { get; set; } = SystemColors.HighlightText;
		public Color ValueTileColor { get; set; } = SystemColors.ControlLight;
		public int ValueTileWidth { get; set; } = 15;
		public int TileHeight { get; set; } = 20;
		public int LeftMargin { get; set; } = 60;
		public int TopMargin { get; set; } = 25;
		public bool ShowLeftMargin { get; set; } = true;
		public bool ShowTopMargin { get; set; } = true;
		public Color MarginColor { get; set; } = SystemColors.Control;
		#endregion

		/// <summary>
		/// The number of bytes in a row.
		/// </summary>
		public int ByteWidth
		{
			get { return byteWidth; }
			// Kept at 1 or more because RowCount and IndexAt divide by it; changing it changes the
			// row count, so the scroll range is rebuilt.
			set { byteWidth = Math.Max(1, value); UpdateScroll(); }
		}

		/// <summary>
		/// Row addresses in hex rather than decimal.
		/// </summary>
		public bool HexRowAddresses
		{
			get { return hexRowAddresses; }
			set { hexRowAddresses = value; Invalidate(); }
		}

		public int DataLength
		{
			get { return data.Length; }
		}

		/// <summary>
		/// The first byte shown.
		/// </summary>
		public int DisplayStart
		{
			get { return displayStart; }
		}

		/// <summary>
		/// The last byte shown (inclusive).
		/// </summary>
		public int DisplayEnd
		{
			get { return displayEnd; }
		}

		/// <summary>
		/// A copy of the selected bytes; empty when nothing is selected.
		/// </summary>
		public byte[] Selection
		{
			get
			{
				// The bounds are put in order first, so a selection dragged backwards copies the
				// same bytes as one dragged forwards.
				if (selStart < 0)
					return new byte[0];
				int lo = Math.Min(selStart, selEnd), hi = Math.Max(selStart, selEnd);
				byte[] sel = new byte[hi - lo + 1];
				Array.Copy(data, lo, sel, 0, sel.Length);
				return sel;
			}
		}

		public void Load(byte[] bytes)
		{
			// Order matters: the display range and scroll are reset before the structures and
			// selection, and the scroll range is set last so it sees the new row count. Clearing
			// the selection raises SelectionChanged only if one was set.
			data = (byte[]) bytes.Clone();
			displayStart = 0;
			displayEnd = data.Length - 1;
			scroll.Value = 0;
			ApplyStructures();
			SetSelection(-1, -1);
			UpdateScroll();
		}

		public void Load(string path)
		{
			Load(File.ReadAllBytes(path));
		}

		/// <summary>
		/// Copies count bytes of the data into buffer, from its start, to buffer[offset].
		/// </summary>
		public void Save(byte[] buffer, int offset, int count)
		{
			// A pending single digit is written first so it is not lost; count must fit both
			// arrays, or Array.Copy throws.
			CommitEdit();
			Array.Copy(data, 0, buffer, offset, count);
		}

		public void Save(string path)
		{
			CommitEdit();
			File.WriteAllBytes(path, data);
		}

		public void Clear()
		{
			// The structures stay defined and are applied again on the next Load; only their
			// colours are emptied here.
			Load(new byte[0]);
		}

		/// <summary>
		/// Shows only the bytes from start to end (inclusive).
		/// </summary>
		public void SetDisplayRange(int start, int end)
		{
			// Both ends are clamped into the data, and the end is kept at or after the start. With
			// 100 bytes, (-5, 500) gives 0 to 99, and (50, 10) gives 50 to 50. The selection is
			// left as it was.
			displayStart = Math.Max(0, Math.Min(start, data.Length - 1));
			displayEnd = Math.Max(displayStart, Math.Min(end, data.Length - 1));
			// With no data, the clamps work against -1, so the start is forced back to 0.
			if (data.Length == 0)
				displayStart = 0;
			scroll.Value = 0;
			UpdateScroll();
		}

		/// <summary>
		/// Asks for a structure (fields repeated from an offset) and colours its bytes.
		/// </summary>
		public void StructureBuilder()
		{
			using (StructureBuilderForm form = new StructureBuilderForm())
			{
				// Nothing is added on Cancel; on OK the structure is recorded and the colours are
				// rebuilt at once.
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					structures.Add(form.Result);
					ApplyStructures();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Bytes a field covers: STRING uses its length, at least 1, while DWORD and GUID take the
		/// default of 4.
		/// </summary>
		private static int FieldLength(FieldEntry field)
		{
			switch (field.type)
			{
				case FieldType.BYTE: return 1;
				case FieldType.WORD: return 2;
				case FieldType.QWORD: return 8;
				case FieldType.STRING: return Math.Max(1, field.lenField);
				default: return 4;
			}
		}

		/// <summary>
		/// Lays each structure over the data from its offset, repeated maxRes times (or to the
		/// end where maxRes is 0), collecting each field's values and colouring its bytes.
		/// </summary>
		private void ApplyStructures()
		{
			// A fresh table is built on every run, so colours from earlier runs never linger.
			fieldColors = new Color[data.Length];
			foreach (Structure s in structures)
			{
				if (s.fields == null || s.fields.Length == 0)
					continue;
				int pos = s.offset;
				ArrayList[] values = new ArrayList[s.fields.Length];
				for (int f = 0; f < values.Length; f++)
					values[f] = new ArrayList();
				// A maxRes of 0 or less repeats until pos passes the end. For example, offset 16
				// with a WORD then a DWORD, padPost 2 and maxRes 2 covers bytes 16-17 and 18-21,
				// skips to 24, then covers 24-25 and 26-29.
				for (int rep = 0; (s.maxRes <= 0 || rep < s.maxRes) && pos < data.Length; rep++)
				{
					pos += s.padPre;
					// A field running past the end is cut short, and the fields after it are
					// skipped; each copied value holds that field's bytes for one repetition.
					for (int f = 0; f < s.fields.Length && pos < data.Length; f++)
					{
						int len = Math.Min(FieldLength(s.fields[f]), data.Length - pos);
						byte[] value = new byte[len];
						Array.Copy(data, pos, value, 0, len);
						values[f].Add(value);
						for (int i = 0; i < len; i++)
							fieldColors[pos + i] = s.fields[f].color;
						pos += len;
					}
					pos += s.padPost;
				}
				for (int f = 0; f < values.Length; f++)
					s.fields[f].values = (byte[][]) values[f].ToArray(typeof(byte[]));
			}
		}

		#region Layout
		private int RowCount
		{
			// Rows needed for the display range, the last one possibly partial: bytes 0 to 99 at 8
			// per row give 99 / 8 + 1 = 13 rows, with the last holding bytes 96 to 99.
			get { return data.Length == 0 ? 0 : (displayEnd - displayStart) / byteWidth + 1; }
		}

		private int Top0
		{
			get { return ShowTopMargin ? TopMargin : 0; }
		}

		private int Left0
		{
			get { return ShowLeftMargin ? LeftMargin : 0; }
		}

		private int ValueLeft
		{
			// Character tiles start 8 pixels after the last hex tile, which gives 60 + 8 * 20 + 8
			// = 228 with the defaults.
			get { return Left0 + byteWidth * HexTileWidth + 8; }
		}

		private int VisibleRows
		{
			// Rows that fit below the top margin, at least 1; a TileHeight of 0 is treated as 1
			// here.
			get { return Math.Max(1, (Height - Top0) / Math.Max(1, TileHeight)); }
		}

		private void UpdateScroll()
		{
			scroll.Minimum = 0;
			// One scroll unit per row with a page of VisibleRows; the value is clamped when the
			// row count shrinks.
			scroll.Maximum = Math.Max(0, RowCount - 1);
			scroll.LargeChange = VisibleRows;
			scroll.SmallChange = 1;
			if (scroll.Value > scroll.Maximum)
				scroll.Value = scroll.Maximum;
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			UpdateScroll();
		}

		/// <summary>
		/// The byte under a point, or -1; values tells whether it is a character tile.
		/// </summary>
		private int IndexAt(Point p, out bool values)
		{
			// values is decided by x alone, before any bounds check, so callers learn which grid
			// was hit even when -1 comes back.
			values = p.X >= ValueLeft;
			if (p.Y < Top0 || data.Length == 0)
				return -1;
			int row = (p.Y - Top0) / TileHeight + scroll.Value;
			// With Left0 60 and tiles 20 wide, x = 105 gives column 2; the row comes from y and
			// the scroll value.
			int col = values ? (p.X - ValueLeft) / ValueTileWidth : (p.X - Left0) / HexTileWidth;
			if (p.X < Left0 || col < 0 || col >= byteWidth)
				return -1;
			int index = displayStart + row * byteWidth + col;
			// Positions past the last shown byte, as in a short last row or below the data, give
			// -1.
			return index > displayEnd ? -1 : index;
		}
		#endregion

		#region Painting
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (SolidBrush back = new SolidBrush(BackColor))
				g.FillRectangle(back, ClientRectangle);
			int top = Top0, left = Left0, valueLeft = ValueLeft;
			TextFormatFlags center = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix;

			using (SolidBrush margin = new SolidBrush(MarginColor))
			{
				if (ShowTopMargin)
				{
					g.FillRectangle(margin, 0, 0, Width, TopMargin);
					// Column numbers are offsets within a row, written as two hex digits.
					for (int c = 0; c < byteWidth; c++)
						TextRenderer.DrawText(g, c.ToString("X2"), Font, new Rectangle(left + c * HexTileWidth, 0, HexTileWidth, TopMargin), ForeColor, center);
				}
				if (ShowLeftMargin)
					g.FillRectangle(margin, 0, top, LeftMargin, Height - top);
			}

			// The bounds are put in order once for the whole loop; without a selection both are
			// -1, and the selStart >= 0 test below keeps any tile from looking selected.
			int lo = Math.Min(selStart, selEnd), hi = Math.Max(selStart, selEnd);
			// One row beyond VisibleRows is drawn so a partly visible last row is filled.
			for (int row = 0; row <= VisibleRows && row + scroll.Value < RowCount; row++)
			{
				int y = top + row * TileHeight;
				int rowStart = displayStart + (row + scroll.Value) * byteWidth;
				// Each row is labelled with the absolute offset of its first byte, such as
				// 00000010 in hex or 16 in decimal.
				if (ShowLeftMargin)
					TextRenderer.DrawText(g, hexRowAddresses ? rowStart.ToString("X8") : rowStart.ToString(), Font,
						new Rectangle(0, y, LeftMargin - 4, TileHeight), ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
				for (int c = 0; c < byteWidth && rowStart + c <= displayEnd; c++)
				{
					int i = rowStart + c;
					bool selected = selStart >= 0 && i >= lo && i <= hi;
					// Only a byte with one digit typed shows the edit state; its tile shows that
					// digit followed by an underscore, such as A_.
					bool editing = edit.index == i && edit.typed > 0;
					// Colour order for hex tiles: editing first, then selection, then the field
					// colour, then HexTileColor; the length check sends any index past the table
					// to the default.
					Color tile = fieldColors.Length > i && fieldColors[i] != Color.Empty ? fieldColors[i] : HexTileColor;
					Rectangle hr = new Rectangle(left + c * HexTileWidth, y, HexTileWidth - 1, TileHeight - 1);
					string hex = editing ? new string(edit.tmpValue, 0, edit.typed) + "_" : data[i].ToString("X2");
					PaintTile(g, hr, hex, editing ? EditBackColor : selected ? HexSelColor : tile,
						editing ? EditForeColor : selected ? HexTextSelColor : HexTextColor, center);
					Rectangle vr = new Rectangle(valueLeft + c * ValueTileWidth, y, ValueTileWidth - 1, TileHeight - 1);
					// Only printable ASCII from 32 to 126 shows as itself; other bytes show a dot.
					// Field colours apply to the hex tiles only.
					char ch = data[i] >= 32 && data[i] < 127 ? (char) data[i] : '.';
					PaintTile(g, vr, ch.ToString(), selected ? ValueSelColor : ValueTileColor,
						selected ? ValueTextSelColor : ValueTextColor, center);
				}
			}
		}

		private void PaintTile(Graphics g, Rectangle r, string text, Color back, Color fore, TextFormatFlags flags)
		{
			using (SolidBrush b = new SolidBrush(back))
				g.FillRectangle(b, r);
			TextRenderer.DrawText(g, text, Font, r, fore, flags);
		}
		#endregion

		#region Selection and editing
		private void SetSelection(int start, int end)
		{
			// Setting the same selection again neither repaints nor raises SelectionChanged.
			if (start == selStart && end == selEnd)
				return;
			selStart = start;
			selEnd = end;
			Invalidate();
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		private void MoveTo(int index, bool extend)
		{
			// Committing first means that moving away finishes a half-typed byte instead of
			// dropping it.
			CommitEdit();
			// Clamped into the display range, so the arrow keys stop at its ends.
			index = Math.Max(displayStart, Math.Min(displayEnd, index));
			if (!extend || anchor < 0)
				anchor = index;
			SetSelection(anchor, index);
			// The row is counted from displayStart, like the scroll bar, and the view scrolls only
			// as far as needed to show it.
			int row = (index - displayStart) / byteWidth;
			if (row < scroll.Value)
				scroll.Value = row;
			else if (row >= scroll.Value + VisibleRows)
				scroll.Value = Math.Min(scroll.Maximum, row - VisibleRows + 1);
		}

		/// <summary>
		/// Writes a half-typed byte (one hex digit) to the data.
		/// </summary>
		private void CommitEdit()
		{
			if (edit.index >= 0 && edit.typed == 1 && edit.index < data.Length)
				data[edit.index] = byte.Parse("0" + edit.tmpValue[0], NumberStyles.HexNumber);
			edit = new DataCell();
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			// Only the left button places the cursor; other buttons just take focus.
			if (e.Button != MouseButtons.Left)
				return;
			bool values;
			int index = IndexAt(e.Location, out values);
			if (index < 0)
				return;
			// The grid that was clicked decides how the following key presses are read.
			editValues = values;
			MoveTo(index, (ModifierKeys & Keys.Shift) != 0);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// Dragging extends the selection from the anchor set on mouse down; it sets the
			// selection directly, without committing or scrolling.
			if (e.Button != MouseButtons.Left || anchor < 0)
				return;
			bool values;
			int index = IndexAt(e.Location, out values);
			if (index >= 0)
				SetSelection(anchor, index);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			// Three rows per wheel event in the wheel's direction, kept within the bar's range.
			scroll.Value = Math.Max(0, Math.Min(scroll.Maximum, scroll.Value - Math.Sign(e.Delta) * 3));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Claims the arrow keys so they reach OnKeyDown instead of moving focus.
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down:
					return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Keys do nothing until something is selected; moves start from the moving end, so
			// Shift with an arrow grows or shrinks the selection from that end.
			if (selEnd < 0)
				return;
			int step = 0;
			switch (e.KeyCode)
			{
				case Keys.Left: step = -1; break;
				case Keys.Right: step = 1; break;
				case Keys.Up: step = -byteWidth; break;
				case Keys.Down: step = byteWidth; break;
				default: return;
			}
			MoveTo(selEnd + step, e.Shift);
			e.Handled = true;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			// Typing goes to the moving end of the selection; control characters such as Backspace
			// are left unhandled.
			int index = selEnd;
			if (index < 0 || index >= data.Length || char.IsControl(e.KeyChar))
				return;
			e.Handled = true;
			if (editValues)
			{
				// Characters above 255 have no one-byte form here and are dropped; others write
				// their code, so 'A' stores 0x41, and then the cursor moves on.
				if (e.KeyChar > 255)
					return;
				data[index] = (byte) e.KeyChar;
				ApplyStructures();
				MoveTo(index + 1, false);
				return;
			}
			char digit = char.ToUpperInvariant(e.KeyChar);
			// Non-hex characters are swallowed, because Handled has already been set.
			if (!Uri.IsHexDigit(digit))
				return;
			// A different target starts a fresh edit, which also keeps the byte's old value.
			if (edit.index != index)
			{
				edit = new DataCell();
				edit.index = index;
				edit.oldValue = data[index];
			}
			edit.tmpValue[edit.typed++] = digit;
			if (edit.typed == 2)
			{
				// The second digit completes the byte: 4 then 1 writes 0x41. The edit is cleared
				// before MoveTo so that its commit finds nothing pending.
				edit.newValue = byte.Parse(new string(edit.tmpValue), NumberStyles.HexNumber);
				data[index] = edit.newValue;
				edit = new DataCell();
				ApplyStructures();
				MoveTo(index + 1, false);
				// Raised here as well because at the last shown byte MoveTo clamps back to the
				// same index, and if the selection is unchanged it raises nothing.
				if (SelectionChanged != null)
					SelectionChanged(this, EventArgs.Empty);
			}
			Invalidate();
		}
		#endregion

		/// <summary>
		/// Asks for a structure: its name, offset, repeat count, padding and fields.
		/// </summary>
		private class StructureBuilderForm : Form
		{
			private TextBox txtName = new TextBox();
			private TextBox txtOffset = new TextBox();
			private NumericUpDown numRepeat = new NumericUpDown();
			private NumericUpDown numPadPre = new NumericUpDown();
			private NumericUpDown numPadPost = new NumericUpDown();
			private ComboBox cmbType = new ComboBox();
			private NumericUpDown numLength = new NumericUpDown();
			private Button btnColor = new Button();
			private ListBox lstFields = new ListBox();
			private ArrayList fields = new ArrayList();
			/// <summary>
			/// Colours offered to new fields in turn; the colour button shows the next one after
			/// each Add.
			/// </summary>
			private Color[] palette = { Color.LightSkyBlue, Color.LightGreen, Color.Khaki, Color.LightPink, Color.Plum, Color.PeachPuff };

			/// <summary>
			/// Filled by the OK handler only when the offset parses; HexEd reads it after OK.
			/// </summary>
			public Structure Result;

			public StructureBuilderForm()
			{
				Text = "Structure Builder";
				FormBorderStyle = FormBorderStyle.FixedDialog;
				StartPosition = FormStartPosition.CenterParent;
				MinimizeBox = MaximizeBox = false;
				ClientSize = new Size(360, 330);
				// Controls are placed from top to bottom, and each AddRow moves y down 28 pixels.
				int y = 10;
				AddRow("Name:", txtName, ref y);
				txtOffset.Text = "0x0";
				AddRow("Offset:", txtOffset, ref y);
				numRepeat.Maximum = int.MaxValue;
				numRepeat.Value = 1;
				AddRow("Repeat (0 = to end):", numRepeat, ref y);
				numPadPre.Maximum = numPadPost.Maximum = int.MaxValue;
				AddRow("Padding before:", numPadPre, ref y);
				AddRow("Padding after:", numPadPost, ref y);

				cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
				cmbType.Items.AddRange(new object[] { FieldType.BYTE, FieldType.WORD, FieldType.DWORD, FieldType.QWORD, FieldType.GUID, FieldType.STRING });
				// DWORD is chosen at first.
				cmbType.SelectedIndex = 2;
				cmbType.SetBounds(10, y, 90, 21);
				// The length is kept at 1 or more; FieldLength reads it for STRING fields only.
				numLength.Minimum = 1;
				numLength.Maximum = int.MaxValue;
				numLength.SetBounds(105, y, 60, 21);
				btnColor.BackColor = palette[0];
				btnColor.SetBounds(170, y, 40, 21);
				btnColor.Click += delegate
				{
					using (ColorDialog cd = new ColorDialog())
					{
						cd.Color = btnColor.BackColor;
						if (cd.ShowDialog(this) == DialogResult.OK)
							btnColor.BackColor = cd.Color;
					}
				};
				Button btnAdd = new Button();
				btnAdd.Text = "Add";
				btnAdd.SetBounds(215, y, 60, 21);
				// Each Add copies the current type, length and colour into a new field, shown in
				// the list through its ToString, and the colour button moves to the next palette
				// entry, wrapping after six.
				btnAdd.Click += delegate
				{
					FieldEntry field = new FieldEntry();
					field.type = (FieldType) cmbType.SelectedItem;
					field.lenField = (int) numLength.Value;
					field.color = btnColor.BackColor;
					fields.Add(field);
					lstFields.Items.Add(field);
					btnColor.BackColor = palette[fields.Count % palette.Length];
				};
				Button btnRemove = new Button();
				btnRemove.Text = "Remove";
				btnRemove.SetBounds(280, y, 70, 21);
				// The list box and the fields list hold the same items in the same order, so one
				// index removes from both.
				btnRemove.Click += delegate
				{
					int i = lstFields.SelectedIndex;
					if (i >= 0)
					{
						fields.RemoveAt(i);
						lstFields.Items.RemoveAt(i);
					}
				};
				Controls.AddRange(new Control[] { cmbType, numLength, btnColor, btnAdd, btnRemove });
				y += 28;
				// The list fills the space down to 40 pixels above the bottom, leaving room for
				// the buttons.
				lstFields.SetBounds(10, y, 340, 330 - y - 40);
				Controls.Add(lstFields);

				Button btnOK = new Button();
				btnOK.Text = "OK";
				btnOK.SetBounds(195, 300, 75, 23);
				btnOK.Click += new EventHandler(btnOK_Click);
				Button btnCancel = new Button();
				btnCancel.Text = "Cancel";
				btnCancel.DialogResult = DialogResult.Cancel;
				btnCancel.SetBounds(275, 300, 75, 23);
				Controls.AddRange(new Control[] { btnOK, btnCancel });
				// Enter runs the OK handler, which can keep the dialog open; Escape cancels.
				AcceptButton = btnOK;
				CancelButton = btnCancel;
			}

			/// <summary>
			/// The label goes on the left and the input on the right at x 145, both on one 28-pixel
			/// step.
			/// </summary>
			private void AddRow(string label, Control input, ref int y)
			{
				Label l = new Label();
				l.Text = label;
				l.SetBounds(10, y + 3, 130, 18);
				input.SetBounds(145, y, 205, 21);
				Controls.Add(l);
				Controls.Add(input);
				y += 28;
			}

			/// <summary>
			/// Reads a decimal offset, or a hex one written with 0x.
			/// </summary>
			private static int ParseOffset(string text)
			{
				// "0x1F" and "31" both give 31; negative or unreadable text throws
				// DataConversionException naming that text. Decimal is read in the current
				// culture, hex in the invariant one.
				text = text.Trim();
				int value;
				bool ok = text.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
					? int.TryParse(text.Substring(2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value)
					: int.TryParse(text, out value);
				if (!ok || value < 0)
					throw new DataConversionException("\"" + text + "\" is not an offset.");
				return value;
			}

			private void btnOK_Click(object sender, EventArgs e)
			{
				try
				{
					// The offset is parsed first, so a bad one shows a message and returns with no
					// DialogResult set, leaving the dialog open and the rest of Result unset.
					Result.offset = ParseOffset(txtOffset.Text);
				}
				catch (DataConversionException ex)
				{
					MessageBox.Show(this, ex.Message, Text);
					return;
				}
				Result.name = txtName.Text;
				Result.maxRes = (int) numRepeat.Value;
				Result.padPre = (int) numPadPre.Value;
				Result.padPost = (int) numPadPost.Value;
				// The fields list is copied into an array in the order shown in the list.
				Result.fields = (FieldEntry[]) fields.ToArray(typeof(FieldEntry));
				// Setting DialogResult closes the modal dialog with OK.
				DialogResult = DialogResult.OK;
			}
		}
	}
}
