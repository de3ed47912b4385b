/*
 * Draws a drop-down list whose entries are ThumbListItem objects, each shown as a thumbnail scaled
 * to the row beside one or two lines of text. OnDrawItem fetches the entry by index, draws its
 * Thumb, then splits the entry's ToString text at the first newline into a title and a description
 * drawn in separate halves of the row. Entries that are not ThumbListItem objects are drawn as
 * text alone, starting near the left edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DraleRen.Forms.ListViews
{
	/// <summary>
	/// An entry of a ThumbListBox: a thumbnail and its text.
	/// </summary>
	public class ThumbListItem
	{
		public ThumbListItem(string text)
		{
			Text = text;
		}

		public string Text { get; set; }
		public Image Thumb { get; set; }
		public object Tag { get; set; }

		public override string ToString()
		{
			return Text;
		}
	}

	/// <summary>
	/// A drop-down list drawing each ThumbListItem as its thumbnail (at ThumbSize) beside its
	/// text; text after the first line is drawn in DescriptionColor.
	/// </summary>
	public class ThumbListBox : ComboBox
	{
		public ThumbListBox()
		{
			DrawMode = DrawMode.OwnerDrawFixed;
			DropDownStyle = ComboBoxStyle.DropDownList;
		}

		public Size ThumbSize { get; set; } = new Size(32, 32);
		public Color DescriptionColor { get; set; } = Color.Gray;

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			// An index of -1 comes when no item is selected, and then only the background is
			// drawn.
			if (e.Index < 0 || e.Index >= Items.Count)
				return;
			object entry = Items[e.Index];
			ThumbListItem item = entry as ThumbListItem;
			Rectangle r = e.Bounds;
			int textLeft = r.Left + 2;
			// In the edit part the thumbnail shrinks to the height there is.
			int h = Math.Min(ThumbSize.Height, r.Height - 2);
			// The width keeps the ThumbSize proportion: with 32 x 32 and a row 20 high, h is 18
			// and w is 32 * 18 / 32 = 18. A ThumbSize height of 0 gives width 0 instead of
			// dividing by zero.
			int w = ThumbSize.Height > 0 ? ThumbSize.Width * h / ThumbSize.Height : 0;
			if (item != null && item.Thumb != null)
				e.Graphics.DrawImage(item.Thumb, new Rectangle(r.Left + 2, r.Top + (r.Height - h) / 2, w, h));
			// The text moves right for every ThumbListItem, with or without a Thumb, so their
			// texts line up.
			if (item != null)
				textLeft += w + 4;
			bool selected = (e.State & DrawItemState.Selected) != 0;
			// A null entry, or a null ToString result, is drawn as empty text.
			string text = entry != null ? entry.ToString() ?? "" : "";
			int newline = text.IndexOf('\n');
			string title = newline < 0 ? text : text.Substring(0, newline);
			Rectangle tr = new Rectangle(textLeft, r.Top, r.Right - textLeft, r.Height);
			if (newline < 0)
			{
				TextRenderer.DrawText(e.Graphics, title, Font, tr, selected ? SystemColors.HighlightText : ForeColor,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}
			else
			{
				// The title is bottom-aligned in the upper half and the description top-aligned in
				// the lower half, so the two lines meet at the middle of the row.
				int half = r.Height / 2;
				TextRenderer.DrawText(e.Graphics, title, Font, new Rectangle(tr.Left, tr.Top, tr.Width, half), selected ? SystemColors.HighlightText : ForeColor,
					TextFormatFlags.Bottom | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
				TextRenderer.DrawText(e.Graphics, text.Substring(newline + 1), Font, new Rectangle(tr.Left, tr.Top + half, tr.Width, r.Height - half),
					selected ? SystemColors.HighlightText : DescriptionColor, TextFormatFlags.Top | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			}
			e.DrawFocusRectangle();
		}
	}
}
