// Stands in for WizardMainForm of the FendeVel.Controls library (data-import wizard: the dialog that runs the pages);
// written for this program (CustMan).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.Windows.Forms;

namespace FendeVel.Controls.Wizard
{
	// Shows the applicable pages in order, with Back, Next, Finish, Cancel and Help. Finish (OK) checks the page.
	public class WizardMainForm : FormEx
	{
		readonly List<WizardPageBase> pages = new List<WizardPageBase>();
		readonly Panel header = new Panel(), body = new Panel();
		readonly Label title = new Label(), description = new Label();
		readonly Button back = new Button(), next = new Button(), finish = new Button(), cancel = new Button(), help = new Button();
		WizardPageBase current;

		public WizardMainForm()
		{
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(500, 400);

			header.SetBounds(0, 0, 500, 56);
			header.BackColor = SystemColors.Window;
			title.SetBounds(10, 6, 480, 20);
			title.Font = new Font(Font, FontStyle.Bold);
			description.SetBounds(22, 28, 470, 26);
			header.Controls.Add(title);
			header.Controls.Add(description);
			body.SetBounds(10, 62, 480, 290);

			int x = 500 - 6 * 81;
			foreach (Button b in new Button[] { help, back, next, finish, cancel })
			{
				b.SetBounds(x, 366, 75, 23);
				x += b == help ? 162 : 81;
				Controls.Add(b);
			}
			back.Enabled = next.Enabled = finish.Enabled = false;
			help.Text = "Help";
			back.Text = "< Back";
			next.Text = "Next >";
			finish.Text = "Finish";
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;
			CancelButton = cancel;
			help.Click += delegate { OnKeyDown(new KeyEventArgs(Keys.F1)); };
			back.Click += delegate { Go(-1); };
			next.Click += delegate { Go(1); };
			finish.Click += OnFinish;
			Controls.Add(header);
			Controls.Add(body);
		}

		public string WizardTitle { get { return Text; } set { Text = value; } }

		public string HelpFileID { get; set; }

		public List<WizardPageBase> PropertyPages { get { return pages; } }

		protected override string HelpFile() { return HelpFileID ?? ""; }

		protected override void OnLoad(EventArgs e)
		{
			Show(Step(-1, 1));
			base.OnLoad(e);
		}

		// Index of the next applicable page from `from` in direction `dir`, or -1.
		int Step(int from, int dir)
		{
			for (int i = from + dir; i >= 0 && i < pages.Count; i += dir)
				if (pages[i].IsApplicable) return i;
			return -1;
		}

		void Show(int index)
		{
			body.Controls.Clear();
			current = index >= 0 ? pages[index] : null;
			if (current != null)
			{
				current.Dock = DockStyle.Fill;
				body.Controls.Add(current);
				current.EnterPage();
				title.Text = current.Title ?? "";
				description.Text = current.Description ?? "";
			}
			int at = pages.IndexOf(current);
			back.Enabled = current != null && Step(at, -1) >= 0;
			next.Enabled = current != null && Step(at, 1) >= 0;
			finish.Enabled = current != null && !next.Enabled;
			AcceptButton = next.Enabled ? next : finish;
		}

		bool LeaveCurrent()
		{
			string error;
			if (current == null || current.LeavePage(out error)) return true;
			PopupMessageBox.Warning(error);
			return false;
		}

		void Go(int dir)
		{
			if (current == null) return;
			if (dir > 0 && !LeaveCurrent()) return;
			int i = Step(pages.IndexOf(current), dir);
			if (i >= 0) Show(i);
		}

		void OnFinish(object sender, EventArgs e)
		{
			if (current == null || !LeaveCurrent()) return;
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
