// Stands in for ListViewEx of the FendeVel.Controls library (a list view with read-only mode and header sorting);
// written for this program (CustMan).
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace FendeVel.Controls
{
	public class ListViewEx : ListView
	{
		bool userInput, reverting;
		int blockedIndex = -1;
		InputWatch watch;
		int sortColumn = -1;
		bool descending;

		// The user cannot tick, untick or rename items; code still can.
		public bool ReadOnly { get; set; }

		// A click on a column header sorts by that column; a second click reverses the order.
		public bool AutoSorting { get; set; }

		// A tick that comes while a mouse or key message for the list is being handled is the user's; it is refused.
		// Where the refusal is not honoured (Mono changes the item anyway), the change is undone without events.
		protected override void OnItemCheck(ItemCheckEventArgs e)
		{
			if (reverting) return;
			if (ReadOnly && userInput)
			{
				e.NewValue = e.CurrentValue;
				blockedIndex = e.Index;
				return;
			}
			base.OnItemCheck(e);
		}

		protected override void OnItemChecked(ItemCheckedEventArgs e)
		{
			if (reverting) return;
			if (blockedIndex >= 0 && e.Item != null && e.Item.Index == blockedIndex)
			{
				blockedIndex = -1;
				reverting = true;
				try { e.Item.Checked = !e.Item.Checked; }
				finally { reverting = false; }
				return;
			}
			base.OnItemChecked(e);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (watch == null) { watch = new InputWatch(this); Application.AddMessageFilter(watch); }
		}

		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (watch != null) { Application.RemoveMessageFilter(watch); watch = null; }
			base.OnHandleDestroyed(e);
		}

		// Marks mouse and key messages for the list (or its inner parts) until they have been handled.
		class InputWatch : IMessageFilter
		{
			readonly ListViewEx owner;

			public InputWatch(ListViewEx owner) { this.owner = owner; }

			public bool PreFilterMessage(ref Message m)
			{
				bool input = (m.Msg >= 0x100 && m.Msg <= 0x109) || (m.Msg >= 0x201 && m.Msg <= 0x209);
				if (!input || !owner.ReadOnly || !owner.IsHandleCreated) return false;
				for (Control c = Control.FromChildHandle(m.HWnd); c != null; c = c.Parent)
				{
					if (c != owner) continue;
					owner.userInput = true;
					owner.BeginInvoke(new MethodInvoker(delegate { owner.userInput = false; owner.blockedIndex = -1; }));
					break;
				}
				return false;
			}
		}

		protected override void OnBeforeLabelEdit(LabelEditEventArgs e)
		{
			if (ReadOnly) e.CancelEdit = true;
			base.OnBeforeLabelEdit(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (ReadOnly && CheckBoxes && keyData == Keys.Space) return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		protected override void OnColumnClick(ColumnClickEventArgs e)
		{
			base.OnColumnClick(e);
			if (!AutoSorting) return;
			descending = e.Column == sortColumn ? !descending : false;
			sortColumn = e.Column;
			ListViewItemSorter = new ColumnComparer(sortColumn, descending);
			Sort();
		}

		class ColumnComparer : IComparer
		{
			readonly int column;
			readonly bool descending;

			public ColumnComparer(int column, bool descending) { this.column = column; this.descending = descending; }

			public int Compare(object x, object y)
			{
				string a = Text((ListViewItem)x), b = Text((ListViewItem)y);
				double da, db;
				int r = double.TryParse(a, NumberStyles.Float, CultureInfo.CurrentCulture, out da) && double.TryParse(b, NumberStyles.Float, CultureInfo.CurrentCulture, out db)
					? da.CompareTo(db) : string.Compare(a, b, StringComparison.CurrentCultureIgnoreCase);
				return descending ? -r : r;
			}

			string Text(ListViewItem item) { return column < item.SubItems.Count ? item.SubItems[column].Text : ""; }
		}
	}
}
