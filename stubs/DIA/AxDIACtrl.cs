// Stand-in for the DIA diagram ActiveX control's Windows Forms wrapper (AxDIALib.AxDIACtrl and its event types).
// Written for this program: a UserControl that keeps, paints, hit-tests, selects, drags, zooms and scrolls nodes and links.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DIALib;

namespace AxDIALib
{
	public class _IDIACtrlEvents_OnMouseDownEvent
	{
		public int lX, lY;
		public _IDIACtrlEvents_OnMouseDownEvent(int lX, int lY) { this.lX = lX; this.lY = lY; }
	}
	public class _IDIACtrlEvents_OnMouseMoveEvent
	{
		public int lX, lY;
		public _IDIACtrlEvents_OnMouseMoveEvent(int lX, int lY) { this.lX = lX; this.lY = lY; }
	}
	public class _IDIACtrlEvents_OnKeyPressedEvent
	{
		public int lKeyCode;
		public _IDIACtrlEvents_OnKeyPressedEvent(int lKeyCode) { this.lKeyCode = lKeyCode; }
	}
	public class _IDIACtrlEvents_OnDblClickOnNodeEvent
	{
		public DIANode pINode;
		public _IDIACtrlEvents_OnDblClickOnNodeEvent(DIANode pINode) { this.pINode = pINode; }
	}
	public class _IDIACtrlEvents_OnNodeMovedEvent
	{
		public DIANode pINode;
		public _IDIACtrlEvents_OnNodeMovedEvent(DIANode pINode) { this.pINode = pINode; }
	}
	public class _IDIACtrlEvents_OnNodeResizedEvent
	{
		public DIANode pINode;
		public _IDIACtrlEvents_OnNodeResizedEvent(DIANode pINode) { this.pINode = pINode; }
	}
	public class _IDIACtrlEvents_OnPopupMenuOnNodeEvent
	{
		public DIANode pINode;
		public int lX, lY;
		public _IDIACtrlEvents_OnPopupMenuOnNodeEvent(DIANode pINode, int lX, int lY) { this.pINode = pINode; this.lX = lX; this.lY = lY; }
	}
	// lDC is a device context from Graphics.GetHdc() (a long: under Mono on 64-bit it lies above 4 GiB). It covers the node
	// alone, so the node's rectangle is lLeft = lRight = 0 (the program reads lRight as the top), lWidth x lHeight.
	public class _IDIACtrlEvents_OnOwnerDrawEvent
	{
		public long lDC;
		public DIANode pINode;
		public int lLeft, lRight, lWidth, lHeight;
		public _IDIACtrlEvents_OnOwnerDrawEvent(long lDC, DIANode pINode, int lLeft, int lRight, int lWidth, int lHeight)
		{ this.lDC = lDC; this.pINode = pINode; this.lLeft = lLeft; this.lRight = lRight; this.lWidth = lWidth; this.lHeight = lHeight; }
	}

	public delegate void _IDIACtrlEvents_OnMouseDownEventHandler(object sender, _IDIACtrlEvents_OnMouseDownEvent e);
	public delegate void _IDIACtrlEvents_OnMouseMoveEventHandler(object sender, _IDIACtrlEvents_OnMouseMoveEvent e);
	public delegate void _IDIACtrlEvents_OnKeyPressedEventHandler(object sender, _IDIACtrlEvents_OnKeyPressedEvent e);
	public delegate void _IDIACtrlEvents_OnDblClickOnNodeEventHandler(object sender, _IDIACtrlEvents_OnDblClickOnNodeEvent e);
	public delegate void _IDIACtrlEvents_OnNodeMovedEventHandler(object sender, _IDIACtrlEvents_OnNodeMovedEvent e);
	public delegate void _IDIACtrlEvents_OnNodeResizedEventHandler(object sender, _IDIACtrlEvents_OnNodeResizedEvent e);
	public delegate void _IDIACtrlEvents_OnPopupMenuOnNodeEventHandler(object sender, _IDIACtrlEvents_OnPopupMenuOnNodeEvent e);
	public delegate void _IDIACtrlEvents_OnOwnerDrawEventHandler(object sender, _IDIACtrlEvents_OnOwnerDrawEvent e);

	// Coordinates: nodes live in diagram units; client pixel = diagram * ZoomFactor + AutoScrollPosition.
	// Events carry client pixels. Groups enclose the nodes selected when they were made; dragging a group drags them too.
	public class AxDIACtrl : UserControl, ISupportInitialize
	{
		internal List<DIANode> nodes = new List<DIANode>();
		internal List<DIALink> links = new List<DIALink>();
		List<DIANode> selected = new List<DIANode>();
		Dictionary<string, bool> enabled = new Dictionary<string, bool>();
		Dictionary<string, bool> visible = new Dictionary<string, bool>();
		Dictionary<string, string> styles = new Dictionary<string, string>();
		Dictionary<string, int> values = new Dictionary<string, int>();
		Dictionary<string, uint> colors = new Dictionary<string, uint>();
		double zoom = 1.0;
		bool singleSelection, updatingExtent;
		ToolTip tip = new ToolTip();
		DIANode tipNode;

		// drag state
		DIANode dragNode;
		bool dragResize, dragging;
		Point dragStart;
		Dictionary<DIANode, Rectangle> dragOrigin = new Dictionary<DIANode, Rectangle>();

		public event _IDIACtrlEvents_OnMouseDownEventHandler OnMouseDown;
		public new event _IDIACtrlEvents_OnMouseMoveEventHandler OnMouseMove;
		public event _IDIACtrlEvents_OnKeyPressedEventHandler OnKeyPressed;
		public event _IDIACtrlEvents_OnDblClickOnNodeEventHandler OnDblClickOnNode;
		public event _IDIACtrlEvents_OnNodeMovedEventHandler OnNodeMoved;
		public event _IDIACtrlEvents_OnNodeResizedEventHandler OnNodeResized;
		public event _IDIACtrlEvents_OnPopupMenuOnNodeEventHandler OnPopupMenuOnNode;
		public event _IDIACtrlEvents_OnOwnerDrawEventHandler OnOwnerDraw;
		public event EventHandler OnSelectionChanged;

		public AxDIACtrl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			AutoScroll = true;
			BackColor = Color.White;
			enabled["ToolTips"] = true;
			values["GridSize"] = 10;
			styles["Grid"] = "Dot";
			colors["Selection"] = 0x0000FF;
			colors["OwnerDrawTransparent"] = 0xFF00FF;
			MouseDown += DoMouseDown;
			MouseMove += DoMouseMove;
			MouseUp += DoMouseUp;
			MouseDoubleClick += DoDoubleClick;
			KeyPress += delegate(object s, KeyPressEventArgs e) { if (OnKeyPressed != null) OnKeyPressed(this, new _IDIACtrlEvents_OnKeyPressedEvent(e.KeyChar)); };
		}

		/// <summary>
		/// OcxState is only stored and never read here. In a generated ActiveX wrapper (AxHost) it
		/// holds the control's persisted property state, which is applied to the wrapped control
		/// when that control is created.
		/// </summary>
		public AxHost.State OcxState { get; set; }
		/// <summary>
		/// BeginInit and EndInit do nothing here. On AxHost they bracket designer initialization,
		/// and EndInit lets the wrapped ActiveX control be set up afterwards.
		/// </summary>
		public void BeginInit() { }
		public void EndInit() { }

		// settings
		public string Orientation { get; set; } = "VerticalOrientation";
		public int NodeSeparationSpace { get; set; }
		public int ToolTipDelayTime { get { return tip.InitialDelay; } set { tip.InitialDelay = Math.Max(1, value); } }
		public int ToolTipDisplayTime { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = Math.Max(1, value); } }
		public string AppearanceStyle { get; private set; } = "";
		public int ViewType { get; private set; }
		public void SetAppearanceStyle(string s) { AppearanceStyle = s; }
		public void SetViewType(int t) { ViewType = t; }
		public void SetSingleSelectionMode(bool on) { singleSelection = on; }
		public void SetEnabled(string what, bool on) { enabled[what] = on; Invalidate(); }
		public bool GetEnabled(string what) { bool b; return enabled.TryGetValue(what, out b) && b; }
		public void SetVisible(string what, bool on) { visible[what] = on; Invalidate(); }
		public bool GetVisible(string what) { bool b; return visible.TryGetValue(what, out b) && b; }
		public void SetStyle(string what, string style) { styles[what] = style; Invalidate(); }
		public string GetStyle(string what) { string s; return styles.TryGetValue(what, out s) ? s : ""; }
		public void SetValue(string what, int v) { values[what] = v; Invalidate(); }
		public int GetValue(string what) { int v; return values.TryGetValue(what, out v) ? v : 0; }
		// colours are COM COLORREFs: 0x00BBGGRR
		public void SetColor(string what, uint rgb) { colors[what] = rgb; Invalidate(); }
		Color ColorOf(string what)
		{
			uint c; colors.TryGetValue(what, out c);
			return Color.FromArgb((int)(c & 0xFF), (int)((c >> 8) & 0xFF), (int)((c >> 16) & 0xFF));
		}

		public double ZoomFactor
		{
			get { return zoom; }
			set { if (value > 0 && !double.IsInfinity(value)) { zoom = value; UpdateExtent(); Invalidate(); } }
		}

		// x, y: the diagram point to bring to the top left corner
		public new void Scroll(string x, string y, int a, int b)
		{
			int px, py;
			int.TryParse(x, out px); int.TryParse(y, out py);
			AutoScrollPosition = new Point((int)(px * zoom), (int)(py * zoom));
			Invalidate();
		}

		public void GetViewable(ref int x, ref int y, ref int w, ref int h)
		{
			x = (int)(-AutoScrollPosition.X / zoom); y = (int)(-AutoScrollPosition.Y / zoom);
			w = (int)(ClientSize.Width / zoom); h = (int)(ClientSize.Height / zoom);
		}

		// nodes and links
		public DIANode CreateNode(int x, int y)
		{
			DIANode n = new DIANode(this, false, x, y);
			nodes.Add(n); NodeChanged();
			return n;
		}

		public DIANode CreateGroup(int x, int y, bool fromSelection)
		{
			DIANode g = new DIANode(this, true, x, y);
			g.Width = 150; g.Height = 100;
			if (fromSelection && selected.Count > 0)
			{
				Rectangle box = Rectangle.Empty;
				foreach (DIANode n in selected)
				{
					if (n.parent != null && !selected.Contains(n.parent)) g.parent = n.parent;
					box = box.IsEmpty ? Bounds(n) : Rectangle.Union(box, Bounds(n));
				}
				foreach (DIANode n in selected)
					if (n.parent == null || n.parent == g.parent) n.parent = g;
				box.Inflate(10, 10);
				g.X = box.X; g.Y = box.Y - 20; g.Width = box.Width; g.Height = box.Height + 20;
			}
			nodes.Add(g); NodeChanged();
			return g;
		}

		public void CreateLink(DIANode from, DIANode to)
		{
			if (from == null || to == null) return;
			links.Add(new DIALink(from, to)); Invalidate();
		}

		public void DeleteLink(DIALink l) { links.Remove(l); Invalidate(); }

		public void DeleteNode(DIANode n)
		{
			if (n == null || !nodes.Remove(n)) return;
			links.RemoveAll(l => l.tail == n || l.head == n);
			foreach (DIANode c in nodes)
				if (c.parent == n) c.parent = n.parent;
			selected.Remove(n);
			if (tipNode == n) { tipNode = null; tip.Hide(this); }
			if (dragNode == n) dragNode = null;
			n.ctrl = null;
			NodeChanged();
		}

		public void ClearLayout()
		{
			foreach (DIANode n in nodes) n.ctrl = null;
			nodes.Clear(); links.Clear(); selected.Clear();
			dragNode = null; tipNode = null; tip.Hide(this);
			NodeChanged();
		}

		public DIANodes GetAllNodes() { return new DIANodes(new List<DIANode>(nodes)); }
		public DIANodes GetSelectedNodes() { return new DIANodes(new List<DIANode>(selected)); }

		// sel true: the node alone becomes the selection; false: the node joins it (also in single selection mode, which binds the user only)
		public void SelectNode(DIANode n, bool sel)
		{
			if (n == null || !nodes.Contains(n)) return;
			if (sel) selected.Clear();
			if (!selected.Contains(n)) selected.Add(n);
			Invalidate();
		}

		public void UnSelectAllNodes() { selected.Clear(); Invalidate(); }
		public void RefreshOwnerDraw() { Invalidate(); }

		public DIANode GetNodeAtPoint(int x, int y)
		{
			PointF p = ToDiagram(new Point(x, y));
			List<DIANode> order = PaintOrder();
			for (int i = order.Count - 1; i >= 0; i--)
				if (Bounds(order[i]).Contains((int)Math.Floor(p.X), (int)Math.Floor(p.Y))) return order[i];
			return null;
		}

		// geometry
		internal void NodeChanged() { UpdateExtent(); Invalidate(); }

		void UpdateExtent()
		{
			if (updatingExtent) return;
			updatingExtent = true;
			int r = 0, b = 0;
			foreach (DIANode n in nodes) { r = Math.Max(r, n.X + n.Width); b = Math.Max(b, n.Y + n.Height); }
			Size s = new Size((int)((r + 20) * zoom), (int)((b + 20) * zoom));
			if (s != AutoScrollMinSize) AutoScrollMinSize = s;
			updatingExtent = false;
		}

		static Rectangle Bounds(DIANode n) { return new Rectangle(n.X, n.Y, n.Width, n.Height); }
		PointF ToDiagram(Point p) { return new PointF((float)((p.X - AutoScrollPosition.X) / zoom), (float)((p.Y - AutoScrollPosition.Y) / zoom)); }
		Rectangle ToClient(Rectangle r)
		{
			Point o = AutoScrollPosition;
			return new Rectangle((int)Math.Round(r.X * zoom) + o.X, (int)Math.Round(r.Y * zoom) + o.Y, (int)Math.Round(r.Width * zoom), (int)Math.Round(r.Height * zoom));
		}

		int Depth(DIANode n) { int d = 0; for (DIANode p = n.parent; p != null && d < 100; p = p.parent) d++; return d; }
		bool Hidden(DIANode n) { for (DIANode p = n.parent; p != null; p = p.parent) if (p.collapsed) return true; return false; }
		DIANode Shown(DIANode n) { DIANode s = n; for (DIANode p = n.parent; p != null; p = p.parent) if (p.collapsed) s = p; return s; }
		bool Inside(DIANode n, DIANode g) { for (DIANode p = n.parent; p != null; p = p.parent) if (p == g) return true; return false; }

		// groups under the nodes they hold, outer groups first; otherwise in order of creation
		List<DIANode> PaintOrder()
		{
			List<DIANode> list = nodes.FindAll(n => !Hidden(n));
			List<KeyValuePair<int, DIANode>> keyed = new List<KeyValuePair<int, DIANode>>();
			for (int i = 0; i < list.Count; i++) keyed.Add(new KeyValuePair<int, DIANode>(i, list[i]));
			keyed.Sort((a, b) =>
			{
				int c = a.Value.StackingLevel.CompareTo(b.Value.StackingLevel);
				if (c == 0) c = Depth(a.Value).CompareTo(Depth(b.Value));
				if (c == 0) c = (a.Value.isGroup ? 0 : 1).CompareTo(b.Value.isGroup ? 0 : 1);
				return c != 0 ? c : a.Key.CompareTo(b.Key);
			});
			return keyed.ConvertAll(k => k.Value);
		}

		// painting
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			if (GetVisible("Grid")) PaintGrid(g);
			List<DIANode> order = PaintOrder();
			PaintNodes(g, e.ClipRectangle, order.FindAll(n => n.isGroup));
			PaintLinks(g);
			PaintNodes(g, e.ClipRectangle, order.FindAll(n => !n.isGroup));
			using (Pen sel = new Pen(ColorOf("Selection"), 2))
				foreach (DIANode n in selected)
					if (!Hidden(n)) { Rectangle r = ToClient(Bounds(n)); r.Inflate(2, 2); g.DrawRectangle(sel, r); }
		}

		void PaintNodes(Graphics g, Rectangle clip, List<DIANode> list)
		{
			foreach (DIANode n in list)
			{
				Rectangle r = ToClient(Bounds(n));
				if (!r.IntersectsWith(clip)) continue;
				if (n.ownerDraw && OnOwnerDraw != null) PaintOwnerDrawn(g, n, r);
				else PaintPlain(g, n, r);
			}
		}

		// links run from the tail's bottom to the head's top (from right to left when horizontal), to a collapsed group in place of a hidden node
		void PaintLinks(Graphics g)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (Pen pen = new Pen(Color.DimGray, 1))
			{
				pen.CustomEndCap = new AdjustableArrowCap(4, 5);
				foreach (DIALink l in links)
				{
					DIANode t = Shown(l.tail), h = Shown(l.head);
					if (t == h) continue;
					Rectangle a = ToClient(Bounds(t)), b = ToClient(Bounds(h));
					if (Orientation == "HorizontalOrientation")
						g.DrawLine(pen, a.Right, a.Y + a.Height / 2, b.Left, b.Y + b.Height / 2);
					else
						g.DrawLine(pen, a.X + a.Width / 2, a.Bottom, b.X + b.Width / 2, b.Top);
				}
			}
			g.SmoothingMode = SmoothingMode.None;
		}

		void PaintGrid(Graphics g)
		{
			int size = GetValue("GridSize");
			float step = (float)(size * zoom);
			if (size <= 0 || step < 3) return;
			string style = GetStyle("Grid");
			Point o = AutoScrollPosition;
			float x0 = o.X % step, y0 = o.Y % step;
			using (Pen pen = new Pen(Color.LightGray))
			{
				if (style == "DotLine") pen.DashStyle = DashStyle.Dot;
				else if (style == "DashLine") pen.DashStyle = DashStyle.Dash;
				if (style == "SolidLine" || style == "DotLine" || style == "DashLine")
				{
					for (float x = x0; x < ClientSize.Width; x += step) g.DrawLine(pen, x, 0, x, ClientSize.Height);
					for (float y = y0; y < ClientSize.Height; y += step) g.DrawLine(pen, 0, y, ClientSize.Width, y);
				}
				else
					for (float x = x0; x < ClientSize.Width; x += step)
						for (float y = y0; y < ClientSize.Height; y += step)
							if (style == "Cross") { g.DrawLine(pen, x - 2, y, x + 2, y); g.DrawLine(pen, x, y - 2, x, y + 2); }
							else g.FillRectangle(Brushes.Gray, x, y, 1, 1);
			}
		}

		void PaintPlain(Graphics g, DIANode n, Rectangle r)
		{
			using (Brush b = new SolidBrush(n.isGroup ? Color.WhiteSmoke : Color.White))
				g.FillRectangle(b, r);
			g.DrawRectangle(Pens.Black, r);
			using (StringFormat f = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = n.isGroup ? StringAlignment.Near : StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter })
				g.DrawString(n.Text, Font, Brushes.Black, r, f);
		}

		// The handler draws on a bitmap of the node's own size, prefilled with the "OwnerDrawTransparent" colour, which is left out when it is copied.
		void PaintOwnerDrawn(Graphics g, DIANode n, Rectangle r)
		{
			if ((long)n.Width * n.Height > 16000000) { PaintPlain(g, n, r); return; }
			Color key = ColorOf("OwnerDrawTransparent");
			using (Bitmap bmp = new Bitmap(n.Width, n.Height, PixelFormat.Format32bppArgb))
			{
				using (Graphics bg = Graphics.FromImage(bmp))
				{
					bg.Clear(key);
					IntPtr hdc = bg.GetHdc();
					try { OnOwnerDraw(this, new _IDIACtrlEvents_OnOwnerDrawEvent(hdc.ToInt64(), n, 0, 0, n.Width, n.Height)); }
					finally { bg.ReleaseHdc(hdc); }
				}
				using (ImageAttributes ia = new ImageAttributes())
				{
					ia.SetColorKey(key, key);
					g.DrawImage(bmp, r, 0, 0, n.Width, n.Height, GraphicsUnit.Pixel, ia);
				}
			}
		}

		// mouse and keys
		void DoMouseDown(object sender, MouseEventArgs e)
		{
			Focus();
			if (OnMouseDown != null) OnMouseDown(this, new _IDIACtrlEvents_OnMouseDownEvent(e.X, e.Y));
			DIANode n = GetNodeAtPoint(e.X, e.Y);
			if (e.Button == MouseButtons.Right) return;
			if (e.Button != MouseButtons.Left) return;
			bool changed = false;
			if (n == null)
			{
				changed = selected.Count > 0;
				selected.Clear();
			}
			else if (!singleSelection && (ModifierKeys & Keys.Control) != 0)
			{
				if (!selected.Remove(n)) selected.Add(n);
				changed = true;
			}
			else if (!selected.Contains(n) || selected.Count > 1)
			{
				selected.Clear(); selected.Add(n);
				changed = true;
			}
			if (n != null && selected.Contains(n))
			{
				dragNode = n; dragging = false; dragStart = e.Location;
				Rectangle c = ToClient(Bounds(n));
				dragResize = n.resize && e.X >= c.Right - 8 && e.Y >= c.Bottom - 8;
				dragOrigin.Clear();
				foreach (DIANode m in nodes)
					if (m == n || (!dragResize && (selected.Contains(m) || selected.Exists(s => Inside(m, s))))) dragOrigin[m] = Bounds(m);
			}
			Invalidate();
			if (changed && OnSelectionChanged != null) OnSelectionChanged(this, EventArgs.Empty);
		}

		void DoMouseMove(object sender, MouseEventArgs e)
		{
			if (OnMouseMove != null) OnMouseMove(this, new _IDIACtrlEvents_OnMouseMoveEvent(e.X, e.Y));
			if (dragNode != null && (e.Button & MouseButtons.Left) != 0)
			{
				int dx = (int)Math.Round((e.X - dragStart.X) / zoom), dy = (int)Math.Round((e.Y - dragStart.Y) / zoom);
				if (!dragging && Math.Abs(e.X - dragStart.X) < 3 && Math.Abs(e.Y - dragStart.Y) < 3) return;
				dragging = true;
				Rectangle o = dragOrigin[dragNode];
				if (dragResize)
				{
					dragNode.Width = Snap(o.Right + dx) - o.X;
					dragNode.Height = Snap(o.Bottom + dy) - o.Y;
				}
				else
				{
					int sx = Snap(o.X + dx) - o.X, sy = Snap(o.Y + dy) - o.Y;
					foreach (KeyValuePair<DIANode, Rectangle> m in dragOrigin)
					{
						m.Key.X = Math.Max(0, m.Value.X + sx);
						m.Key.Y = Math.Max(0, m.Value.Y + sy);
					}
				}
				return;
			}
			DIANode n = GetNodeAtPoint(e.X, e.Y);
			if (n != tipNode)
			{
				tipNode = n;
				if (n != null && GetEnabled("ToolTips") && !string.IsNullOrEmpty(n.ToolTipText)) tip.Show(n.ToolTipText, this, e.X + 10, e.Y + 16, tip.AutoPopDelay);
				else tip.Hide(this);
			}
			Cursor = n != null && n.resize && n == (selected.Count == 1 ? selected[0] : null) && e.X >= ToClient(Bounds(n)).Right - 8 && e.Y >= ToClient(Bounds(n)).Bottom - 8 ? Cursors.SizeNWSE : Cursors.Default;
		}

		int Snap(int v)
		{
			int size = GetValue("GridSize");
			if (!GetEnabled("Grid") || size <= 0) return v;
			return (int)Math.Round((double)v / size) * size;
		}

		void DoMouseUp(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				if (OnPopupMenuOnNode != null) OnPopupMenuOnNode(this, new _IDIACtrlEvents_OnPopupMenuOnNodeEvent(GetNodeAtPoint(e.X, e.Y), e.X, e.Y));
				return;
			}
			DIANode n = dragNode;
			bool moved = dragging, resized = dragResize;
			dragNode = null; dragging = false; dragOrigin.Clear();
			if (n == null || !moved) return;
			if (resized) { if (OnNodeResized != null) OnNodeResized(this, new _IDIACtrlEvents_OnNodeResizedEvent(n)); }
			else if (OnNodeMoved != null) OnNodeMoved(this, new _IDIACtrlEvents_OnNodeMovedEvent(n));
			Invalidate();
		}

		void DoDoubleClick(object sender, MouseEventArgs e)
		{
			DIANode n = GetNodeAtPoint(e.X, e.Y);
			if (n != null && e.Button == MouseButtons.Left && OnDblClickOnNode != null) OnDblClickOnNode(this, new _IDIACtrlEvents_OnDblClickOnNodeEvent(n));
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys k = keyData & Keys.KeyCode;
			return k == Keys.Delete || k == Keys.Left || k == Keys.Right || k == Keys.Up || k == Keys.Down || base.IsInputKey(keyData);
		}

		// The program invalidates node rectangles in diagram units; repaint the whole view so zoom and scrolling do not matter.
		bool invalidating;
		protected override void OnInvalidated(InvalidateEventArgs e)
		{
			base.OnInvalidated(e);
			if (invalidating || e.InvalidRect.Size == ClientSize) return;
			invalidating = true;
			Invalidate();
			invalidating = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) tip.Dispose();
			base.Dispose(disposing);
		}
	}
}
