// Stands in for ComboBoxEx of the FendeVel.Controls library (a combo box with read-only mode and tooltips);
// written for this program (CustMan).
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FendeVel.Controls
{
	public class ComboBoxEx : ComboBox
	{
		const int WM_KEYDOWN = 0x100, WM_CHAR = 0x102, WM_LBUTTONDOWN = 0x201, WM_LBUTTONDBLCLK = 0x203, WM_MOUSEWHEEL = 0x20A;
		ToolTip tip;
		bool autoShowTooltip;

		// The user cannot change the selection, but the box keeps its normal look; code may still change it.
		public bool ReadOnly { get; set; }

		// Shows the whole text of the selected item in a tooltip when it is wider than the box.
		public bool AutoShowTooltip
		{
			get { return autoShowTooltip; }
			set { autoShowTooltip = value; UpdateTooltip(); }
		}

		void UpdateTooltip()
		{
			if (!autoShowTooltip) { if (tip != null) tip.SetToolTip(this, null); return; }
			if (tip == null) tip = new ToolTip();
			string text = Text ?? "";
			bool wide = TextRenderer.MeasureText(text, Font).Width > Width - SystemInformation.VerticalScrollBarWidth - 4;
			tip.SetToolTip(this, wide ? text : null);
		}

		protected override void OnSelectedIndexChanged(EventArgs e) { base.OnSelectedIndexChanged(e); UpdateTooltip(); }

		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); UpdateTooltip(); }

		protected override void OnResize(EventArgs e) { base.OnResize(e); UpdateTooltip(); }

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (ReadOnly && IsChangeKey(keyData)) return true;
			return base.ProcessCmdKey(ref msg, keyData);
		}

		// Keys that would change the selection or the text: navigation, F4, editing, characters, Ctrl+V, Ctrl+X.
		static bool IsChangeKey(Keys keyData)
		{
			Keys k = keyData & Keys.KeyCode;
			switch (k)
			{
				case Keys.Up: case Keys.Down: case Keys.PageUp: case Keys.PageDown: case Keys.Home: case Keys.End:
				case Keys.F4: case Keys.Delete: case Keys.Back: case Keys.Space: return true;
				case Keys.V: case Keys.X: if ((keyData & Keys.Control) != 0) return true; break;
			}
			if ((keyData & (Keys.Control | Keys.Alt)) != 0) return false;
			return (k >= Keys.A && k <= Keys.Z) || (k >= Keys.D0 && k <= Keys.D9) || (k >= Keys.NumPad0 && k <= Keys.Divide) || (k >= Keys.OemSemicolon && k <= Keys.OemBackslash);
		}

		protected override void WndProc(ref Message m)
		{
			if (ReadOnly)
			{
				switch (m.Msg)
				{
					case WM_LBUTTONDOWN:
					case WM_LBUTTONDBLCLK:
						Focus();
						return;
					case WM_MOUSEWHEEL:
					case WM_CHAR:
						return;
					case WM_KEYDOWN:
						if (IsChangeKey((Keys)(int)m.WParam.ToInt64())) return;
						break;
				}
			}
			base.WndProc(ref m);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			if (ReadOnly) e.Handled = true;
			base.OnKeyPress(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && tip != null) { tip.Dispose(); tip = null; }
			base.Dispose(disposing);
		}
	}
}
