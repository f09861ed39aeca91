// Stands in for PopupMessageBox of the FendeVel.Windows.Forms library (the program's message boxes);
// written for this program (CustMan).
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace FendeVel.Windows.Forms
{
	public static class PopupMessageBox
	{
		const string DontShowText = "Do not show this message again", DontAskText = "Do not ask this again";

		static string Caption
		{
			get
			{
				try { return Application.ProductName; }
				catch (Exception) { return ""; }
			}
		}

		// The message and the reasons of the exception and its inner exceptions; never throws.
		public static void Error(string message, Exception ex)
		{
			StringBuilder sb = new StringBuilder(message ?? "");
			for (Exception e = ex; e != null; e = e.InnerException)
				if (!string.IsNullOrEmpty(e.Message)) sb.Append(sb.Length > 0 ? "\n\n" : "").Append(e.Message);
			try
			{
				MessageBox.Show(sb.ToString(), Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception)
			{
				try { Console.Error.WriteLine(sb.ToString()); }
				catch (Exception) { }
			}
		}

		public static void Warning(string message) { MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning); }

		public static void Info(string message) { MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information); }

		public static DialogResult YesNoQuestion(string message) { return MessageBox.Show(message, Caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question); }

		public static DialogResult YesNoCancelQuestion(string message) { return MessageBox.Show(message, Caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question); }

		// A window that does not block: it stays on top and closes itself with its OK button.
		public static void InfoModeless(string message)
		{
			MessageForm f = new MessageForm(message, SystemIcons.Information, null, DialogResult.OK);
			f.TopMost = true;
			f.ShowInTaskbar = true;
			f.FormClosed += delegate { f.Dispose(); };
			f.Show();
		}

		public static void InfoDontShow(string message, ref bool dontShow)
		{
			using (MessageForm f = new MessageForm(message, SystemIcons.Information, DontShowText, DialogResult.OK))
			{
				f.Check.Checked = dontShow;
				f.ShowDialog(Form.ActiveForm);
				dontShow = f.Check.Checked;
			}
		}

		public static DialogResult YesNoQuestionDontShow(string message, ref bool dontShow)
		{
			using (MessageForm f = new MessageForm(message, SystemIcons.Question, DontAskText, DialogResult.Yes, DialogResult.No))
			{
				f.Check.Checked = dontShow;
				DialogResult r = f.ShowDialog(Form.ActiveForm);
				dontShow = f.Check.Checked;
				return r == DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
			}
		}

		// A message box of its own, for the kinds that MessageBox cannot show (a check box, no blocking).
		class MessageForm : Form
		{
			public readonly CheckBox Check;

			public MessageForm(string message, Icon icon, string checkText, params DialogResult[] buttons)
			{
				Text = Caption;
				FormBorderStyle = FormBorderStyle.FixedDialog;
				MinimizeBox = MaximizeBox = false;
				StartPosition = FormStartPosition.CenterScreen;
				ShowInTaskbar = false;
				AutoSize = true;
				AutoSizeMode = AutoSizeMode.GrowAndShrink;
				Padding = new Padding(12);

				PictureBox pic = new PictureBox { Image = icon.ToBitmap(), SizeMode = PictureBoxSizeMode.AutoSize, Location = new Point(12, 12) };
				Label label = new Label { Text = message ?? "", AutoSize = true, MaximumSize = new Size(420, 0), Location = new Point(60, 14) };
				Controls.Add(pic);
				Controls.Add(label);
				int y = Math.Max(pic.Bottom, label.Top + label.PreferredSize.Height) + 14;
				if (checkText != null)
				{
					Check = new CheckBox { Text = checkText, AutoSize = true, Location = new Point(60, y) };
					Controls.Add(Check);
					y += 28;
				}
				else Check = new CheckBox();
				int x = Math.Max(label.Left + label.PreferredSize.Width, 300) - buttons.Length * 81;
				foreach (DialogResult r in buttons)
				{
					DialogResult result = r;
					Button b = new Button { Text = r.ToString(), DialogResult = r, Location = new Point(x, y), Size = new Size(75, 23) };
					b.Click += delegate { DialogResult = result; Close(); };
					Controls.Add(b);
					if (AcceptButton == null) AcceptButton = b;
					x += 81;
				}
				if (buttons.Length == 1) CancelButton = (IButtonControl)AcceptButton;
			}
		}
	}
}
