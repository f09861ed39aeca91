// Stand-in for Crownwood DotNetMagic (WizardControl, WizardPage, WizardDialog), written for this program.
// A UserControl with a header, one page at a time and Back/Next/Finish/Cancel buttons; the dialog closes on Finish and Cancel.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Controls;

namespace Crownwood.DotNetMagic.Controls
{
	public enum Status { Default, Yes, No, Enabled = Yes, Disabled = No }

	public class WizardPage : TabPage
	{
		string captionTitle = "", subTitle = "";
		bool fullPage;
		internal WizardControl wizard;

		public string CaptionTitle { get { return captionTitle; } set { captionTitle = value ?? ""; Changed(); } }
		public string SubTitle { get { return subTitle; } set { subTitle = value ?? ""; Changed(); } }
		public bool FullPage { get { return fullPage; } set { fullPage = value; Changed(); } }

		void Changed() { if (wizard != null) wizard.UpdateHeader(); }
	}

	public class WizardPageCollection : IEnumerable
	{
		readonly List<WizardPage> list = new List<WizardPage>();
		readonly WizardControl owner;

		internal WizardPageCollection(WizardControl owner) { this.owner = owner; }

		internal int Count { get { return list.Count; } }
		internal WizardPage this[int index] { get { return list[index]; } }

		public void AddRange(WizardPage[] pages)
		{
			foreach (WizardPage p in pages)
				if (p != null && !list.Contains(p)) { list.Add(p); p.wizard = owner; }
			owner.PagesChanged();
		}

		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class WizardControl : UserControl
	{
		public delegate void WizardPageHandler(WizardPage wp, WizardControl wc);

		readonly Panel pageArea = new Panel();
		readonly Label captionLabel = new Label();
		readonly Label subTitleLabel = new Label();
		readonly PictureBox picture = new PictureBox();
		readonly Button backButton = new Button(), nextButton = new Button(), finishButton = new Button(), cancelButton = new Button();
		Status back, next, finish, cancel;
		int selected = -1, pending;
		string title = "";

		public WizardControl()
		{
			WizardPages = new WizardPageCollection(this);
			HeaderPanel = new Panel();
			HeaderPanel.Dock = DockStyle.Top;
			HeaderPanel.Height = 54;
			HeaderPanel.BackColor = SystemColors.Window;
			TrailerPanel = new Panel();
			TrailerPanel.Dock = DockStyle.Bottom;
			TrailerPanel.Height = 48;
			pageArea.Dock = DockStyle.Fill;

			captionLabel.AutoSize = true;
			captionLabel.Location = new Point(10, 8);
			captionLabel.Font = new Font(Control.DefaultFont, FontStyle.Bold);
			subTitleLabel.AutoSize = true;
			subTitleLabel.Location = new Point(22, 28);
			picture.Dock = DockStyle.Right;
			picture.Width = 54;
			picture.SizeMode = PictureBoxSizeMode.CenterImage;
			HeaderPanel.Controls.Add(picture);
			HeaderPanel.Controls.Add(captionLabel);
			HeaderPanel.Controls.Add(subTitleLabel);

			backButton.Text = "< &Back";
			nextButton.Text = "&Next >";
			finishButton.Text = "&Finish";
			cancelButton.Text = "Cancel";
			foreach (Button b in new Button[] { backButton, nextButton, finishButton, cancelButton })
			{
				b.Size = new Size(75, 23);
				TrailerPanel.Controls.Add(b);
			}
			backButton.Click += delegate { if (selected > 0) ShowPage(selected - 1); };
			nextButton.Click += delegate { PerformNext(); };
			finishButton.Click += delegate { PerformFinish(); };
			cancelButton.Click += delegate { PerformCancel(); };
			TrailerPanel.Layout += delegate { LayoutButtons(); };

			Controls.Add(pageArea);
			Controls.Add(HeaderPanel);
			Controls.Add(TrailerPanel);
			UpdateButtons();
		}

		public Panel HeaderPanel { get; private set; }
		public Panel TrailerPanel { get; private set; }
		public WizardPageCollection WizardPages { get; private set; }
		/// <summary>
		/// Style is only stored here and nothing in this stub paints by it, whereas DotNetMagic
		/// controls take their look from the visual style they are given.
		/// </summary>
		public VisualStyle Style { get; set; }
		public Image Picture { get { return picture.Image; } set { picture.Image = value; picture.Visible = value != null; } }
		public string Title { get { return title; } set { title = value ?? ""; UpdateHeader(); } }

		public Status EnableBackButton { get { return back; } set { back = value; UpdateButtons(); } }
		public Status EnableNextButton { get { return next; } set { next = value; UpdateButtons(); } }
		public Status EnableFinishButton { get { return finish; } set { finish = value; UpdateButtons(); } }
		public Status EnableCancelButton { get { return cancel; } set { cancel = value; UpdateButtons(); } }

		public event WizardPageHandler WizardPageEnter;
		public event CancelEventHandler NextClick;
		public event EventHandler FinishClick;
		public event EventHandler CancelClick;
		internal event EventHandler Finished;
		internal event EventHandler Cancelled;

		public int SelectedIndex
		{
			get { return selected; }
			set { if (value >= 0 && value < WizardPages.Count) ShowPage(value); else pending = value; }
		}

		internal bool CanCancel { get { return cancelButton.Enabled; } }

		internal void PagesChanged()
		{
			if (selected < 0 && pending >= 0 && pending < WizardPages.Count) ShowPage(pending);
			UpdateButtons();
		}

		void ShowPage(int index)
		{
			WizardPage page = WizardPages[index];
			pageArea.SuspendLayout();
			if (selected >= 0 && selected < WizardPages.Count && WizardPages[selected] != page) pageArea.Controls.Remove(WizardPages[selected]);
			page.Dock = DockStyle.Fill;
			if (page.Parent != pageArea) pageArea.Controls.Add(page);
			page.Visible = true;
			pageArea.ResumeLayout(true);
			selected = index;
			UpdateHeader();
			UpdateButtons();
			if (WizardPageEnter != null) WizardPageEnter(page, this);
		}

		internal void UpdateHeader()
		{
			WizardPage page = selected >= 0 && selected < WizardPages.Count ? WizardPages[selected] : null;
			captionLabel.Text = page != null && page.CaptionTitle.Length > 0 ? page.CaptionTitle : title;
			subTitleLabel.Text = page != null ? page.SubTitle : "";
			HeaderPanel.Visible = page == null || !page.FullPage;
		}

		static bool On(Status s, bool automatic) { return s == Status.Default ? automatic : s == Status.Yes; }

		void UpdateButtons()
		{
			int count = WizardPages.Count;
			backButton.Enabled = On(back, selected > 0);
			nextButton.Enabled = On(next, selected >= 0 && selected < count - 1);
			finishButton.Enabled = On(finish, count > 0 && selected == count - 1);
			cancelButton.Enabled = On(cancel, true);
		}

		void LayoutButtons()
		{
			int x = TrailerPanel.ClientSize.Width - 10;
			int y = Math.Max(0, (TrailerPanel.ClientSize.Height - 23) / 2);
			foreach (Button b in new Button[] { cancelButton, finishButton, nextButton, backButton })
			{
				x -= b.Width;
				b.Location = new Point(x, y);
				x -= b == nextButton ? 2 : 8;
			}
		}

		void PerformNext()
		{
			if (!nextButton.Enabled) return;
			CancelEventArgs e = new CancelEventArgs();
			if (NextClick != null) NextClick(this, e);
			if (!e.Cancel && selected >= 0 && selected < WizardPages.Count - 1) ShowPage(selected + 1);
		}

		void PerformFinish()
		{
			if (FinishClick != null) FinishClick(this, EventArgs.Empty);
			if (Finished != null) Finished(this, EventArgs.Empty);
		}

		void PerformCancel()
		{
			RaiseCancelClick();
			if (Cancelled != null) Cancelled(this, EventArgs.Empty);
		}

		internal void RaiseCancelClick()
		{
			if (CancelClick != null) CancelClick(this, EventArgs.Empty);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			if (selected >= 0 && WizardPageEnter != null) WizardPageEnter(WizardPages[selected], this);
		}
	}
}

namespace Crownwood.DotNetMagic.Forms
{
	public class WizardDialog : Form
	{
		protected WizardControl WizardControlField;
		bool ending;

		public WizardDialog()
		{
			WizardControlField = new WizardControl();
			WizardControlField.Dock = DockStyle.Fill;
			WizardControlField.Finished += delegate { End(DialogResult.OK); };
			WizardControlField.Cancelled += delegate { End(DialogResult.Cancel); };
			Controls.Add(WizardControlField);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
		}

		/// <summary>
		/// As on the control, the dialog only keeps this value and draws nothing differently for
		/// it, unlike DotNetMagic, where the visual style sets the appearance.
		/// </summary>
		public VisualStyle Style { get; set; }

		void End(DialogResult result)
		{
			ending = true;
			DialogResult = result;
			if (!Modal) Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			if (!ending && e.CloseReason == CloseReason.UserClosing)
			{
				if (!WizardControlField.CanCancel) { e.Cancel = true; return; }
				ending = true;
				WizardControlField.RaiseCancelClick();
			}
			base.OnFormClosing(e);
		}
	}
}
