// Stands in for FormEx of the FendeVel.Windows.Forms library (forms with help, saved placement and column widths);
// written for this program (CustMan).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FendeVel.Platform;
using FendeVel.Unity.DotNetCurVer;

namespace FendeVel.Windows.Forms
{
	// Key preview is on, as in the maker's forms. F1 shows the text of the page that HelpFile() names, from the help folder:
	// the configured [HELP] Path (system app configuration, then system configuration), else <program folder>/help.
	// The maker's help viewer is not had here: the page's text shows in a plain read-only window.
	// Window placement and ListView column widths go to the user settings store (DFRegistryAccess),
	// section FormState, keys "<form type>" and "<form type>.<list view name>.Columns".
	public class FormEx : Form
	{
		const string StateSection = "FormState";

		public FormEx()
		{
			KeyPreview = true;
		}

		protected virtual string HelpFile() { return string.Empty; }

		public static string HelpFolder
		{
			get
			{
				string folder = DFCurVer.ReadSystemAppConfigSetting("HELP", "Path");
				if (folder.Length == 0) folder = DFCurVer.ReadSystemConfigSetting("HELP", "Path");
				if (folder.Length == 0) folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "help");
				return folder;
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyData == Keys.F1 && !e.Handled)
			{
				e.Handled = true;
				ShowHelp();
			}
			base.OnKeyDown(e);
		}

		protected void ShowHelp()
		{
			string page = HelpFile();
			if (string.IsNullOrEmpty(page)) return;
			string path = Path.IsPathRooted(page) ? page : Path.Combine(HelpFolder, page);
			if (!File.Exists(path))
			{
				PopupMessageBox.Warning("The help page " + page + " was not found in " + Path.GetDirectoryName(path) + ".");
				return;
			}
			using (Form viewer = new Form())
			{
				TextBox text = new TextBox();
				text.Multiline = true;
				text.ReadOnly = true;
				text.ScrollBars = ScrollBars.Vertical;
				text.Dock = DockStyle.Fill;
				text.Text = WebUtility.HtmlDecode(Regex.Replace(File.ReadAllText(path), "<[^>]*>", "")).Trim();
				viewer.Text = Path.GetFileName(path);
				viewer.Size = new Size(600, 450);
				Button close = new Button();
				close.Text = "Close";
				close.Dock = DockStyle.Bottom;
				close.DialogResult = DialogResult.Cancel;
				viewer.CancelButton = close;
				viewer.Controls.Add(text);
				viewer.Controls.Add(close);
				viewer.ShowDialog(TopLevelControl as Form);
			}
		}

		string StateKey { get { return GetType().FullName; } }

		// Restores the saved placement of a top-level form; an embedded form or a missing or unusable value changes nothing.
		public void LoadState()
		{
			if (!TopLevel) return;
			string[] parts = DFRegistryAccess.ReadIniFile(StateSection, StateKey).Split(',');
			int[] v = new int[4];
			if (parts.Length != 5) return;
			for (int i = 0; i < 4; i++)
				if (!int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out v[i])) return;
			Rectangle r = new Rectangle(v[0], v[1], v[2], v[3]);
			if (r.Width <= 0 || r.Height <= 0) return;
			bool visible = false;
			foreach (Screen s in Screen.AllScreens)
				if (s.WorkingArea.IntersectsWith(r)) visible = true;
			if (!visible) return;
			StartPosition = FormStartPosition.Manual;
			if (FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow) Bounds = r;
			else Location = r.Location;
			if (parts[4] == FormWindowState.Maximized.ToString()) WindowState = FormWindowState.Maximized;
		}

		public void SaveState()
		{
			if (!TopLevel) return;
			Rectangle r = WindowState == FormWindowState.Normal ? Bounds : RestoreBounds;
			FormWindowState state = WindowState == FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
			DFRegistryAccess.WriteIniFile(StateSection, StateKey, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4}", r.X, r.Y, r.Width, r.Height, state));
		}

		string ColumnsKey(ListView lv) { return StateKey + "." + lv.Name + ".Columns"; }

		// Restores the saved widths when the list has as many columns as were saved.
		protected void LoadColumnWidths(ListView lv)
		{
			if (lv == null) return;
			string value = DFRegistryAccess.ReadIniFile(StateSection, ColumnsKey(lv));
			if (value.Length == 0) return;
			string[] parts = value.Split(',');
			if (parts.Length != lv.Columns.Count) return;
			for (int i = 0; i < parts.Length; i++)
			{
				int w;
				if (int.TryParse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture, out w) && w >= 0) lv.Columns[i].Width = w;
			}
		}

		protected void SaveColumnWidths(ListView lv)
		{
			if (lv == null || lv.Columns.Count == 0) return;
			string[] parts = new string[lv.Columns.Count];
			for (int i = 0; i < parts.Length; i++) parts[i] = lv.Columns[i].Width.ToString(CultureInfo.InvariantCulture);
			DFRegistryAccess.WriteIniFile(StateSection, ColumnsKey(lv), string.Join(",", parts));
		}
	}
}
