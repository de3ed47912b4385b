/*
 * Implements a stacked-band navigation bar: SideBar lays out the headers of its SideBarBand
 * objects, shows the open band's SideBarItem entries or child control in the space between them,
 * and turns mouse clicks into band selection, scrolling and item Click events. Bands and items get
 * a back reference (owner, band) when inserted into their collection. Through it, changes to text,
 * icons, titles, selection and scrolling call PerformLayout on the SideBar. OnLayout then
 * recomputes the header rectangles, item bounds, Visible flags and arrow rectangles that OnPaint
 * and the mouse handlers read. The current item is kept as a band index and an item index, not as
 * a reference.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace DraleRen.Forms.SideBar
{
	/// <summary>
	/// The size items are drawn at; it picks the image list ImageIndex refers to.
	/// </summary>
	public enum SideBarItemSize
	{
		/// <summary>
		/// In SideBar each size maps to an icon edge of 16, 24, 32 or 48 pixels and to its own
		/// image list. Small and medium icons sit left of the text, large and extra large ones
		/// above it.
		/// </summary>
		SmallIcon,
		MediumIcon,
		LargeIcon,
		XLargeIcon
	}

	public class SideBarClickEventArgs : EventArgs
	{
		private SideBarItem item;

		public SideBarClickEventArgs(SideBarItem item)
		{
			this.item = item;
		}

		/// <summary>
		/// The item clicked.
		/// </summary>
		public SideBarItem Item
		{
			get { return item; }
		}
	}

	public delegate void SideBarClickEventHandler(object sender, SideBarClickEventArgs e);

	/// <summary>
	/// An entry of a SideBarBand. A Toggle item becomes the side bar's current item when clicked;
	/// other items act as plain buttons.
	/// </summary>
	public class SideBarItem
	{
		private string text = "";
		private Icon iconImage;
		private int imageIndex = -1;
		/// <summary>
		/// Set by SideBarItemCollection when the item is inserted, and null before that. Through
		/// it, property changes reach the side bar, and OnMouseUp finds the item's band.
		/// </summary>
		internal SideBarBand band;
		/// <summary>
		/// The item's rectangle in SideBar client coordinates, computed by OnLayout. It is empty
		/// when the item's band is closed or the item is scrolled above the top.
		/// </summary>
		internal Rectangle bounds;

		public event SideBarClickEventHandler Click;

		public SideBarItem()
		{
		}

		public SideBarItem(string text, SideBarClickEventHandler click) : this(text, null, click)
		{
		}

		public SideBarItem(string text, Icon icon, SideBarClickEventHandler click)
		{
			this.text = text;
			this.iconImage = icon;
			// A null handler leaves Click without subscribers.
			if (click != null)
				Click += click;
		}

		public string Text
		{
			get { return text; }
			set { text = value; Changed(); }
		}

		public Icon IconImage
		{
			get { return iconImage; }
			set { iconImage = value; Changed(); }
		}

		/// <summary>
		/// The image in the side bar's image list of the current ItemSize, used when the item
		/// has no IconImage; -1 for none.
		/// </summary>
		public int ImageIndex
		{
			get { return imageIndex; }
			set { imageIndex = value; Changed(); }
		}

		public object Tag { get; set; }

		public bool Toggle { get; set; }

		/// <summary>
		/// Whether the item is shown at present (its band open and the item scrolled into
		/// view); the side bar sets it each time it lays its items out.
		/// </summary>
		public bool Visible { get; set; }

		/// <summary>
		/// SideBar calls this after the mouse is released over the item that was pressed. Nothing
		/// happens when no handler is attached.
		/// </summary>
		internal void OnClick()
		{
			if (Click != null)
				Click(this, new SideBarClickEventArgs(this));
		}

		private void Changed()
		{
			// Before the item is inserted into a band, a change only stores the value.
			if (band != null)
				band.Changed();
		}
	}

	public class SideBarItemCollection : Collection<SideBarItem>
	{
		private SideBarBand band;

		internal SideBarItemCollection(SideBarBand band)
		{
			this.band = band;
		}

		public void AddRange(SideBarItem[] items)
		{
			// Each item goes through InsertItem, so the side bar lays itself out once per item; a
			// null array throws.
			foreach (SideBarItem item in items)
				Add(item);
		}

		protected override void InsertItem(int index, SideBarItem item)
		{
			base.InsertItem(index, item);
			// Add, Insert and AddRange all pass through here, which ties the item to this band and
			// then lays out the side bar again.
			item.band = band;
			band.Changed();
		}
	}

	/// <summary>
	/// A titled section of the side bar. The open (Selected) band shows its items, or its
	/// ChildControl when it has one, over a gradient and hatch background.
	/// </summary>
	public class SideBarBand
	{
		private string title = "";
		private bool selected = false;
		/// <summary>
		/// The index of the first item drawn; the ScrolledItems setter keeps it between 0 and Count
		/// - 1.
		/// </summary>
		private int scrolledItems = 0;
		private Control childControl;
		private SideBarItemCollection items;
		/// <summary>
		/// Set by SideBarBandCollection on insertion. While it is null, Changed does nothing and
		/// Selected does not close other bands.
		/// </summary>
		internal SideBar owner;
		internal Rectangle header;

		public SideBarBand()
		{
			items = new SideBarItemCollection(this);
		}

		public string Title
		{
			get { return title; }
			set { title = value; Changed(); }
		}

		public SideBarItemCollection Items
		{
			get { return items; }
		}

		/// <summary>
		/// A control filling the band's area when it is open, in place of the items.
		/// </summary>
		public Control ChildControl
		{
			get { return childControl; }
			set { childControl = value; Changed(); }
		}

		/// <summary>
		/// Whether this band is the open one; selecting a band closes the others.
		/// </summary>
		public bool Selected
		{
			get { return selected; }
			set
			{
				selected = value;
				// Setting true clears the other bands' fields directly rather than through their
				// setters, so only one Changed call follows. Setting false leaves no band open.
				if (value && owner != null)
					foreach (SideBarBand other in owner.Bands)
						if (other != this)
							other.selected = false;
				Changed();
			}
		}

		/// <summary>
		/// The number of items scrolled out of view above the band's area.
		/// </summary>
		public int ScrolledItems
		{
			get { return scrolledItems; }
			// Clamped to 0 .. Count - 1: with 5 items, 7 becomes 4 and -1 becomes 0, and with no
			// items the value stays 0. The arrow clicks just add or subtract 1, so they cannot
			// pass either end.
			set { scrolledItems = Math.Max(0, Math.Min(value, Math.Max(0, items.Count - 1))); Changed(); }
		}

		public Image Image { get; set; }
		public Image FadeImage { get; set; }
		public Color BackGradStart { get; set; } = SystemColors.ControlDark;
		public Color BackGradEnd { get; set; } = SystemColors.ControlLight;
		public LinearGradientMode GradientMode { get; set; } = LinearGradientMode.Vertical;
		public bool UseGradient { get; set; }
		public bool UseHatch { get; set; }
		public HatchStyle HatchStyle { get; set; } = HatchStyle.DarkUpwardDiagonal;
		public Color HatchColor1 { get; set; } = SystemColors.ControlDarkDark;
		public Color HatchColor2 { get; set; } = SystemColors.Control;

		/// <summary>
		/// How much of the background shows through the hatch (0-255).
		/// </summary>
		public short HatchBlend { get; set; } = 192;

		/// <summary>
		/// Called by the band's Title, ChildControl, Selected and ScrolledItems setters and by its
		/// items; OnLayout then also repaints.
		/// </summary>
		internal void Changed()
		{
			if (owner != null)
				owner.PerformLayout();
		}
	}

	public class SideBarBandCollection : Collection<SideBarBand>
	{
		private SideBar owner;

		internal SideBarBandCollection(SideBar owner)
		{
			this.owner = owner;
		}

		public void AddRange(SideBarBand[] bands)
		{
			foreach (SideBarBand band in bands)
				Add(band);
		}

		protected override void InsertItem(int index, SideBarBand band)
		{
			base.InsertItem(index, band);
			// A band that is already Selected when inserted does not close the others here;
			// OpenBand then picks the first selected band in list order.
			band.owner = owner;
			owner.PerformLayout();
		}
	}

	/// <summary>
	/// An outlook-style bar: band headers stacked, the open band's items (or child control) in
	/// the space below its header. Clicking a header opens that band, clicking an item raises
	/// its Click (and makes a Toggle item the current one); arrows scroll a band whose items do
	/// not fit.
	/// </summary>
	public class SideBar : Control
	{
		/// <summary>
		/// Each band header is this tall and spans the full width inside the border.
		/// </summary>
		private const int HeaderHeight = 24;
		private const int ArrowSize = 16;

		private SideBarBandCollection bands;
		/// <summary>
		/// The current item as an index into bands and an index into that band's Items, -1 for
		/// none. PaintContent matches both by position, so inserting items before it moves the
		/// highlight.
		/// </summary>
		private int currentItem = -1;
		private int currentItemBand = -1;
		private SideBarItemSize itemSize = SideBarItemSize.SmallIcon;
		private BorderStyleEx borderStyle = BorderStyleEx.None;
		/// <summary>
		/// The space between the headers above and below the open band. It is set in OnLayout and
		/// used for painting, hit testing and the child control's bounds.
		/// </summary>
		private Rectangle content;
		/// <summary>
		/// Rectangle.Empty when no arrow is needed; its Contains is then false, so OnMouseDown
		/// ignores it.
		/// </summary>
		private Rectangle arrowUp, arrowDown;
		/// <summary>
		/// hotItem is the item under the mouse and is outlined. pressedItem is set on a left button
		/// press and cleared on release, and is drawn filled in between.
		/// </summary>
		private SideBarItem hotItem, pressedItem;

		public SideBar()
		{
			bands = new SideBarBandCollection(this);
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
				| ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public SideBarBandCollection Bands
		{
			get { return bands; }
		}

		public bool HeaderGradient { get; set; }
		public ImageList SmallImageList { get; set; }
		public ImageList MediumImageList { get; set; }
		public ImageList LargeImageList { get; set; }
		public ImageList XLargeImageList { get; set; }

		/// <summary>
		/// The index of the current item in the band CurrentItemBand; -1 for none.
		/// </summary>
		public int CurrentItem
		{
			get { return currentItem; }
			// Setting either value only repaints; neither is checked against the bands.
			set { currentItem = value; Invalidate(); }
		}

		public int CurrentItemBand
		{
			get { return currentItemBand; }
			set { currentItemBand = value; Invalidate(); }
		}

		public SideBarItemSize ItemSize
		{
			get { return itemSize; }
			set { itemSize = value; PerformLayout(); }
		}

		public new BorderStyleEx BorderStyle
		{
			get { return borderStyle; }
			set { borderStyle = value; PerformLayout(); }
		}

		private int IconSize
		{
			get
			{
				switch (itemSize)
				{
					case SideBarItemSize.MediumIcon: return 24;
					case SideBarItemSize.LargeIcon: return 32;
					case SideBarItemSize.XLargeIcon: return 48;
					default: return 16;
				}
			}
		}

		private ImageList CurrentImageList
		{
			get
			{
				switch (itemSize)
				{
					case SideBarItemSize.MediumIcon: return MediumImageList;
					case SideBarItemSize.LargeIcon: return LargeImageList;
					case SideBarItemSize.XLargeIcon: return XLargeImageList;
					default: return SmallImageList;
				}
			}
		}

		/// <summary>
		/// With a Font.Height of 13, small icons give max(16, 13) + 8 = 24 and extra large ones 48
		/// + 13 + 12 = 73.
		/// </summary>
		private int ItemHeight
		{
			get
			{
				// Small and medium icons sit left of the text, large ones above it.
				if (itemSize == SideBarItemSize.SmallIcon || itemSize == SideBarItemSize.MediumIcon)
					return Math.Max(IconSize, Font.Height) + 8;
				return IconSize + Font.Height + 12;
			}
		}

		/// <summary>
		/// The first band with Selected set, or null when none is selected.
		/// </summary>
		private SideBarBand OpenBand
		{
			get
			{
				foreach (SideBarBand band in bands)
					if (band.Selected)
						return band;
				return null;
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			Rectangle area = ClientRectangle;
			if (borderStyle == BorderStyleEx.Sunken)
				area.Inflate(-2, -2);
			SideBarBand open = OpenBand;
			// With no open band the index is the last one, so every header stacks from the top and
			// the content area lies below the last header.
			int openIndex = open != null ? bands.IndexOf(open) : bands.Count - 1;

			// Headers up to the open band from the top, the rest from the bottom.
			int y = area.Top;
			for (int i = 0; i <= openIndex && i < bands.Count; i++, y += HeaderHeight)
				bands[i].header = new Rectangle(area.Left, y, area.Width, HeaderHeight);
			// Example: 5 bands, band 1 open, area 0..300. Headers 0 and 1 go at y 0 and 24, and y
			// ends at 48; bottom = 300 - 3 * 24 = 228. Bands 2 to 4 go at 228, 252 and 276, and
			// the content runs from 48 and is 180 high.
			int bottom = area.Bottom - (bands.Count - 1 - openIndex) * HeaderHeight;
			for (int i = openIndex + 1; i < bands.Count; i++)
				bands[i].header = new Rectangle(area.Left, bottom + (i - openIndex - 1) * HeaderHeight, area.Width, HeaderHeight);
			// The height is floored at 0 when the bar is too short for all headers, and OnPaint
			// then skips the content.
			content = new Rectangle(area.Left, y, area.Width, Math.Max(0, bottom - y));

			arrowUp = arrowDown = Rectangle.Empty;
			foreach (SideBarBand band in bands)
			{
				if (band.ChildControl != null)
				{
					// Child controls of closed bands are hidden, and only the open band's one is
					// placed over the content area.
					band.ChildControl.Visible = band == open;
					if (band == open)
						band.ChildControl.Bounds = content;
				}
				foreach (SideBarItem item in band.Items)
				{
					// All items are reset first, so items of closed bands and items scrolled above
					// the top keep empty bounds and are neither painted nor hit.
					item.Visible = false;
					item.bounds = Rectangle.Empty;
				}
			}

			if (open != null && open.ChildControl == null)
			{
				int iy = content.Top + 4;
				for (int i = open.ScrolledItems; i < open.Items.Count; i++)
				{
					SideBarItem item = open.Items[i];
					item.bounds = new Rectangle(content.Left + 4, iy, content.Width - 8, ItemHeight);
					// An item crossing the bottom still gets bounds but has Visible false. It is
					// painted clipped to the content area and can be clicked in its shown part.
					item.Visible = item.bounds.Bottom <= content.Bottom;
					iy += ItemHeight + 2;
				}
				if (open.ScrolledItems > 0)
					arrowUp = new Rectangle(content.Right - ArrowSize - 2, content.Top + 2, ArrowSize, ArrowSize);
				// iy - 2 is the bottom of the last item. With content 48..228 and ItemHeight 24,
				// items start at 52 and step 26, so the 7th ends at 52 + 6 * 26 + 24 = 232 > 228
				// and the down arrow shows.
				if (iy - 2 > content.Bottom)
					arrowDown = new Rectangle(content.Right - ArrowSize - 2, content.Bottom - ArrowSize - 2, ArrowSize, ArrowSize);
			}
			// Layout always repaints, so setters that call PerformLayout need not invalidate.
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (SolidBrush back = new SolidBrush(BackColor))
				g.FillRectangle(back, ClientRectangle);
			if (borderStyle == BorderStyleEx.Sunken)
				ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);

			SideBarBand open = OpenBand;
			// The content is painted before the headers and arrows, so those are drawn over it.
			if (open != null && content.Width > 0 && content.Height > 0)
				PaintContent(g, open);

			foreach (SideBarBand band in bands)
				PaintHeader(g, band);

			if (arrowUp != Rectangle.Empty)
				ControlPaint.DrawScrollButton(g, arrowUp, ScrollButton.Up, ButtonState.Normal);
			if (arrowDown != Rectangle.Empty)
				ControlPaint.DrawScrollButton(g, arrowDown, ScrollButton.Down, ButtonState.Normal);
		}

		private void PaintHeader(Graphics g, SideBarBand band)
		{
			Rectangle r = band.header;
			// Headers not yet laid out have zero width and are skipped.
			if (r.Width <= 0)
				return;
			if (HeaderGradient)
				using (LinearGradientBrush b = new LinearGradientBrush(r, SystemColors.ControlLightLight, SystemColors.ControlDark, LinearGradientMode.Vertical))
					g.FillRectangle(b, r);
			else
				g.FillRectangle(SystemBrushes.Control, r);
			ControlPaint.DrawBorder3D(g, r, Border3DStyle.RaisedInner);
			int tx = r.Left + 6;
			if (band.Image != null)
			{
				g.DrawImage(band.Image, new Rectangle(r.Left + 4, r.Top + (r.Height - 16) / 2, 16, 16));
				tx += 20;
			}
			// The font is created per paint, bold for the open band, and disposed after drawing.
			using (Font f = new Font(Font, band.Selected ? FontStyle.Bold : FontStyle.Regular))
				TextRenderer.DrawText(g, band.Title, f, new Rectangle(tx, r.Top, r.Right - tx, r.Height), SystemColors.ControlText,
					TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
		}

		private void PaintContent(Graphics g, SideBarBand band)
		{
			if (band.UseGradient)
				using (LinearGradientBrush b = new LinearGradientBrush(content, band.BackGradStart, band.BackGradEnd, band.GradientMode))
					g.FillRectangle(b, content);
			// With the default HatchBlend of 192, the hatch colours get alpha 63 and 31, so most
			// of the background shows through. HatchBlend must stay within 0 to 255, as FromArgb
			// throws on an alpha outside that range.
			if (band.UseHatch)
				using (HatchBrush h = new HatchBrush(band.HatchStyle, Color.FromArgb(255 - band.HatchBlend, band.HatchColor1),
					Color.FromArgb((255 - band.HatchBlend) / 2, band.HatchColor2)))
					g.FillRectangle(h, content);
			if (band.FadeImage != null)
			{
				// The fade image sits faintly in the bottom right corner.
				ColorMatrix cm = new ColorMatrix();
				// Matrix33 scales alpha, so the image is drawn at 30% opacity.
				cm.Matrix33 = 0.3f;
				using (ImageAttributes ia = new ImageAttributes())
				{
					ia.SetColorMatrix(cm);
					Image img = band.FadeImage;
					g.DrawImage(img, new Rectangle(content.Right - img.Width, content.Bottom - img.Height, img.Width, img.Height),
						0, 0, img.Width, img.Height, GraphicsUnit.Pixel, ia);
				}
			}

			int bandIndex = bands.IndexOf(band);
			Region clip = g.Clip;
			// The clip is saved and restored so items crossing the content edge do not paint
			// outside it.
			g.SetClip(content);
			for (int i = 0; i < band.Items.Count; i++)
			{
				SideBarItem item = band.Items[i];
				Rectangle r = item.bounds;
				if (r.IsEmpty)
					continue;
				bool current = bandIndex == currentItemBand && i == currentItem;
				if (current || item == pressedItem)
				{
					using (SolidBrush b = new SolidBrush(Color.FromArgb(96, SystemColors.Highlight)))
						g.FillRectangle(b, r);
					g.DrawRectangle(SystemPens.Highlight, r.X, r.Y, r.Width - 1, r.Height - 1);
				}
				else if (item == hotItem)
					g.DrawRectangle(SystemPens.Highlight, r.X, r.Y, r.Width - 1, r.Height - 1);

				int size = IconSize;
				bool beside = itemSize == SideBarItemSize.SmallIcon || itemSize == SideBarItemSize.MediumIcon;
				Rectangle ir = beside
					? new Rectangle(r.Left + 4, r.Top + (r.Height - size) / 2, size, size)
					: new Rectangle(r.Left + (r.Width - size) / 2, r.Top + 4, size, size);
				ImageList list = CurrentImageList;
				// IconImage comes first. ImageIndex is used only if it lies within the image list
				// for the current size.
				if (item.IconImage != null)
					g.DrawIcon(item.IconImage, ir);
				else if (list != null && item.ImageIndex >= 0 && item.ImageIndex < list.Images.Count)
					g.DrawImage(list.Images[item.ImageIndex], ir);

				Rectangle tr = beside
					? new Rectangle(ir.Right + 6, r.Top, r.Right - ir.Right - 6, r.Height)
					: new Rectangle(r.Left, ir.Bottom + 2, r.Width, r.Bottom - ir.Bottom - 2);
				TextRenderer.DrawText(g, item.Text, Font, tr, ForeColor, TextFormatFlags.EndEllipsis
					| (beside ? TextFormatFlags.VerticalCenter : TextFormatFlags.HorizontalCenter));
			}
			g.Clip = clip;
		}

		private SideBarItem ItemAt(Point p)
		{
			SideBarBand open = OpenBand;
			// The content check keeps the part of an overflowing item that lies under the lower
			// headers from being hit.
			if (open == null || !content.Contains(p))
				return null;
			foreach (SideBarItem item in open.Items)
				if (item.bounds.Contains(p))
					return item;
			return null;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			SideBarItem item = ItemAt(e.Location);
			if (item != hotItem)
			{
				hotItem = item;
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
			SideBarBand open = OpenBand;
			// The arrows lie inside the content area over items, so they are tested first and a
			// click on them scrolls instead of pressing an item.
			if (open != null && arrowUp.Contains(e.Location))
			{
				open.ScrolledItems--;
				return;
			}
			if (open != null && arrowDown.Contains(e.Location))
			{
				open.ScrolledItems++;
				return;
			}
			foreach (SideBarBand band in bands)
				if (band.header.Contains(e.Location))
				{
					// Clicking a header opens its band and returns, so no item is pressed.
					band.Selected = true;
					return;
				}
			// Anywhere else, the item under the mouse (or null) becomes pressed and is drawn
			// filled until release.
			pressedItem = ItemAt(e.Location);
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			SideBarItem item = pressedItem;
			pressedItem = null;
			Invalidate();
			// A click counts only when the button is released over the pressed item, so moving off
			// the item before release cancels it.
			if (item == null || !item.bounds.Contains(e.Location))
				return;
			// Toggle items become current before Click is raised, so handlers see the new
			// CurrentItem and CurrentItemBand. The fields are set directly, and the Invalidate
			// above covers the repaint.
			if (item.Toggle)
			{
				SideBarBand band = item.band;
				currentItemBand = bands.IndexOf(band);
				currentItem = band.Items.IndexOf(item);
			}
			item.OnClick();
		}
	}
}
