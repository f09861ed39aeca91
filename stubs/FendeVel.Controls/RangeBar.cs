// Stands in for RangeBar of the FendeVel.Controls library (a slider with two thumbs that select a sub-range);
// written for this program (CustMan).
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace FendeVel.Controls
{
	// The bar spans TotalMinimum..TotalMaximum; the thumbs mark RangeMinimum..RangeMaximum.
	// Setting a range end keeps it inside the total and on its side of the other end.
	// Dragging a thumb (or the arrow keys: min thumb, with Shift the max thumb) raises RangeChanging
	// at each step and RangeChanged when done; SetRangeLimit narrows where the thumbs may go.
	public class RangeBar : UserControl
	{
		public enum RangeBarOrientation { Horizontal, Vertical }
		public enum TopBottomOrientation { Top, Bottom, Both, TopRight, BottomLeft }
		public delegate void RangeChangedEventHandler(object sender, EventArgs e);

		public event RangeChangedEventHandler RangeChanged;
		public event RangeChangedEventHandler RangeChanging;

		int totalMin = 0, totalMax = 100, rangeMin = 0, rangeMax = 100;
		double limitMin = double.MinValue, limitMax = double.MaxValue;
		RangeBarOrientation orientation = RangeBarOrientation.Horizontal;
		TopBottomOrientation scaleOrientation = TopBottomOrientation.Bottom;
		int divisionNum = 10, heightOfBar = 8, heightOfMark = 12, heightOfTick = 4;
		bool doSpacing = true, readOnly;
		Color innerColor = Color.Gray;
		int dragging;   // 0 none, 1 min thumb, 2 max thumb
		bool changedWhileDragging;

		public RangeBar()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.Selectable, true);
		}

		public int TotalMinimum
		{
			get { return totalMin; }
			set { totalMin = value; if (totalMax < value) totalMax = value; Clamp(); }
		}

		public int TotalMaximum
		{
			get { return totalMax; }
			set { totalMax = value; if (totalMin > value) totalMin = value; Clamp(); }
		}

		public int RangeMinimum
		{
			get { return rangeMin; }
			set { rangeMin = Math.Min(Math.Max(value, totalMin), Math.Min(rangeMax, totalMax)); Invalidate(); }
		}

		public int RangeMaximum
		{
			get { return rangeMax; }
			set { rangeMax = Math.Max(Math.Min(value, totalMax), Math.Max(rangeMin, totalMin)); Invalidate(); }
		}

		void Clamp()
		{
			rangeMin = Math.Min(Math.Max(rangeMin, totalMin), totalMax);
			rangeMax = Math.Min(Math.Max(rangeMax, rangeMin), totalMax);
			Invalidate();
		}

		public void SetRangeLimit(double min, double max)
		{
			limitMin = Math.Min(min, max);
			limitMax = Math.Max(min, max);
		}

		public void SelectRange(int min, int max)
		{
			if (min > max) { int t = min; min = max; max = t; }
			rangeMin = Math.Min(Math.Max(min, totalMin), totalMax);
			rangeMax = Math.Min(Math.Max(max, rangeMin), totalMax);
			Invalidate();
		}

		public bool ReadOnly { get { return readOnly; } set { readOnly = value; Invalidate(); } }
		public RangeBarOrientation Orientation { get { return orientation; } set { orientation = value; Invalidate(); } }
		public TopBottomOrientation ScaleOrientation { get { return scaleOrientation; } set { scaleOrientation = value; Invalidate(); } }
		public int DivisionNum { get { return divisionNum; } set { divisionNum = Math.Max(0, value); Invalidate(); } }
		public bool DoSpacing { get { return doSpacing; } set { doSpacing = value; Invalidate(); } }
		public int HeightOfBar { get { return heightOfBar; } set { heightOfBar = Math.Max(1, value); Invalidate(); } }
		public int HeightOfMark { get { return heightOfMark; } set { heightOfMark = Math.Max(1, value); Invalidate(); } }
		public int HeightOfTick { get { return heightOfTick; } set { heightOfTick = Math.Max(0, value); Invalidate(); } }
		public Color InnerColor { get { return innerColor; } set { innerColor = value; Invalidate(); } }

		// ---- geometry: "along" runs with the bar, "across" from its top (or left) edge ----

		bool Vertical { get { return orientation == RangeBarOrientation.Vertical; } }
		int Length { get { return Vertical ? Height : Width; } }
		int EndSpace { get { return doSpacing ? heightOfMark / 2 + 4 : heightOfMark / 2 + 1; } }
		bool ScaleBefore { get { return scaleOrientation == TopBottomOrientation.Top || scaleOrientation == TopBottomOrientation.TopRight || scaleOrientation == TopBottomOrientation.Both; } }
		bool ScaleAfter { get { return scaleOrientation == TopBottomOrientation.Bottom || scaleOrientation == TopBottomOrientation.BottomLeft || scaleOrientation == TopBottomOrientation.Both; } }
		// A scale only below: bar and thumbs sit just above it, at the bottom, since callers put a label or line over the top.
		int BarTop { get { return (ScaleBefore ? heightOfTick + Font.Height + 2 : Math.Max(2, (Vertical ? Width : Height) - heightOfMark - heightOfTick - Font.Height - 4)) + Math.Max(0, (heightOfMark - heightOfBar) / 2); } }

		int PosOf(int value)
		{
			int span = Math.Max(1, totalMax - totalMin);
			return EndSpace + (int)Math.Round((double)(value - totalMin) * (Length - 2 * EndSpace - 1) / span);
		}

		int ValueAt(int pos)
		{
			int usable = Math.Max(1, Length - 2 * EndSpace - 1);
			double v = totalMin + (double)(pos - EndSpace) * (totalMax - totalMin) / usable;
			return (int)Math.Round(Math.Min(Math.Max(v, Math.Max(totalMin, limitMin)), Math.Min(totalMax, limitMax)));
		}

		Point P(int along, int across) { return Vertical ? new Point(across, along) : new Point(along, across); }

		Rectangle R(int along, int across, int alongSize, int acrossSize)
		{
			return Vertical ? new Rectangle(across, along, acrossSize, alongSize) : new Rectangle(along, across, alongSize, acrossSize);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			bool active = Enabled && !readOnly;
			int top = BarTop, a0 = PosOf(totalMin), a1 = PosOf(totalMax), r0 = PosOf(rangeMin), r1 = PosOf(rangeMax);
			Rectangle bar = R(a0, top, a1 - a0 + 1, heightOfBar);
			g.FillRectangle(SystemBrushes.Window, bar);
			using (Brush inner = new SolidBrush(Enabled ? innerColor : SystemColors.ControlDark)) g.FillRectangle(inner, R(r0, top, r1 - r0 + 1, heightOfBar));
			ControlPaint.DrawBorder3D(g, bar, Border3DStyle.SunkenOuter);

			int markTop = top + heightOfBar / 2 - heightOfMark / 2;
			DrawMark(g, r0, markTop, active, true);
			DrawMark(g, r1, markTop, active, false);

			int divisions = Math.Max(1, divisionNum);
			using (Pen tick = new Pen(Enabled ? ForeColor : SystemColors.GrayText))
			using (Brush text = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
			{
				for (int i = 0; i <= divisions; i++)
				{
					int pos = a0 + (int)Math.Round((double)i * (a1 - a0) / divisions);
					if (ScaleBefore) g.DrawLine(tick, P(pos, top - (heightOfMark - heightOfBar) / 2 - 1), P(pos, top - (heightOfMark - heightOfBar) / 2 - 1 - heightOfTick));
					if (ScaleAfter) g.DrawLine(tick, P(pos, markTop + heightOfMark + 1), P(pos, markTop + heightOfMark + 1 + heightOfTick));
				}
				if (!Vertical && ScaleAfter)
				{
					int y = markTop + heightOfMark + heightOfTick + 2;
					string lo = totalMin.ToString(CultureInfo.CurrentCulture), hi = totalMax.ToString(CultureInfo.CurrentCulture);
					g.DrawString(lo, Font, text, Math.Max(0, a0 - g.MeasureString(lo, Font).Width / 2), y);
					g.DrawString(hi, Font, text, Math.Min(Width - g.MeasureString(hi, Font).Width, a1 - g.MeasureString(hi, Font).Width / 2), y);
				}
			}
			if (Focused && ShowFocusCues) ControlPaint.DrawFocusRectangle(g, ClientRectangle);
		}

		void DrawMark(Graphics g, int pos, int markTop, bool active, bool isMin)
		{
			int w = Math.Max(3, heightOfMark / 2);
			Rectangle r = R(isMin ? pos - w + 1 : pos, markTop, w, heightOfMark);
			g.FillRectangle(active ? SystemBrushes.Control : SystemBrushes.ControlLight, r);
			ControlPaint.DrawBorder3D(g, r, Border3DStyle.Raised);
		}

		// ---- input ----

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!Enabled || readOnly || e.Button != MouseButtons.Left) return;
			Focus();
			int pos = Vertical ? e.Y : e.X;
			int d0 = Math.Abs(pos - PosOf(rangeMin)), d1 = Math.Abs(pos - PosOf(rangeMax));
			dragging = d0 < d1 || (d0 == d1 && pos < PosOf(rangeMin)) ? 1 : 2;
			changedWhileDragging = false;
			MoveThumb(pos);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging != 0) MoveThumb(Vertical ? e.Y : e.X);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (dragging == 0) return;
			dragging = 0;
			if (changedWhileDragging && RangeChanged != null) RangeChanged(this, EventArgs.Empty);
		}

		void MoveThumb(int pos)
		{
			int v = ValueAt(pos);
			int oldMin = rangeMin, oldMax = rangeMax;
			if (dragging == 1) rangeMin = Math.Min(v, rangeMax);
			else rangeMax = Math.Max(v, rangeMin);
			if (oldMin == rangeMin && oldMax == rangeMax) return;
			changedWhileDragging = true;
			Invalidate();
			if (RangeChanging != null) RangeChanging(this, EventArgs.Empty);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys k = keyData & Keys.KeyCode;
			return k == Keys.Left || k == Keys.Right || k == Keys.Up || k == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (!Enabled || readOnly || e.Handled) return;
			int step = e.KeyCode == Keys.Left || e.KeyCode == Keys.Up ? -1 : e.KeyCode == Keys.Right || e.KeyCode == Keys.Down ? 1 : 0;
			if (step == 0) return;
			int lo = (int)Math.Max(totalMin, Math.Ceiling(Math.Max(limitMin, int.MinValue))), hi = (int)Math.Min(totalMax, Math.Floor(Math.Min(limitMax, int.MaxValue)));
			int oldMin = rangeMin, oldMax = rangeMax;
			if (e.Shift) rangeMax = Math.Min(Math.Max(rangeMax + step, rangeMin), hi);
			else rangeMin = Math.Max(Math.Min(rangeMin + step, rangeMax), lo);
			e.Handled = true;
			if (oldMin == rangeMin && oldMax == rangeMax) return;
			Invalidate();
			if (RangeChanging != null) RangeChanging(this, EventArgs.Empty);
			if (RangeChanged != null) RangeChanged(this, EventArgs.Empty);
		}

		protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); dragging = 0; Invalidate(); }
		protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
		protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
	}
}
