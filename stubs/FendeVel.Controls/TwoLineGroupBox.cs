// Stands in for TwoLineGroupBox of the FendeVel.Controls library (a container with a caption rule and an optional bottom rule);
// written for this program (CustMan).
using System.Drawing;
using System.Windows.Forms;

namespace FendeVel.Controls
{
	public class TwoLineGroupBox : Panel
	{
		string groupText = "";
		bool showBottomLine;

		public TwoLineGroupBox()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
		}

		public string GroupText
		{
			get { return groupText; }
			set { groupText = value ?? ""; Invalidate(); }
		}

		public bool ShowBottomLine
		{
			get { return showBottomLine; }
			set { showBottomLine = value; Invalidate(); }
		}

		protected override void OnFontChanged(System.EventArgs e) { base.OnFontChanged(e); Invalidate(); }

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Size text = groupText.Length > 0 ? TextRenderer.MeasureText(e.Graphics, groupText, Font) : Size.Empty;
			TextRenderer.DrawText(e.Graphics, groupText, Font, new Point(0, 0), Enabled ? ForeColor : SystemColors.GrayText);
			int y = System.Math.Max(text.Height, Font.Height) / 2;
			int x = text.Width > 0 ? text.Width + 2 : 0;
			Etch(e.Graphics, x, Width - 1, y);
			if (showBottomLine) Etch(e.Graphics, 0, Width - 1, Height - 2);
		}

		static void Etch(Graphics g, int x0, int x1, int y)
		{
			if (x1 <= x0) return;
			g.DrawLine(SystemPens.ControlDark, x0, y, x1, y);
			g.DrawLine(SystemPens.ControlLightLight, x0, y + 1, x1, y + 1);
		}
	}
}
