using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace DraleRen.Forms
{
	/// <summary>
	/// Which end of the link to its parent a node's arrow points at.
	/// </summary>
	public enum DiagramLinkDirection
	{
		DlNone,
		DlToRoot
	}

	/// <summary>
	/// A box of the diagram: its text, a description line under it, and its children, shown
	/// only while the node is expanded.
	/// </summary>
	public class DiagramNode
	{
		private List<DiagramNode> children = new List<DiagramNode>();
		private bool expanded = false;
		internal DiagramNode parent;
		internal Rectangle bounds;

		public DiagramNode(string text, string desc)
		{
			Text = text;
			Description = desc;
		}

		public string Text { get; set; }
		public string Description { get; set; }
		public Color BackColor { get; set; } = Color.White;
		public Color ForeColor { get; set; } = Color.Black;
		public Color LinkColor { get; set; } = Color.Gray;
		public DiagramLinkDirection LinkDirection { get; set; }
		public object Tag { get; set; }

		public bool IsExpanded
		{
			get { return expanded; }
		}

		internal List<DiagramNode> Children
		{
			get { return children; }
		}

		public void AddChild(DiagramNode child)
		{
			child.parent = this;
			children.Add(child);
		}

		/// <summary>
		/// Shows the node's children; with all, their children too, all the way down.
		/// </summary>
		public void Expand(bool all)
		{
			expanded = true;
			if (all)
				foreach (DiagramNode child in children)
					child.Expand(true);
		}

		/// <summary>
		/// Hides the node's children; with all, collapses them too, all the way down.
		/// </summary>
		public void Collapse(bool all)
		{
			expanded = false;
			if (all)
				foreach (DiagramNode child in children)
					child.Collapse(true);
		}
	}

	public class NodeClickEventArgs : EventArgs
	{
		public DiagramNode node;
		public int clicks;
		public MouseButtons button;

		public NodeClickEventArgs(DiagramNode node, int clicks, MouseButtons button)
		{
			this.node = node;
			this.clicks = clicks;
			this.button = button;
		}
	}

	public delegate void NodeClickEventHandler(object sender, NodeClickEventArgs e);

	/// <summary>
	/// Draws trees of DiagramNodes as linked boxes, the children below their parent (Vertical)
	/// or to its right. Clicking a node raises NodeClick; dragging the background moves the
	/// view.
	/// </summary>
	public class DiagramMapper : Control
	{
		private const int Gap = 16;
		private const int LevelGap = 40;

		private List<DiagramNode> roots = new List<DiagramNode>();
		private Point offset = Point.Empty;
		private Point dragFrom;
		private bool dragging;
		private int updating = 0;

		public event NodeClickEventHandler NodeClick;

		public DiagramMapper()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			BackColor = Color.White;
		}

		/// <summary>
		/// Children below their parent rather than to its right.
		/// </summary>
		public bool Vertical { get; set; }

		public void AddRoot(DiagramNode root)
		{
			roots.Add(root);
			Invalidate();
		}

		/// <summary>
		/// Removes every node.
		/// </summary>
		public void Clear()
		{
			roots.Clear();
			Invalidate();
		}

		/// <summary>
		/// Moves the view back to the diagram's origin.
		/// </summary>
		public void Reset()
		{
			offset = Point.Empty;
			Invalidate();
		}

		public void BeginUpdate()
		{
			updating++;
		}

		public void EndUpdate()
		{
			if (updating > 0)
				updating--;
			Invalidate();
		}

		public void ExpandAll()
		{
			foreach (DiagramNode root in roots)
				root.Expand(true);
			Invalidate();
		}

		public void CollapseAll()
		{
			foreach (DiagramNode root in roots)
				root.Collapse(true);
			Invalidate();
		}

		/// <summary>
		/// Places every shown node: each level a row (or column), each parent centred over its
		/// children; with center, moves the view so the whole diagram sits in the middle.
		/// </summary>
		public void AutoArrange(bool center)
		{
			List<int> levelSize = new List<int>();
			foreach (DiagramNode root in roots)
				Measure(root, 0, levelSize);
			int next = Gap;
			foreach (DiagramNode root in roots)
				Place(root, 0, levelSize, ref next);
			if (center)
			{
				Rectangle all = Rectangle.Empty;
				foreach (DiagramNode root in roots)
					all = Union(all, root);
				offset = new Point(Width / 2 - (all.Left + all.Width / 2), Height / 2 - (all.Top + all.Height / 2));
			}
			Invalidate();
		}

		/// <summary>
		/// Moves the view so the node is in the middle.
		/// </summary>
		public void CenterOnNode(DiagramNode node)
		{
			offset = new Point(Width / 2 - (node.bounds.Left + node.bounds.Width / 2), Height / 2 - (node.bounds.Top + node.bounds.Height / 2));
			Invalidate();
		}

		private Rectangle Union(Rectangle r, DiagramNode node)
		{
			r = r.IsEmpty ? node.bounds : Rectangle.Union(r, node.bounds);
			if (node.IsExpanded)
				foreach (DiagramNode child in node.Children)
					r = Union(r, child);
			return r;
		}

		/// <summary>
		/// Sizes the node to its text and records the deepest extent of each level.
		/// </summary>
		private void Measure(DiagramNode node, int level, List<int> levelSize)
		{
			Size text = TextRenderer.MeasureText(node.Text ?? "", BoldFont);
			Size desc = TextRenderer.MeasureText(node.Description ?? "", Font);
			node.bounds.Size = new Size(Math.Max(text.Width, desc.Width) + 12, text.Height + desc.Height + 8);
			while (levelSize.Count <= level)
				levelSize.Add(0);
			levelSize[level] = Math.Max(levelSize[level], Vertical ? node.bounds.Height : node.bounds.Width);
			if (node.IsExpanded)
				foreach (DiagramNode child in node.Children)
					Measure(child, level + 1, levelSize);
		}

		/// <summary>
		/// Places a subtree, its leaves side by side from next onwards.
		/// </summary>
		private void Place(DiagramNode node, int level, List<int> levelSize, ref int next)
		{
			int depth = Gap;
			for (int i = 0; i < level; i++)
				depth += levelSize[i] + LevelGap;
			int start = next;
			int breadth = Vertical ? node.bounds.Width : node.bounds.Height;
			int pos;
			if (node.IsExpanded && node.Children.Count > 0)
			{
				foreach (DiagramNode child in node.Children)
					Place(child, level + 1, levelSize, ref next);
				DiagramNode first = node.Children[0], last = node.Children[node.Children.Count - 1];
				int middle = Vertical
					? (first.bounds.Left + last.bounds.Right) / 2
					: (first.bounds.Top + last.bounds.Bottom) / 2;
				pos = middle - breadth / 2;
				if (pos < start)
				{
					// The parent is wider than its children: move them along under it.
					foreach (DiagramNode child in node.Children)
						Shift(child, start - pos);
					next += start - pos;
					pos = start;
				}
			}
			else
			{
				pos = next;
			}
			next = Math.Max(next, pos + breadth + Gap);
			node.bounds.Location = Vertical ? new Point(pos, depth) : new Point(depth, pos);
		}

		private void Shift(DiagramNode node, int by)
		{
			node.bounds.Offset(Vertical ? by : 0, Vertical ? 0 : by);
			if (node.IsExpanded)
				foreach (DiagramNode child in node.Children)
					Shift(child, by);
		}

		private Font BoldFont
		{
			get { return new Font(Font, FontStyle.Bold); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			using (SolidBrush b = new SolidBrush(BackColor))
				g.FillRectangle(b, ClientRectangle);
			if (updating == 0)
			{
				g.TranslateTransform(offset.X, offset.Y);
				g.SmoothingMode = SmoothingMode.AntiAlias;
				using (Font bold = BoldFont)
					foreach (DiagramNode root in roots)
						PaintNode(g, root, bold);
				g.ResetTransform();
			}
			ControlPaint.DrawBorder3D(g, ClientRectangle, Border3DStyle.Sunken);
		}

		private void PaintNode(Graphics g, DiagramNode node, Font bold)
		{
			Rectangle r = node.bounds;
			if (node.IsExpanded)
				foreach (DiagramNode child in node.Children)
				{
					Rectangle c = child.bounds;
					Point from = Vertical ? new Point(r.Left + r.Width / 2, r.Bottom) : new Point(r.Right, r.Top + r.Height / 2);
					Point to = Vertical ? new Point(c.Left + c.Width / 2, c.Top) : new Point(c.Left, c.Top + c.Height / 2);
					using (Pen link = new Pen(child.LinkColor, 2))
					{
						if (child.LinkDirection == DiagramLinkDirection.DlToRoot)
							link.CustomStartCap = new AdjustableArrowCap(4, 4);
						g.DrawLine(link, from, to);
					}
					PaintNode(g, child, bold);
				}

			using (SolidBrush back = new SolidBrush(node.BackColor))
				g.FillRectangle(back, r);
			using (Pen border = new Pen(ControlPaint.Dark(node.BackColor)))
				g.DrawRectangle(border, r.X, r.Y, r.Width - 1, r.Height - 1);
			int half = (r.Height - 8) / 2;
			TextRenderer.DrawText(g, node.Text, bold, new Rectangle(r.X + 6, r.Y + 4, r.Width - 8, half), node.ForeColor, TextFormatFlags.NoPrefix);
			TextRenderer.DrawText(g, node.Description, Font, new Rectangle(r.X + 6, r.Y + 4 + half, r.Width - 8, half), SystemColors.GrayText, TextFormatFlags.NoPrefix);
			if (!node.IsExpanded && node.Children.Count > 0)
			{
				// A collapsed node with children shows a plus in its corner.
				g.DrawLine(Pens.Black, r.Right - 8, r.Bottom - 5, r.Right - 3, r.Bottom - 5);
				g.DrawLine(Pens.Black, r.Right - 6, r.Bottom - 8, r.Right - 6, r.Bottom - 3);
			}
		}

		private DiagramNode NodeAt(Point p)
		{
			p.Offset(-offset.X, -offset.Y);
			foreach (DiagramNode root in roots)
			{
				DiagramNode hit = NodeAt(root, p);
				if (hit != null)
					return hit;
			}
			return null;
		}

		private DiagramNode NodeAt(DiagramNode node, Point p)
		{
			if (node.bounds.Contains(p))
				return node;
			if (node.IsExpanded)
				foreach (DiagramNode child in node.Children)
				{
					DiagramNode hit = NodeAt(child, p);
					if (hit != null)
						return hit;
				}
			return null;
		}

		private void OnNodeClick(MouseEventArgs e, int clicks)
		{
			DiagramNode node = NodeAt(e.Location);
			if (node != null && NodeClick != null)
				NodeClick(this, new NodeClickEventArgs(node, clicks, e.Button));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (e.Clicks == 1)
				OnNodeClick(e, 1);
			if (e.Button == MouseButtons.Left && NodeAt(e.Location) == null)
			{
				dragging = true;
				dragFrom = e.Location;
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			OnNodeClick(e, 2);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!dragging)
				return;
			offset.Offset(e.X - dragFrom.X, e.Y - dragFrom.Y);
			dragFrom = e.Location;
			Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			dragging = false;
		}
	}
}
