using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace FendeVel.CustMan
{
	/// <summary>
	/// The "Open QKB" dialog: the folder of a QKB and the locales of it that are to be loaded.
	/// </summary>
	public partial class OpenQKBForm : Form
	{
		// a locale that the chosen QKB offers
		private class LocaleItem
		{
			public string Iso;
			public string Description;
			public bool Locked;

			public override string ToString()
			{
				// This is the text the checked list shows, for example "Description (Iso)
				// [locked]".
				return Description + " (" + Iso + ")" + (Locked ? " [locked]" : "");
			}
		}

		// vars
		private List<BFPP.LocaleData> available = new List<BFPP.LocaleData>();
		/// <summary>
		/// ISO names checked by the user, kept apart from the list so they survive a refill after a
		/// path change or ShowLocked. It may hold names the current QKB lacks.
		/// </summary>
		private List<string> checkedlocales = new List<string>();
		private bool showlocked;
		/// <summary>
		/// True while the list is rebuilt. It stops adding pre-checked items from changing
		/// checkedlocales through OnItemCheckLocales.
		/// </summary>
		private bool filling;
		private string openpath = null;
		private string openlocales = null;

		// properties
		/// <summary>
		/// Whether read-only (locked) locales are listed too, marked as locked; otherwise they are left out.
		/// </summary>
		public bool ShowLocked
		{
			set
			{
				showlocked = value;
				// Refills from the locales already read; the folder is not read again.
				FillLocales();
			}
		}

		/// <summary>
		/// The chosen QKB folder; null until the dialog ends with OK.
		/// </summary>
		public string OpenPath
		{
			get { return openpath; }
		}

		/// <summary>
		/// The ISO names of the chosen locales, separated by "|"; null until the dialog ends with OK.
		/// </summary>
		public string OpenLocales
		{
			get { return openlocales; }
		}

		public OpenQKBForm(string appName, Icon icon, string qkbPath, string locales, bool showLocked)
		{
			InitializeComponent();

			this.Text = appName + " - " + Properties.Resources.OpenQKBForm_Title;
			if (icon != null)
			{
				this.Icon = icon;
			}
			this.showlocked = showLocked;
			if (locales != null)
			{
				// "a||b" gives "a" and "b"; null leaves nothing pre-checked.
				this.checkedlocales.AddRange(locales.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries));
			}
			// A non-empty path raises TextChanged and loads at once. An empty one raises nothing,
			// so the list stays empty and OK stays disabled.
			this.textBoxPath.Text = (qkbPath == null) ? string.Empty : qkbPath; // reads its locales (OnTextChangedPath)
		}

		// reads the locales of the QKB in the folder of the text box
		private void LoadLocales()
		{
			string folder = this.textBoxPath.Text.Trim();
			// Cleared before loading, so a failed read shows no locales rather than the previous
			// QKB's.
			this.available = new List<BFPP.LocaleData>();
			this.labelError.Text = string.Empty;

			// An empty path lists nothing and shows no error.
			if (folder.Length > 0)
			{
				try
				{
					if (!File.Exists(BFPP.Engine.QkbFile(folder)))
					{
						this.labelError.Text = Properties.Resources.OpenQKBForm_BadPath;
					}
					else
					{
						this.available = BFPP.Engine.Load(folder);
					}
				}
				catch (Exception ex)
				{
					this.labelError.Text = Properties.Resources.OpenQKBForm_BadPath + " " + ex.Message;
				}
			}

			FillLocales();
		}

		// fills the list from the locales read, checking the chosen ones
		private void FillLocales()
		{
			this.filling = true;
			this.checkedListBoxLocales.BeginUpdate();
			this.checkedListBoxLocales.Items.Clear();
			foreach (BFPP.LocaleData l in this.available)
			{
				// Hidden locked locales keep their entry in checkedlocales and come back checked
				// when shown again.
				if (l.ReadOnly && !this.showlocked) continue;

				LocaleItem item = new LocaleItem();
				item.Iso = l.Iso;
				item.Description = l.Description;
				item.Locked = l.ReadOnly;
				this.checkedListBoxLocales.Items.Add(item, this.checkedlocales.Contains(l.Iso));
			}
			this.checkedListBoxLocales.EndUpdate();
			this.filling = false;

			UpdateButtons(0);
		}

		// change is +1 or -1 while a check is about to change, else 0
		private void UpdateButtons(int change)
		{
			// ItemCheck fires before CheckedItems changes, so the pending change is added. For
			// example, with 1 checked and one being unchecked, 1 + -1 = 0 disables OK.
			this.buttonOK.Enabled = (this.checkedListBoxLocales.CheckedItems.Count + change) > 0;
		}

		private void OnTextChangedPath(object sender, EventArgs e)
		{
			LoadLocales();
		}

		private void OnClickButtonBrowse(object sender, EventArgs e)
		{
			this.folderBrowserDialog1.SelectedPath = this.textBoxPath.Text.Trim();
			if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
			{
				this.textBoxPath.Text = this.folderBrowserDialog1.SelectedPath;
			}
		}

		private void OnItemCheckLocales(object sender, ItemCheckEventArgs e)
		{
			if (this.filling) return;

			LocaleItem item = (LocaleItem)this.checkedListBoxLocales.Items[e.Index];
			// Removing first means a locale never appears twice, and an uncheck just drops it.
			this.checkedlocales.Remove(item.Iso);
			if (e.NewValue == CheckState.Checked)
			{
				this.checkedlocales.Add(item.Iso);
			}

			if (e.NewValue != e.CurrentValue)
			{
				UpdateButtons(e.NewValue == CheckState.Checked ? 1 : -1);
			}
		}

		private void OnClickButtonOK(object sender, EventArgs e)
		{
			List<string> isos = new List<string>();
			foreach (LocaleItem item in this.checkedListBoxLocales.CheckedItems)
			{
				isos.Add(item.Iso);
			}
			// Ensures the result always names at least one locale.
			if (isos.Count == 0) return;

			this.openpath = this.textBoxPath.Text.Trim();
			// For example, two checked locales give "a|b", the format the constructor splits.
			this.openlocales = string.Join("|", isos.ToArray());
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
