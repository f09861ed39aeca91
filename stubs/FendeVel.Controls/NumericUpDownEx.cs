// Stands in for NumericUpDownEx of the FendeVel.Controls library (an up-down box with a clamped uint value and full read-only mode);
// written for this program (CustMan).
using System;
using System.Windows.Forms;

namespace FendeVel.Controls
{
	public class NumericUpDownEx : NumericUpDown
	{
		bool readOnlyEx;

		// The value as uint; a value set outside [Minimum, Maximum] is moved to the nearer end instead of throwing.
		public uint SafeValue
		{
			get { return Value <= 0 ? 0u : Value >= uint.MaxValue ? uint.MaxValue : (uint)Value; }
			set
			{
				decimal v = value;
				if (v < Minimum) v = Minimum;
				if (v > Maximum) v = Maximum;
				Value = v;
			}
		}

		// Neither typing, nor the spin buttons, nor the arrow keys or the mouse wheel change the value.
		public bool ReadOnlyEx
		{
			get { return readOnlyEx; }
			set { readOnlyEx = value; ReadOnly = value; InterceptArrowKeys = !value; }
		}

		public override void UpButton() { if (!readOnlyEx) base.UpButton(); }

		public override void DownButton() { if (!readOnlyEx) base.DownButton(); }

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			if (readOnlyEx)
			{
				HandledMouseEventArgs h = e as HandledMouseEventArgs;
				if (h != null) h.Handled = true;
				return;
			}
			base.OnMouseWheel(e);
		}
	}
}
