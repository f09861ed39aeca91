/*
 * Copies an external file into one given target folder of the QKB, keeping the file's name. The
 * constructor puts a filter for the matching library kind ahead of "All files". A kind matches
 * when Vault.Folder, given a sample name with that kind's ending, returns the target folder's last
 * name, compared without regard to case. OK is enabled only when the typed file exists and
 * Vault.Folder of that file gives the same folder name. On OK the folder is created if needed, the
 * file is copied after an overwrite prompt, and the Vault is refreshed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Windows.Forms;

namespace FendeVel.CustMan
{
    /// <summary>
    /// Copies a library file from an external location into a library folder of the QKB.
    /// </summary>
    public partial class FileImportForm : Form
    {
        // the library file kinds: ending and filter name
        private static string[,] kinds = {
            { ".chp", "Chop tables" },
            { ".gmr", "Grammars" },
            { ".phx", "Phonetics libraries" },
            { ".rgx", "Regex libraries" },
            { ".sch", "Schemes" },
            { ".vcb", "Vocabularies" } };

        // vars
        private string targetfolder;

        public FileImportForm(Qkb qkb, string targetFolder)
        {
            InitializeComponent();

            this.targetfolder = (targetFolder == null) ? string.Empty : targetFolder;
            this.textBoxFolder.Text = this.targetfolder;

            // only the files of the folder's library kind
            string folder = Path.GetFileName(this.targetfolder.TrimEnd(Path.DirectorySeparatorChar));
            for (int i = 0; i < kinds.GetLength(0); i++)
            {
                if (string.Compare(Vault.Folder("x" + kinds[i, 0]), folder, true) == 0)
                {
                    // Prepending makes this kind the first filter entry, for example "Grammars
                    // (*.gmr)|*.gmr|All files (*.*)|*.*".
                    this.openFileDialog1.Filter = string.Format("{0} (*{1})|*{1}|", kinds[i, 1], kinds[i, 0]) + this.openFileDialog1.Filter;
                }
            }
        }

        // a file of the folder's library kind
        private bool IsLibraryOfFolder(string file)
        {
            string folder = Path.GetFileName(this.targetfolder.TrimEnd(Path.DirectorySeparatorChar));
            // An empty folder name never matches, so OK stays disabled.
            return folder.Length > 0 && string.Compare(Vault.Folder(file), folder, true) == 0;
        }

        private void OnTextChangedFile(object sender, EventArgs e)
        {
            string file = this.textBoxFile.Text.Trim();
            this.buttonOK.Enabled = File.Exists(file) && IsLibraryOfFolder(file);
        }

        private void OnClickButtonBrowse(object sender, EventArgs e)
        {
            if (this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
            {
                this.textBoxFile.Text = this.openFileDialog1.FileName;
            }
        }

        private void OnClickButtonOK(object sender, EventArgs e)
        {
            string source = this.textBoxFile.Text.Trim();
            // The target is the target folder plus the source's file name.
            string target = Path.Combine(this.targetfolder, Path.GetFileName(source));
            try
            {
                if (File.Exists(target))
                {
                    DialogResult dr = PopupMessageBox.YesNoQuestion(string.Format("The file {0} already exists.  Would you like to replace it?", target));
                    if (dr != DialogResult.Yes) return;
                }
                // This creates the target folder when it is missing and leaves an existing folder
                // as it is.
                Directory.CreateDirectory(this.targetfolder);
                File.Copy(source, target, true);
                // Refresh runs only after the copy succeeds.
                Vault.Instance().Refresh();
            }
            catch (Exception ex)
            {
                // The message names the target folder, not the full target path.
                PopupMessageBox.Warning(string.Format("The file {0} could not be copied to {1}.  Error:\r\n\r\n{2}", source, this.targetfolder, ex.Message));
                return;
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
