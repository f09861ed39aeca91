// Stand-in for Crownwood DotNetMagic (TabControl, TabPage), written for this program.
// TabPage is a Panel (so a WizardPage can live outside tabs); TabControl shows the pages in a WinForms TabControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;

namespace Crownwood.DotNetMagic.Controls
{
	public delegate void SelectTabHandler(TabControl sender, TabPage oldPage, TabPage newPage);

	public enum HideTabsModes { ShowAlways, HideUsingLogic }
	public enum IDE2005Style { StandardDark, OfficeSystem_Colors }

	public class TabPage : Panel
	{
		System.Windows.Forms.TabPage host;
		string title = "", toolTip = "";
		internal TabControl owner;
		internal bool selectWanted;

		public string Title
		{
			get { return title; }
			set { title = value ?? ""; if (host != null) host.Text = title; }
		}

		public string ToolTip
		{
			get { return toolTip; }
			set { toolTip = value ?? ""; if (host != null) host.ToolTipText = toolTip; }
		}

		public bool Selected
		{
			get { return owner != null ? owner.SelectedTab == this : selectWanted; }
			set { selectWanted = value; if (value && owner != null) owner.SelectedTab = this; }
		}

		/// <summary>
		/// None of these six colours is read anywhere in this stub, so every tab keeps the system
		/// colours of the WinForms TabPage that hosts it. The library's tab pages use such colours
		/// when drawing their tabs.
		/// </summary>
		public Color InactiveBackColor { get; set; }
		public Color InactiveTextBackColor { get; set; }
		public Color InactiveTextColor { get; set; }
		public Color SelectBackColor { get; set; }
		public Color SelectTextBackColor { get; set; }
		public Color SelectTextColor { get; set; }

		internal System.Windows.Forms.TabPage Host
		{
			get
			{
				if (host == null)
				{
					host = new System.Windows.Forms.TabPage(title);
					host.ToolTipText = toolTip;
					host.UseVisualStyleBackColor = true;
				}
				return host;
			}
		}
	}

	public class TabPageCollection : IEnumerable
	{
		readonly List<TabPage> list = new List<TabPage>();
		readonly TabControl owner;

		internal TabPageCollection(TabControl owner) { this.owner = owner; }

		internal int Count { get { return list.Count; } }
		internal TabPage this[int index] { get { return list[index]; } }

		public void Add(TabPage page)
		{
			if (page == null || list.Contains(page)) return;
			list.Add(page);
			page.owner = owner;
			owner.Sync();
		}

		public void AddRange(TabPage[] pages)
		{
			foreach (TabPage p in pages)
				if (p != null && !list.Contains(p)) { list.Add(p); p.owner = owner; }
			owner.Sync();
		}

		public void Remove(TabPage page)
		{
			if (!list.Remove(page)) return;
			page.owner = null;
			if (page.Parent != null) page.Parent.Controls.Remove(page);
			owner.Sync();
		}

		public bool Contains(TabPage page) { return list.Contains(page); }
		internal int IndexOf(TabPage page) { return list.IndexOf(page); }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class TabControl : Panel
	{
		readonly System.Windows.Forms.TabControl inner = new System.Windows.Forms.TabControl();
		HideTabsModes hideTabsMode = HideTabsModes.ShowAlways;
		int pendingIndex = -1;
		bool syncing;
		TabPage last;

		public TabControl()
		{
			TabPages = new TabPageCollection(this);
			inner.Dock = DockStyle.Fill;
			inner.ShowToolTips = true;
			inner.SelectedIndexChanged += delegate { if (!syncing) RaiseIfChanged(); };
			Controls.Add(inner);
		}

		public TabPageCollection TabPages { get; private set; }
		public event SelectTabHandler SelectionChanged;
		/// <summary>
		/// Style, IDE2005Style, OfficeDockSides, ShowDropSelect and AllowDragReorder are only
		/// stored. Tabs keep the plain WinForms look and cannot be dragged to reorder. The library
		/// draws its tabs according to the chosen visual style.
		/// </summary>
		public VisualStyle Style { get; set; }
		public IDE2005Style IDE2005Style { get; set; }
		public bool OfficeDockSides { get; set; }
		public bool ShowDropSelect { get; set; }
		public bool AllowDragReorder { get; set; }
		public bool TextTips { get { return inner.ShowToolTips; } set { inner.ShowToolTips = value; } }

		public bool PositionTop
		{
			get { return inner.Alignment == TabAlignment.Top; }
			set { inner.Alignment = value ? TabAlignment.Top : TabAlignment.Bottom; }
		}

		public HideTabsModes HideTabsMode
		{
			get { return hideTabsMode; }
			set { hideTabsMode = value; Sync(); }
		}

		bool Flat { get { return hideTabsMode == HideTabsModes.HideUsingLogic && TabPages.Count == 1; } }

		public int SelectedIndex
		{
			get { return Flat ? 0 : TabPages.IndexOf(SelectedTab); }
			set
			{
				if (value >= 0 && value < TabPages.Count) { pendingIndex = -1; if (!Flat) inner.SelectedIndex = value; }
				else pendingIndex = value;
			}
		}

		public TabPage SelectedTab
		{
			get
			{
				if (Flat) return TabPages[0];
				System.Windows.Forms.TabPage h = inner.SelectedTab;
				foreach (TabPage p in TabPages) if (h != null && p.Host == h) return p;
				return null;
			}
			set
			{
				if (value == null || !TabPages.Contains(value)) return;
				if (!Flat) inner.SelectedTab = value.Host;
			}
		}

		internal void Sync()
		{
			TabPage selected = SelectedTab ?? last;
			syncing = true;
			try
			{
				bool flat = Flat;
				List<System.Windows.Forms.TabPage> want = new List<System.Windows.Forms.TabPage>();
				foreach (TabPage p in TabPages)
				{
					p.Dock = DockStyle.Fill;
					Control parent = flat ? (Control)this : p.Host;
					if (p.Parent != parent) parent.Controls.Add(p);
					if (!flat) want.Add(p.Host);
				}
				bool same = want.Count == inner.TabPages.Count;
				for (int i = 0; same && i < want.Count; i++) same = inner.TabPages[i] == want[i];
				if (!same)
				{
					inner.TabPages.Clear();
					foreach (System.Windows.Forms.TabPage h in want) inner.TabPages.Add(h);
				}
				inner.Visible = !flat;
				if (flat) TabPages[0].BringToFront();
				if (!flat && want.Count > 0)
				{
					int index = -1;
					if (pendingIndex >= 0 && pendingIndex < want.Count) { index = pendingIndex; pendingIndex = -1; }
					else
					{
						foreach (TabPage p in TabPages) if (p.selectWanted) { index = TabPages.IndexOf(p); p.selectWanted = false; }
						if (index < 0 && selected != null && TabPages.Contains(selected)) index = TabPages.IndexOf(selected);
					}
					if (index >= 0) inner.SelectedIndex = index;
				}
			}
			finally { syncing = false; }
			RaiseIfChanged();
		}

		void RaiseIfChanged()
		{
			TabPage now = SelectedTab;
			if (now == last) return;
			TabPage old = last;
			last = now;
			if (SelectionChanged != null) SelectionChanged(this, old, now);
		}
	}
}
