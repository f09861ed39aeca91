// Stand-in for the CodeProject TreeListView control (declared in System.Windows.Forms), used by the import and export wizards.
// Written for this program: a details-view ListView whose rows hold child rows, shown indented below an expanded row.
using System.Collections;
using System.Collections.Generic;

namespace System.Windows.Forms
{
	// The rows shown are the top-level items and, below each expanded item, its children indented one step deeper.
	// Double-click, Enter or +/- and Right/Left expand and collapse the focused row.
	public class TreeListView : ListView
	{
		TreeListViewItemCollection items;

		public TreeListView()
		{
			items = new TreeListViewItemCollection(this, null);
			View = View.Details;
			FullRowSelect = true;
		}

		public new TreeListViewItemCollection Items { get { return items; } }
		public TreeListViewItemCollection.TreeListViewItemCollectionComparer Comparer { get; set; } = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();

		public void ExpandAll() { SetExpanded(items, true); Rebuild(); }
		public void CollapseAll() { SetExpanded(items, false); Rebuild(); }

		static void SetExpanded(TreeListViewItemCollection list, bool on)
		{
			foreach (TreeListViewItem i in list) { i.expanded = on && i.Items.Count > 0; SetExpanded(i.Items, on); }
		}

		// shows the rows again from the tree, in the comparer's order
		internal void Rebuild()
		{
			BeginUpdate();
			base.Items.Clear();
			AddRows(items, 0);
			EndUpdate();
		}

		void AddRows(TreeListViewItemCollection list, int level)
		{
			List<TreeListViewItem> rows = new List<TreeListViewItem>();
			foreach (TreeListViewItem i in list) rows.Add(i);
			if (Comparer != null && Comparer.SortOrder != SortOrder.None)
			{
				List<TreeListViewItem> sorted = new List<TreeListViewItem>(rows);
				sorted.Sort((a, b) => { int c = Comparer.Compare(a, b); return c != 0 ? c : rows.IndexOf(a).CompareTo(rows.IndexOf(b)); });
				rows = sorted;
			}
			foreach (TreeListViewItem i in rows)
			{
				i.IndentCount = level;
				base.Items.Add(i);
				if (i.expanded) AddRows(i.Items, level + 1);
			}
		}

		// an item added at the top goes last, below everything shown; a child shows only under an expanded, shown parent
		internal void Added(TreeListViewItem item)
		{
			if (item.Parent == null && (Comparer == null || Comparer.SortOrder == SortOrder.None)) { item.IndentCount = 0; base.Items.Add(item); }
			else if (item.Parent == null || item.Parent.IsShown) Rebuild();
		}

		void Toggle(TreeListViewItem i)
		{
			if (i == null || i.Items.Count == 0) return;
			i.expanded = !i.expanded;
			Rebuild();
			i.Focused = true; i.Selected = true;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			Toggle(FocusedItem as TreeListViewItem);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			TreeListViewItem i = FocusedItem as TreeListViewItem;
			if (i != null && i.Items.Count > 0 && ((e.KeyCode == Keys.Right || e.KeyCode == Keys.Add) && !i.expanded || (e.KeyCode == Keys.Left || e.KeyCode == Keys.Subtract) && i.expanded || e.KeyCode == Keys.Enter))
			{
				Toggle(i); e.Handled = true; return;
			}
			base.OnKeyDown(e);
		}
	}

	public class TreeListViewItem : ListViewItem
	{
		TreeListViewItemCollection items;
		internal TreeListView owner;
		internal bool expanded;

		public TreeListViewItem() : this("") { }
		public TreeListViewItem(string text) : base(text) { items = new TreeListViewItemCollection(null, this); }

		public TreeListViewItemCollection Items { get { return items; } }
		public TreeListViewItem Parent { get; internal set; }
		public bool IsExpanded { get { return expanded; } }
		public void Expand() { if (!expanded) { expanded = true; if (IsShown && owner != null) owner.Rebuild(); } }
		public void Collapse() { if (expanded) { expanded = false; if (IsShown && owner != null) owner.Rebuild(); } }

		internal bool IsShown
		{
			get
			{
				for (TreeListViewItem p = Parent; p != null; p = p.Parent) if (!p.expanded) return false;
				return owner != null;
			}
		}
	}

	public class TreeListViewItemCollection : CollectionBase
	{
		TreeListView view;
		TreeListViewItem parent;

		internal TreeListViewItemCollection(TreeListView view, TreeListViewItem parent) { this.view = view; this.parent = parent; }

		TreeListView View { get { return view ?? (parent == null ? null : parent.owner); } }
		public TreeListViewItem this[int index] { get { return (TreeListViewItem)List[index]; } }

		public TreeListViewItem Add(string text)
		{
			TreeListViewItem item = new TreeListViewItem(text);
			Add(item);
			return item;
		}

		public int Add(TreeListViewItem item)
		{
			item.Parent = parent;
			int index = List.Add(item);
			SetOwner(item, View);
			if (View != null) View.Added(item);
			return index;
		}

		public void Remove(TreeListViewItem item) { List.Remove(item); }

		static void SetOwner(TreeListViewItem item, TreeListView owner)
		{
			item.owner = owner;
			foreach (TreeListViewItem c in item.Items) SetOwner(c, owner);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			TreeListViewItem item = (TreeListViewItem)value;
			TreeListView v = View;
			SetOwner(item, null);
			item.Parent = null;
			if (v != null) v.Rebuild();
		}

		protected override void OnClearComplete()
		{
			if (View != null) View.Rebuild();
		}

		protected override void OnClear()
		{
			foreach (TreeListViewItem i in InnerList) { SetOwner(i, null); i.Parent = null; }
		}

		// orders rows by the text of one column
		public class TreeListViewItemCollectionComparer : IComparer
		{
			public SortOrder SortOrder { get; set; } = SortOrder.Ascending;
			public int Column { get; set; }

			public int Compare(object x, object y)
			{
				ListViewItem a = x as ListViewItem, b = y as ListViewItem;
				if (a == null || b == null || SortOrder == SortOrder.None) return 0;
				string sa = Column < a.SubItems.Count ? a.SubItems[Column].Text : "", sb = Column < b.SubItems.Count ? b.SubItems[Column].Text : "";
				int c = string.Compare(sa, sb, StringComparison.CurrentCultureIgnoreCase);
				return SortOrder == SortOrder.Descending ? -c : c;
			}
		}
	}
}
