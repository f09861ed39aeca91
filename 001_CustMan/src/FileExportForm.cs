/*
 * Copies one file to a folder the user chooses, keeping the file's name. The source path is fixed
 * and shown read-only. OK is enabled only while the source file exists and the trimmed folder text
 * names an existing folder. Before copying, OK asks whether to replace a file of the same name
 * that is already there.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Windows.Forms;

namespace FendeVel.CustMan
{
    /// <summary>
    /// Copies a library file of the QKB to an external location.
    /// </summary>
    public partial class FileExportForm : Form
    {
        // vars
        private string filepath;

        public FileExportForm(Qkb qkb, string filePath)
        {
            InitializeComponent();

            // A null path becomes empty, so File.Exists is false and OK stays disabled.
            this.filepath = (filePath == null) ? string.Empty : filePath;
            this.textBoxFile.Text = this.filepath;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            this.buttonOK.Enabled = File.Exists(this.filepath) && Directory.Exists(this.textBoxFolder.Text.Trim());
        }

        private void OnTextChangedFolder(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void OnClickButtonBrowse(object sender, EventArgs e)
        {
            this.folderBrowserDialog1.SelectedPath = this.textBoxFolder.Text.Trim();
            if (this.folderBrowserDialog1.ShowDialog(this) == DialogResult.OK)
            {
                // Setting Text raises TextChanged, so OnTextChangedFolder re-checks the OK button.
                this.textBoxFolder.Text = this.folderBrowserDialog1.SelectedPath;
            }
        }

        private void OnClickButtonOK(object sender, EventArgs e)
        {
            // For example, folder text " C:\out " and file "D:\q\a.gmr" give "C:\out\a.gmr".
            string target = Path.Combine(this.textBoxFolder.Text.Trim(), Path.GetFileName(this.filepath));
            try
            {
                if (File.Exists(target))
                {
                    DialogResult dr = PopupMessageBox.YesNoQuestion(string.Format("The file {0} already exists.  Would you like to replace it?", target));
                    // Answering No leaves the dialog open so another folder can be chosen.
                    if (dr != DialogResult.Yes) return;
                }
                File.Copy(this.filepath, target, true);
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open and DialogResult is not set.
                PopupMessageBox.Warning(string.Format("The file {0} could not be copied to {1}.  Error:\r\n\r\n{2}", this.filepath, target, ex.Message));
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
