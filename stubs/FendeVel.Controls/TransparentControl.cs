// Stands in for TransparentControl of the FendeVel.Controls library (an overlay that paints nothing and takes the clicks);
// written for this program (CustMan).
using System.Windows.Forms;

namespace FendeVel.Controls
{
	public class TransparentControl : Control
	{
		const int WS_EX_TRANSPARENT = 0x20;

		public TransparentControl()
		{
			SetStyle(ControlStyles.Opaque, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, false);
			TabStop = false;
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= WS_EX_TRANSPARENT;
				return cp;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
		}
	}
}
