// Stand-in for Crownwood DotNetMagic (TreeControl, TreeControlEx, Node), written for this program.
// A TreeView with DotNetMagic's names: Node is a TreeNode, events carry Node objects, BeforeSelect can veto.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Crownwood.DotNetMagic.Controls
{
	public delegate void NodeEventHandler(TreeControl tc, NodeEventArgs e);
	public delegate void CancelNodeEventHandler(TreeControl tc, CancelNodeEventArgs e);

	public enum CheckStates { None, TwoStateCheck }
	public enum NodeCheckStates { Unchecked }
	public enum SelectMode { Single, MultiSameParent }
	[Flags] public enum TreeControlStyles { None = 0, RootLines = 1, LinesAtRoot = 2 }

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(Node node) { Node = node; }
		public Node Node { get; private set; }
	}

	public class CancelNodeEventArgs : CancelEventArgs
	{
		public CancelNodeEventArgs(Node node) { Node = node; }
		public Node Node { get; private set; }
	}

	public class Node : TreeNode
	{
		bool expandWanted;

		public Node(string text) : base(text) { }

		public new NodeCollection Nodes { get { return new NodeCollection(base.Nodes, this); } }
		public new Node Parent { get { return base.Parent as Node; } }
		public NodeCheckStates CheckStates { get; set; }
		public string Tooltip { get { return ToolTipText; } set { ToolTipText = value; } }

		public new int ImageIndex
		{
			get { return base.ImageIndex; }
			set { base.ImageIndex = value; SelectedImageIndex = value; }
		}

		public new Font NodeFont
		{
			get { return base.NodeFont ?? (TreeView != null ? TreeView.Font : Control.DefaultFont); }
			set { base.NodeFont = value; }
		}

		public void Select()
		{
			if (TreeView != null) TreeView.SelectedNode = this;
		}

		public void Deselect()
		{
			if (TreeView != null && TreeView.SelectedNode == this) TreeView.SelectedNode = null;
		}

		public new void Expand() { expandWanted = true; base.Expand(); }
		public new void Collapse() { expandWanted = false; base.Collapse(); }

		internal void ChildAdded()
		{
			if (expandWanted && !IsExpanded) base.Expand();
		}
	}

	public class NodeCollection : IEnumerable
	{
		readonly TreeNodeCollection list;
		readonly Node owner;

		internal NodeCollection(TreeNodeCollection list, Node owner) { this.list = list; this.owner = owner; }

		public int Count { get { return list.Count; } }
		public Node this[int index] { get { return (Node)list[index]; } }

		public void Add(Node node)
		{
			list.Add(node);
			if (owner != null) owner.ChildAdded();
		}

		internal void Insert(int index, Node node)
		{
			list.Insert(index, node);
			if (owner != null) owner.ChildAdded();
		}

		public void Clear() { list.Clear(); }

		public IEnumerator GetEnumerator()
		{
			TreeNode[] copy = new TreeNode[list.Count];
			list.CopyTo(copy, 0);
			return copy.GetEnumerator();
		}
	}

	public class TreeControl : TreeView
	{
		public TreeControl()
		{
			HideSelection = false;
			ShowNodeToolTips = true;
		}

		public new NodeCollection Nodes { get { return new NodeCollection(base.Nodes, null); } }
		public new Node SelectedNode { get { return base.SelectedNode as Node; } set { base.SelectedNode = value; } }
		/// <summary>
		/// In this stub at most one node is ever selected, so this is 0 or 1. SelectMode below is
		/// stored but ignored, so MultiSameParent still gives single selection here. The library
		/// lets several nodes with the same parent be selected in that mode.
		/// </summary>
		public int SelectedCount { get { return base.SelectedNode == null ? 0 : 1; } }
		public CheckStates CheckStates { get { return CheckBoxes ? CheckStates.TwoStateCheck : CheckStates.None; } set { CheckBoxes = value != CheckStates.None; } }
		public SelectMode SelectMode { get; set; }
		public bool AutoEdit { get; set; }
		public ContextMenuStrip ContextMenuNode { get; set; }
		public Node FocusNode { get; set; }
		/// <summary>
		/// HotBackColor, HotForeColor and SelectedNoFocusBackColor are only stored, and AutoEdit
		/// above is too. Nodes keep the standard TreeView colours and editing behaviour, and
		/// hot-tracking colours have no effect in this stub.
		/// </summary>
		public Color HotBackColor { get; set; }
		public Color HotForeColor { get; set; }
		public Color SelectedNoFocusBackColor { get; set; }

		public new event NodeEventHandler AfterSelect;
		public new event NodeEventHandler AfterExpand;
		public new event NodeEventHandler AfterCollapse;
		public new event NodeEventHandler AfterCheck;
		public new event CancelNodeEventHandler BeforeSelect;

		public void SetTreeControlStyle(TreeControlStyles styles)
		{
			ShowLines = styles != TreeControlStyles.None;
			ShowRootLines = (styles & TreeControlStyles.LinesAtRoot) != 0;
		}

		public void SelectNode(Node node) { base.SelectedNode = node; }

		public void EnsureDisplayed(Node node, bool expandParents, bool scroll)
		{
			if (node == null) return;
			if (expandParents)
				for (Node p = node.Parent; p != null; p = p.Parent) p.Expand();
			if (scroll) node.EnsureVisible();
		}

		protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
		{
			CancelNodeEventArgs a = new CancelNodeEventArgs(e.Node as Node);
			a.Cancel = e.Cancel;
			if (BeforeSelect != null) BeforeSelect(this, a);
			e.Cancel = a.Cancel;
			base.OnBeforeSelect(e);
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (AfterSelect != null) AfterSelect(this, new NodeEventArgs(e.Node as Node));
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand(e);
			if (AfterExpand != null) AfterExpand(this, new NodeEventArgs(e.Node as Node));
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			base.OnAfterCollapse(e);
			if (AfterCollapse != null) AfterCollapse(this, new NodeEventArgs(e.Node as Node));
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			if (AfterCheck != null) AfterCheck(this, new NodeEventArgs(e.Node as Node));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button != MouseButtons.Right || ContextMenuNode == null) return;
			Node node = GetNodeAt(e.Location) as Node;
			if (node == null) return;
			base.SelectedNode = node;
			if (base.SelectedNode == node) ContextMenuNode.Show(this, e.Location);
		}
	}

	public class TreeControlEx : TreeControl
	{
		public void InsertSorted(Node parent, Node child)
		{
			NodeCollection nodes = parent != null ? parent.Nodes : Nodes;
			int i = 0;
			while (i < nodes.Count && string.Compare(nodes[i].Text, child.Text, StringComparison.CurrentCultureIgnoreCase) <= 0) i++;
			nodes.Insert(i, child);
		}

		public object GetSelected(Type type)
		{
			for (Node n = SelectedNode; n != null; n = n.Parent)
				if (n.Tag != null && type.IsInstanceOfType(n.Tag)) return n.Tag;
			return null;
		}
	}
}
