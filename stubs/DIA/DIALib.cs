// Stand-in for the DIA diagram ActiveX control's type library (DIALib): nodes, groups, links and their collections.
// Written for this program: a node is a plain object kept by AxDIACtrl, handed back as the same object everywhere.
using System.Collections;
using System.Collections.Generic;
using AxDIALib;

namespace DIALib
{
	public class DIANode
	{
		internal AxDIACtrl ctrl;
		internal DIANode parent;
		internal bool isGroup, collapsed, ownerDraw, resize;
		internal int hotSpots = 1;
		int x, y, width = 100, height = 50;
		string text = "";

		internal DIANode(AxDIACtrl ctrl, bool group, int x, int y) { this.ctrl = ctrl; isGroup = group; resize = group; this.x = x; this.y = y; }

		public int X { get { return x; } set { x = value; Changed(); } }
		public int Y { get { return y; } set { y = value; Changed(); } }
		public int Width { get { return width; } set { width = value < 1 ? 1 : value; Changed(); } }
		public int Height { get { return height; } set { height = value < 1 ? 1 : value; Changed(); } }
		public int ShadowWidth { get { return 0; } }
		public string Shape { get; set; } = "RectangleNodeShape";
		public int StackingLevel { get; set; }
		public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
		public string ToolTipText { get; set; } = "";

		public void SetOwnerDraw(bool on) { ownerDraw = on; Changed(); }
		public void SetResize(bool on) { resize = on; }
		public void DeleteHotSpot(int index) { if (hotSpots > 0) hotSpots--; }
		public bool GetGroupCollapsedState() { return collapsed; }
		public void SetGroupCollapsedState(bool collapsed) { this.collapsed = collapsed; Changed(); }

		// "InLink": links whose head is this node; "OutLink": links whose tail is this node. A copy, so callers may delete while walking it.
		public DIALinks GetLinks(string kind)
		{
			List<DIALink> list = new List<DIALink>();
			if (ctrl != null)
				foreach (DIALink l in ctrl.links)
					if (kind == "InLink" ? l.head == this : kind == "OutLink" ? l.tail == this : l.head == this || l.tail == this)
						list.Add(l);
			return new DIALinks(list);
		}

		void Changed() { if (ctrl != null) ctrl.NodeChanged(); }
	}

	public class DIALink
	{
		internal DIANode tail, head;
		internal DIALink(DIANode tail, DIANode head) { this.tail = tail; this.head = head; }
		public DIANode GetTailNode() { return tail; }
		public DIANode GetHeadNode() { return head; }
	}

	public class DIANodes : IEnumerable
	{
		List<DIANode> list;
		internal DIANodes(List<DIANode> list) { this.list = list; }
		public int Count { get { return list.Count; } }
		public DIANode this[int index] { get { return list[index]; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class DIALinks : IEnumerable
	{
		List<DIALink> list;
		internal DIALinks(List<DIALink> list) { this.list = list; }
		public int Count { get { return list.Count; } }
		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}
}
