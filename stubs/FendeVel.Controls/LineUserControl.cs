// Stands in for LineUserControl of the FendeVel.Controls library (an etched separator line);
// written for this program (CustMan).
using System.Drawing;
using System.Windows.Forms;

namespace FendeVel.Controls
{
	public enum LineOrientation
	{
		Horizontal,
		Vertical
	}

	public class LineUserControl : UserControl
	{
		LineOrientation orientation = LineOrientation.Horizontal;

		public LineUserControl()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
			TabStop = false;
		}

		public LineOrientation LineOrientation
		{
			get { return orientation; }
			set { orientation = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (orientation == LineOrientation.Horizontal)
			{
				int y = Height / 2 - 1;
				e.Graphics.DrawLine(SystemPens.ControlDark, 0, y, Width - 1, y);
				e.Graphics.DrawLine(SystemPens.ControlLightLight, 0, y + 1, Width - 1, y + 1);
			}
			else
			{
				int x = Width / 2 - 1;
				e.Graphics.DrawLine(SystemPens.ControlDark, x, 0, x, Height - 1);
				e.Graphics.DrawLine(SystemPens.ControlLightLight, x + 1, 0, x + 1, Height - 1);
			}
		}
	}
}
