// Stands in for ListBoxEx of the FendeVel.Controls library (a list box with read-only mode and item hover events);
// written for this program (CustMan).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FendeVel.Controls
{
	public delegate void ItemMouseHover(object item);

	public class ListBoxEx : ListBox
	{
		const int WM_KEYDOWN = 0x100, WM_LBUTTONDOWN = 0x201, WM_LBUTTONDBLCLK = 0x203;
		Timer hoverTimer;
		int hoverIndex = -1;
		bool itemTooltips;

		// Raised when the mouse has rested on an item; the argument is that entry of Items.
		public event ItemMouseHover OnItemMouseHover;

		// The user cannot change the selection; code still can.
		public bool ReadOnly { get; set; }

		public void EnableItemTooltips(bool enable)
		{
			itemTooltips = enable;
			if (enable && hoverTimer == null)
			{
				hoverTimer = new Timer { Interval = SystemInformation.MouseHoverTime };
				hoverTimer.Tick += OnHoverTick;
			}
			if (!enable && hoverTimer != null) hoverTimer.Stop();
		}

		void OnHoverTick(object sender, EventArgs e)
		{
			hoverTimer.Stop();
			if (hoverIndex >= 0 && hoverIndex < Items.Count && OnItemMouseHover != null) OnItemMouseHover(Items[hoverIndex]);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!itemTooltips) return;
			int i = IndexFromPoint(e.Location);
			if (i == ListBox.NoMatches) i = -1;
			if (i == hoverIndex) return;
			hoverIndex = i;
			hoverTimer.Stop();
			if (i >= 0) hoverTimer.Start();
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hoverIndex = -1;
			if (hoverTimer != null) hoverTimer.Stop();
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (ReadOnly && IsMoveKey(keyData)) return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		static bool IsMoveKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End: case Keys.Space: return true;
				case Keys.A: return (keyData & Keys.Control) != 0;
			}
			return false;
		}

		protected override void WndProc(ref Message m)
		{
			if (ReadOnly)
			{
				if (m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK) { Focus(); return; }
				if (m.Msg == WM_KEYDOWN && IsMoveKey((Keys)(int)m.WParam.ToInt64())) return;
			}
			base.WndProc(ref m);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && hoverTimer != null) { hoverTimer.Dispose(); hoverTimer = null; }
			base.Dispose(disposing);
		}
	}
}
