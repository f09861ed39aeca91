// Stand-in for Crownwood DotNetMagic (Docking), written for this program.
// One panel per dock side (a caption, tabs for its contents, a splitter) around the inner control; contents can float in a FloatingForm; the layout is kept in a small XML file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Docking
{
	public enum State { Floating, DockLeft, DockRight, DockTop, DockBottom }

	public class Content
	{
		internal readonly DockingManager manager;
		internal readonly System.Windows.Forms.TabPage page;
		// The one host of the control, kept by the contents that a later manager makes for it: the stand-in moves the host, so a Form's Load fires once.
		internal readonly Panel host;
		internal WindowContent window;
		internal FloatingForm floating;
		internal bool visible, isFloating;
		internal Rectangle floatBounds;
		string fullTitle;

		internal Content(DockingManager manager, Control control, string title)
		{
			this.manager = manager;
			Control = control;
			Title = title ?? "";
			fullTitle = Title;
			FloatingSize = new Size(250, 300);
			page = new System.Windows.Forms.TabPage(Title);
			page.UseVisualStyleBackColor = true;
			Form form = control as Form;
			if (form != null)
			{
				form.TopLevel = false;
				form.FormBorderStyle = FormBorderStyle.None;
			}
			control.Dock = DockStyle.Fill;
			host = control.Parent as ContentHost ?? new ContentHost();
			host.Dock = DockStyle.Fill;
			if (control.Parent != host && control.Parent != null) control.Parent.Controls.Remove(control);
			host.Controls.Add(control);
			page.Controls.Add(host);
			control.Visible = true;
		}

		internal Control Control { get; private set; }
		internal string Title { get; private set; }
		public Size FloatingSize { get; set; }
		public bool Visible { get { return visible; } }

		public string FullTitle
		{
			get { return fullTitle; }
			set
			{
				fullTitle = value ?? "";
				if (floating != null) floating.Text = fullTitle;
				if (window != null) window.UpdateCaption();
			}
		}

		public void BringToFront()
		{
			if (!visible) return;
			if (isFloating && floating != null) floating.Activate();
			else if (window != null) window.SelectContent(this);
		}
	}

	internal class ContentHost : Panel { }

	public class ContentCollection : IEnumerable
	{
		readonly List<Content> list = new List<Content>();
		readonly DockingManager manager;

		internal ContentCollection(DockingManager manager) { this.manager = manager; }

		public Content Add(Control control, string title)
		{
			Content c = new Content(manager, control, title);
			list.Add(c);
			return c;
		}

		internal Content Find(string title)
		{
			foreach (Content c in list) if (c.Title == title) return c;
			return null;
		}

		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class WindowContent : Panel
	{
		internal readonly State state;
		internal readonly Splitter splitter = new Splitter();
		internal readonly List<Content> contents = new List<Content>();
		readonly DockingManager manager;
		readonly Panel caption = new Panel();
		readonly Label captionLabel = new Label();
		readonly System.Windows.Forms.TabControl tabs = new System.Windows.Forms.TabControl();
		readonly Panel single = new Panel();
		Content shownAlone;

		internal WindowContent(DockingManager manager, State state)
		{
			this.manager = manager;
			this.state = state;
			DockStyle side = state == State.DockLeft ? DockStyle.Left : state == State.DockRight ? DockStyle.Right : state == State.DockTop ? DockStyle.Top : DockStyle.Bottom;
			Dock = side;
			splitter.Dock = side;
			splitter.MinSize = 40;
			splitter.MinExtra = 60;
			if (side == DockStyle.Left || side == DockStyle.Right) Width = 230; else Height = 180;

			caption.Dock = DockStyle.Top;
			caption.Height = 20;
			caption.BackColor = SystemColors.InactiveCaption;
			captionLabel.Dock = DockStyle.Fill;
			captionLabel.TextAlign = ContentAlignment.MiddleLeft;
			captionLabel.ForeColor = SystemColors.InactiveCaptionText;
			captionLabel.DoubleClick += delegate { Content c = Selected; if (c != null) manager.FloatContent(c); };
			caption.Controls.Add(captionLabel);
			caption.Controls.Add(CaptionButton("x", "Hide", delegate { Content c = Selected; if (c != null) manager.HideContent(c); }));
			caption.Controls.Add(CaptionButton("^", "Float", delegate { Content c = Selected; if (c != null) manager.FloatContent(c); }));

			tabs.Dock = DockStyle.Fill;
			tabs.Alignment = TabAlignment.Bottom;
			tabs.SelectedIndexChanged += delegate { UpdateCaption(); };
			single.Dock = DockStyle.Fill;
			single.Visible = false;
			Controls.Add(single);
			Controls.Add(tabs);
			Controls.Add(caption);
			Visible = false;
			splitter.Visible = false;
		}

		static Label CaptionButton(string text, string tip, EventHandler click)
		{
			Label b = new Label();
			b.Text = text;
			b.Dock = DockStyle.Right;
			b.Width = 20;
			b.TextAlign = ContentAlignment.MiddleCenter;
			b.ForeColor = SystemColors.InactiveCaptionText;
			b.Cursor = Cursors.Hand;
			b.AccessibleName = tip;
			b.Click += click;
			return b;
		}

		internal Content Selected
		{
			get
			{
				if (shownAlone != null) return shownAlone;
				foreach (Content c in contents) if (c.page == tabs.SelectedTab) return c;
				return null;
			}
		}

		internal int Extent
		{
			get { return Dock == DockStyle.Left || Dock == DockStyle.Right ? Width : Height; }
			set { if (value <= 10) return; if (Dock == DockStyle.Left || Dock == DockStyle.Right) Width = value; else Height = value; }
		}

		internal void Rebuild()
		{
			List<Content> shown = new List<Content>();
			foreach (Content c in contents) if (c.visible && !c.isFloating) shown.Add(c);
			shownAlone = shown.Count == 1 ? shown[0] : null;
			foreach (Content c in contents)
			{
				if (c.isFloating) continue;
				Control home = c == shownAlone ? (Control)single : c.page;
				if (c.host.Parent != home) home.Controls.Add(c.host);
			}
			List<System.Windows.Forms.TabPage> want = new List<System.Windows.Forms.TabPage>();
			if (shownAlone == null) foreach (Content c in shown) want.Add(c.page);
			bool same = want.Count == tabs.TabPages.Count;
			for (int i = 0; same && i < want.Count; i++) same = tabs.TabPages[i] == want[i];
			if (!same)
			{
				System.Windows.Forms.TabPage selected = tabs.SelectedTab;
				tabs.TabPages.Clear();
				foreach (System.Windows.Forms.TabPage p in want) tabs.TabPages.Add(p);
				if (selected != null && want.Contains(selected)) tabs.SelectedTab = selected;
			}
			single.Visible = shownAlone != null;
			tabs.Visible = shownAlone == null;
			Visible = shown.Count > 0;
			splitter.Visible = shown.Count > 0;
			UpdateCaption();
		}

		internal void SelectContent(Content c)
		{
			if (tabs.TabPages.Contains(c.page)) tabs.SelectedTab = c.page;
			UpdateCaption();
		}

		internal void UpdateCaption()
		{
			Content c = Selected;
			captionLabel.Text = c != null ? c.FullTitle : "";
		}
	}

	public class FloatingForm : Form
	{
		readonly DockingManager manager;
		readonly Content content;

		internal FloatingForm(DockingManager manager, Content content)
		{
			this.manager = manager;
			this.content = content;
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			Text = content.FullTitle;
			Panel bar = new Panel();
			bar.Dock = DockStyle.Top;
			bar.Height = 22;
			Button dock = new Button();
			dock.Text = "Dock";
			dock.Dock = DockStyle.Right;
			dock.Width = 50;
			dock.TabStop = false;
			dock.Click += delegate { manager.DockContent(content); };
			bar.Controls.Add(dock);
			Controls.Add(bar);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			base.OnFormClosing(e);
			if (e.CloseReason == CloseReason.UserClosing && !manager.disposing)
			{
				e.Cancel = true;
				manager.HideContent(content);
			}
		}
	}

	public class DockingManager : IDisposable
	{
		public delegate void ContentHandler(Content c, EventArgs cea);

		readonly ScrollableControl container;
		readonly List<WindowContent> windows = new List<WindowContent>();
		Control inner;
		Color resizeBarColor = SystemColors.Control;
		internal bool disposing;

		/// <summary>
		/// The visual style argument is ignored in this stub, unlike DotNetMagic, which draws its
		/// docking windows in the chosen style.
		/// </summary>
		public DockingManager(ScrollableControl container, VisualStyle vs)
		{
			this.container = container;
			Contents = new ContentCollection(this);
		}

		public ContentCollection Contents { get; private set; }
		public event ContentHandler ContentShown;
		public event ContentHandler ContentHidden;

		public Color ResizeBarColor
		{
			get { return resizeBarColor; }
			set { resizeBarColor = value; foreach (WindowContent w in windows) w.splitter.BackColor = value; }
		}

		public Control InnerControl
		{
			get { return inner; }
			set
			{
				inner = value;
				if (inner == null) return;
				if (inner.Parent != container) container.Controls.Add(inner);
				inner.Dock = DockStyle.Fill;
				inner.BringToFront();
			}
		}

		WindowContent Window(State state)
		{
			foreach (WindowContent w in windows) if (w.state == state) return w;
			WindowContent nw = new WindowContent(this, state);
			nw.splitter.BackColor = resizeBarColor;
			windows.Add(nw);
			container.SuspendLayout();
			container.Controls.Add(nw.splitter);
			container.Controls.Add(nw);
			if (inner != null && inner.Parent == container) inner.BringToFront();
			container.ResumeLayout(true);
			return nw;
		}

		void Attach(Content c, WindowContent w)
		{
			if (c.window == w) return;
			if (c.window != null) { c.window.contents.Remove(c); c.window.Rebuild(); }
			w.contents.Add(c);
			c.window = w;
		}

		public WindowContent AddContentWithState(Content c, State state)
		{
			if (state == State.Floating)
			{
				FloatContent(c);
				ShowContent(c);
				return c.window;
			}
			WindowContent w = Window(state);
			Attach(c, w);
			if (c.isFloating) DockContent(c);
			ShowContent(c);
			return w;
		}

		public WindowContent AddContentToWindowContent(Content c, WindowContent wc)
		{
			if (wc == null) return AddContentWithState(c, State.DockLeft);
			Attach(c, wc);
			if (c.isFloating) DockContent(c);
			ShowContent(c);
			return wc;
		}

		public void ShowContent(Content c)
		{
			if (c == null) return;
			if (c.window == null && !c.isFloating) Attach(c, Window(State.DockLeft));
			bool was = c.visible;
			c.visible = true;
			if (c.isFloating)
			{
				if (!c.floating.Visible) c.floating.Show();
			}
			else
			{
				c.window.Rebuild();
				c.window.SelectContent(c);
			}
			if (!was && ContentShown != null) ContentShown(c, EventArgs.Empty);
		}

		public void HideContent(Content c)
		{
			if (c == null || !c.visible) return;
			c.visible = false;
			if (c.isFloating) { if (c.floating != null) c.floating.Hide(); }
			else if (c.window != null) c.window.Rebuild();
			if (ContentHidden != null) ContentHidden(c, EventArgs.Empty);
		}

		public void ShowAllContents() { foreach (Content c in Contents) ShowContent(c); }
		public void HideAllContents() { foreach (Content c in Contents) HideContent(c); }

		public void FloatContent(Content c)
		{
			if (c == null || c.isFloating) return;
			c.isFloating = true;
			if (c.window != null) c.window.Rebuild();
			if (c.floating == null)
			{
				c.floating = new FloatingForm(this, c);
				Rectangle b = c.floatBounds;
				if (b.Width <= 0 || b.Height <= 0)
				{
					Point p = container.PointToScreen(new Point(40, 40));
					b = new Rectangle(p, c.FloatingSize);
				}
				c.floating.Bounds = b;
			}
			c.floating.Owner = container.FindForm();
			if (c.host.Parent != null) c.host.Parent.Controls.Remove(c.host);
			c.floating.Controls.Add(c.host);
			c.host.BringToFront();
			if (c.visible) c.floating.Show();
		}

		public void DockContent(Content c)
		{
			if (c == null || !c.isFloating) return;
			c.isFloating = false;
			if (c.floating != null)
			{
				c.floatBounds = c.floating.Bounds;
				c.floating.Controls.Remove(c.host);
				c.floating.Hide();
			}
			c.page.Controls.Add(c.host);
			if (c.window == null) Attach(c, Window(State.DockLeft));
			c.window.Rebuild();
			if (c.visible) c.window.SelectContent(c);
		}

		public void SaveConfigToFile(string filename)
		{
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			using (XmlWriter x = XmlWriter.Create(filename, settings))
			{
				x.WriteStartElement("DockingConfig");
				foreach (WindowContent w in windows)
				{
					x.WriteStartElement("Window");
					x.WriteAttributeString("state", w.state.ToString());
					x.WriteAttributeString("size", w.Extent.ToString(CultureInfo.InvariantCulture));
					x.WriteEndElement();
				}
				foreach (Content c in Contents)
				{
					Rectangle b = c.floating != null && c.isFloating ? c.floating.Bounds : c.floatBounds;
					x.WriteStartElement("Content");
					x.WriteAttributeString("title", c.Title);
					x.WriteAttributeString("visible", c.visible ? "true" : "false");
					x.WriteAttributeString("state", c.window != null ? c.window.state.ToString() : State.DockLeft.ToString());
					x.WriteAttributeString("floating", c.isFloating ? "true" : "false");
					x.WriteAttributeString("bounds", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", b.X, b.Y, b.Width, b.Height));
					x.WriteEndElement();
				}
				x.WriteEndElement();
			}
		}

		public void LoadConfigFromFile(string filename)
		{
			XmlDocument doc = new XmlDocument();
			doc.Load(filename);
			if (doc.DocumentElement == null || doc.DocumentElement.Name != "DockingConfig") throw new XmlException("Not a docking configuration: " + filename);
			foreach (XmlElement e in doc.DocumentElement.SelectNodes("Window"))
				Window(ParseState(e.GetAttribute("state"))).Extent = int.Parse(e.GetAttribute("size"), CultureInfo.InvariantCulture);
			foreach (XmlElement e in doc.DocumentElement.SelectNodes("Content"))
			{
				Content c = Contents.Find(e.GetAttribute("title"));
				if (c == null) continue;
				State state = ParseState(e.GetAttribute("state"));
				string[] b = e.GetAttribute("bounds").Split(',');
				if (b.Length == 4)
					c.floatBounds = new Rectangle(int.Parse(b[0], CultureInfo.InvariantCulture), int.Parse(b[1], CultureInfo.InvariantCulture), int.Parse(b[2], CultureInfo.InvariantCulture), int.Parse(b[3], CultureInfo.InvariantCulture));
				WindowContent w = Window(state == State.Floating ? State.DockLeft : state);
				if (c.window != w)
				{
					Attach(c, w);
					w.Rebuild();
				}
				else
				{
					w.contents.Remove(c);
					w.contents.Add(c);
				}
				if (e.GetAttribute("floating") == "true")
				{
					if (c.floating != null && !c.floatBounds.IsEmpty) c.floating.Bounds = c.floatBounds;
					FloatContent(c);
				}
				else DockContent(c);
				if (e.GetAttribute("visible") == "true") ShowContent(c); else HideContent(c);
			}
			foreach (WindowContent w in windows) w.Rebuild();
		}

		static State ParseState(string s)
		{
			return (State)Enum.Parse(typeof(State), s);
		}

		public void Dispose()
		{
			if (disposing) return;
			disposing = true;
			foreach (Content c in Contents)
			{
				if (c.host.Parent != null) c.host.Parent.Controls.Remove(c.host);
				if (c.floating != null) { c.floating.Dispose(); c.floating = null; }
				c.page.Dispose();
			}
			foreach (WindowContent w in windows)
			{
				container.Controls.Remove(w.splitter);
				container.Controls.Remove(w);
				w.splitter.Dispose();
				w.Dispose();
			}
			windows.Clear();
		}
	}
}
