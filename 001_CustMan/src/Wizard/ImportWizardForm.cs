/*
 * A two-page wizard dialog that imports a zipped export file into the Qkb given to the
 * constructor. Choosing or typing a filename makes LoadImportFile unpack a copy into a temporary
 * folder under the registry working path and list what its metadata.xml describes. Next is enabled
 * only while both the filename box and the created label are non-empty. Pressing Next asks for
 * confirmation, turns off vault change events and runs the same unpack-and-read steps plus
 * Qkb.Import on a BackgroundWorker, pumping messages until it finishes. The completion handler
 * stores the outcome in result, which ValidateResultsPage reads when the results page is entered
 * to fill both lists, set ImportCompleted and Files, and turn vault change events back on.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Crownwood.DotNetMagic.Controls;
using Ionic.Zip;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan.Properties;
using FendeVel.Windows.Forms;
using FendeVel.Utilities;

namespace FendeVel.CustMan.Wizard
{
    public class ImportWizardForm : Crownwood.DotNetMagic.Forms.WizardDialog
    {
        /// <summary>
        /// Set by Cancel and by a results page that reports no error. The failed-import path
        /// returns before reaching it.
        /// </summary>
        public bool                     ImportCompleted;
        /// <summary>
        /// Imported file names taken from the copies map on the results page. It is cleared at the
        /// start of each background import.
        /// </summary>
        public List<string>             Files;

        private IContainer           components;
        private WizardPage              wizardPageSelectFile;
        private Button                  buttonBrowse;
        private Label                   label2;
        private TextBox                 textBoxFilename;
        private FendeVel.Controls.TwoLineGroupBox groupBoxContents;
        private Label                   labelDescription;
        private Label                   labelCreated;
        private Label                   labelCreating;
        private ProgressBar             progressBar1;
        private WizardPage              wizardPageResults;
        private OpenFileDialog          openFileDialog1;
        private BackgroundWorker        importThread;
        private ListView                listViewLibraryFiles;
        private ColumnHeader            columnHeader1;
        private ColumnHeader            columnHeader2;
        private ListBox                 listBox1;
        private Label                   label1;
        private System.Windows.Forms.TreeListView treeListViewResults;
        private ColumnHeader            columnHeader4;
        private ColumnHeader            columnHeader5;
        private ColumnHeader            columnHeader6;
        private ColumnHeader            columnHeader7;
        private Label                   label3;
        private ImageList               imageList1;
        private ColumnHeader            columnHeader3;
        private ColumnHeader            columnHeader8;
        private SplitContainer splitContainer1;
        /// <summary>
        /// Carries input to the worker and its outcome back. Because it is a struct, the worker
        /// changes its own unboxed copy, and those changes reach the form only through e.Result.
        /// </summary>
        private struct ImportArguments
        {
            public string Filename;
            public Qkb Qkb;
            public Dictionary<string, Dictionary<string, string>> Copies;
            public List<ImportLogLocale> Result;
            public string Error;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Besides placing controls, it wires the wizard's page-enter, Next and
        /// Cancel events, the browse click, the filename TextChanged handler, the worker's DoWork
        /// and RunWorkerCompleted, and Load. The wizard events drive the whole flow.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImportWizardForm));
            this.wizardPageSelectFile = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.labelCreating = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxFilename = new System.Windows.Forms.TextBox();
            this.groupBoxContents = new FendeVel.Controls.TwoLineGroupBox();
            this.labelCreated = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.wizardPageResults = new Crownwood.DotNetMagic.Controls.WizardPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.listViewLibraryFiles = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.treeListViewResults = new System.Windows.Forms.TreeListView();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.importThread = new System.ComponentModel.BackgroundWorker();
            this.wizardPageSelectFile.SuspendLayout();
            this.groupBoxContents.SuspendLayout();
            this.wizardPageResults.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // WizardControlField
            // 
            this.WizardControlField.HeaderPanel.BackColor = System.Drawing.SystemColors.Control;
            this.WizardControlField.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.WizardControlField.HeaderPanel.Location = new System.Drawing.Point(0, 0);
            this.WizardControlField.HeaderPanel.Name = "_panelTop";
            this.WizardControlField.HeaderPanel.Size = new System.Drawing.Size(522, 54);
            this.WizardControlField.HeaderPanel.TabIndex = 1;
            // 
            // WizardControlField
            // 
            this.WizardControlField.Picture = null;
            this.WizardControlField.SelectedIndex = 0;
            this.WizardControlField.Size = new System.Drawing.Size(522, 410);
            this.WizardControlField.Style = Crownwood.DotNetMagic.Common.VisualStyle.Plain;
            this.WizardControlField.Title = "Import from a file";
            // 
            // WizardControlField
            // 
            this.WizardControlField.TrailerPanel.BackColor = System.Drawing.SystemColors.Control;
            this.WizardControlField.TrailerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.WizardControlField.TrailerPanel.Location = new System.Drawing.Point(0, 362);
            this.WizardControlField.TrailerPanel.Name = "_panelBottom";
            this.WizardControlField.TrailerPanel.Size = new System.Drawing.Size(522, 48);
            this.WizardControlField.TrailerPanel.TabIndex = 2;
            this.WizardControlField.WizardPages.AddRange(new Crownwood.DotNetMagic.Controls.WizardPage[] {
            this.wizardPageSelectFile,
            this.wizardPageResults});
            this.WizardControlField.WizardPageEnter += new Crownwood.DotNetMagic.Controls.WizardControl.WizardPageHandler(this.WizardControlField_WizardPageEnter);
            this.WizardControlField.CancelClick += new System.EventHandler(this.WizardControlField_CancelClick);
            this.WizardControlField.NextClick += new System.ComponentModel.CancelEventHandler(this.WizardControlField_NextClick);
            // 
            // wizardPageSelectFile
            // 
            this.wizardPageSelectFile.CaptionTitle = "Select file";
            this.wizardPageSelectFile.Controls.Add(this.labelCreating);
            this.wizardPageSelectFile.Controls.Add(this.progressBar1);
            this.wizardPageSelectFile.Controls.Add(this.buttonBrowse);
            this.wizardPageSelectFile.Controls.Add(this.label2);
            this.wizardPageSelectFile.Controls.Add(this.textBoxFilename);
            this.wizardPageSelectFile.Controls.Add(this.groupBoxContents);
            this.wizardPageSelectFile.FullPage = false;
            this.wizardPageSelectFile.InactiveBackColor = System.Drawing.Color.Empty ;
            this.wizardPageSelectFile.InactiveTextBackColor = System.Drawing.Color.Empty ;
            this.wizardPageSelectFile.InactiveTextColor = System.Drawing.Color.Empty ;
            this.wizardPageSelectFile.Location = new System.Drawing.Point(0, 0);
            this.wizardPageSelectFile.Name = "wizardPageSelectFile";
            this.wizardPageSelectFile.SelectBackColor = System.Drawing.Color.Empty ;
            this.wizardPageSelectFile.SelectTextBackColor = System.Drawing.Color.Empty ;
            this.wizardPageSelectFile.SelectTextColor = System.Drawing.Color.Empty ;
            this.wizardPageSelectFile.Size = new System.Drawing.Size(522, 308);
            this.wizardPageSelectFile.SubTitle = "Select a file containing the Data Types and Definitions to be imported";
            this.wizardPageSelectFile.TabIndex = 4;
            this.wizardPageSelectFile.Title = "File";
            this.wizardPageSelectFile.ToolTip = "Select a file to be imported";
            // 
            // labelCreating
            // 
            this.labelCreating.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
            this.labelCreating.AutoSize = true;
            this.labelCreating.Location = new System.Drawing.Point(16, 257);
            this.labelCreating.Name = "labelCreating";
            this.labelCreating.Size = new System.Drawing.Size(108, 15);
            this.labelCreating.TabIndex = 10;
            this.labelCreating.Text = "Importing the file...";
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(16, 276);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(494, 18);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar1.TabIndex = 9;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonBrowse.Location = new System.Drawing.Point(435, 19);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
            this.buttonBrowse.TabIndex = 7;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.OnClickBrowseButton);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(13, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(58, 15);
            this.label2.TabIndex = 6;
            this.label2.Text = "Filename:";
            // 
            // textBoxFilename
            // 
            this.textBoxFilename.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxFilename.Location = new System.Drawing.Point(77, 20);
            this.textBoxFilename.Name = "textBoxFilename";
            this.textBoxFilename.Size = new System.Drawing.Size(352, 23);
            this.textBoxFilename.TabIndex = 5;
            this.textBoxFilename.TextChanged += new System.EventHandler(this.OnChangedTextBoxFilename);
            // 
            // groupBoxContents
            // 
            this.groupBoxContents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxContents.Controls.Add(this.labelCreated);
            this.groupBoxContents.Controls.Add(this.labelDescription);
            this.groupBoxContents.Controls.Add(this.listBox1);
            this.groupBoxContents.GroupText = "File contents";
            this.groupBoxContents.Location = new System.Drawing.Point(16, 52);
            this.groupBoxContents.Name = "groupBoxContents";
            this.groupBoxContents.ShowBottomLine = true;
            this.groupBoxContents.Size = new System.Drawing.Size(494, 195);
            this.groupBoxContents.TabIndex = 8;
            this.groupBoxContents.TabStop = false;
            // 
            // labelCreated
            // 
            this.labelCreated.AutoSize = true;
            this.labelCreated.Location = new System.Drawing.Point(3, 72);
            this.labelCreated.Name = "labelCreated";
            this.labelCreated.Size = new System.Drawing.Size(51, 15);
            this.labelCreated.TabIndex = 0;
            this.labelCreated.Text = "Created:";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(3, 36);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(70, 15);
            this.labelDescription.TabIndex = 1;
            this.labelDescription.Text = "Description:";
            // 
            // listBox1
            // 
            this.listBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBox1.BackColor = System.Drawing.SystemColors.Control;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 15;
            this.listBox1.Location = new System.Drawing.Point(10, 120);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(731, 139);
            this.listBox1.TabIndex = 2;
            // 
            // wizardPageResults
            // 
            this.wizardPageResults.CaptionTitle = "Import results";
            this.wizardPageResults.Controls.Add(this.splitContainer1);
            this.wizardPageResults.FullPage = false;
            this.wizardPageResults.InactiveBackColor = System.Drawing.Color.Empty ;
            this.wizardPageResults.InactiveTextBackColor = System.Drawing.Color.Empty ;
            this.wizardPageResults.InactiveTextColor = System.Drawing.Color.Empty ;
            this.wizardPageResults.Location = new System.Drawing.Point(0, 0);
            this.wizardPageResults.Name = "wizardPageResults";
            this.wizardPageResults.SelectBackColor = System.Drawing.Color.Empty ;
            this.wizardPageResults.Selected = false;
            this.wizardPageResults.SelectTextBackColor = System.Drawing.Color.Empty ;
            this.wizardPageResults.SelectTextColor = System.Drawing.Color.Empty ;
            this.wizardPageResults.Size = new System.Drawing.Size(522, 308);
            this.wizardPageResults.SubTitle = "Import results";
            this.wizardPageResults.TabIndex = 0;
            this.wizardPageResults.Title = "Import results";
            this.wizardPageResults.ToolTip = "Import results";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.listViewLibraryFiles);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.treeListViewResults);
            this.splitContainer1.Size = new System.Drawing.Size(522, 308);
            this.splitContainer1.SplitterDistance = 185;
            this.splitContainer1.TabIndex = 4;
            // 
            // listViewLibraryFiles
            // 
            this.listViewLibraryFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewLibraryFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader8,
            this.columnHeader3});
            this.listViewLibraryFiles.FullRowSelect = true;
            this.listViewLibraryFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewLibraryFiles.Location = new System.Drawing.Point(3, 27);
            this.listViewLibraryFiles.Name = "listViewLibraryFiles";
            this.listViewLibraryFiles.Size = new System.Drawing.Size(177, 278);
            this.listViewLibraryFiles.TabIndex = 1;
            this.listViewLibraryFiles.UseCompatibleStateImageBehavior = false;
            this.listViewLibraryFiles.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Original name";
            this.columnHeader1.Width = 80;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Imported name";
            this.columnHeader2.Width = 99;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Locale";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Description";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Library files:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "Data Types and Definitions:";
            // 
            // treeListViewResults
            // 
            this.treeListViewResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeListViewResults.BackColor = System.Drawing.SystemColors.Window;
            this.treeListViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer1 = new TreeListViewItemCollection.TreeListViewItemCollectionComparer();
            treeListViewItemCollectionComparer1.Column = 0;
            treeListViewItemCollectionComparer1.SortOrder = System.Windows.Forms.SortOrder.None;
            this.treeListViewResults.Comparer = treeListViewItemCollectionComparer1;
            this.treeListViewResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.treeListViewResults.Location = new System.Drawing.Point(6, 27);
            this.treeListViewResults.Name = "treeListViewResults";
            this.treeListViewResults.Size = new System.Drawing.Size(318, 278);
            this.treeListViewResults.SmallImageList = this.imageList1;
            this.treeListViewResults.Sorting = System.Windows.Forms.SortOrder.None;
            this.treeListViewResults.TabIndex = 3;
            this.treeListViewResults.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "Locale";
            this.columnHeader4.Width = 65;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Type";
            this.columnHeader5.Width = 79;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Original name";
            this.columnHeader6.Width = 92;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Imported name";
            this.columnHeader7.Width = 90;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "CheckGreen.gif");
            this.imageList1.Images.SetKeyName(1, "Error.gif");
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "qkx";
            this.openFileDialog1.Filter = "QKB export files|*.qkx|All files|*.*";
            this.openFileDialog1.Title = "Import file selection";
            // 
            // importThread
            // 
            this.importThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDoWorkImportThread);
            this.importThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnCompletedImportThread);
            // 
            // ImportWizardForm
            // 
            this.ClientSize = new System.Drawing.Size(522, 410);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImportWizardForm";
            this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Plain;
            this.Text = "Import from a file";
            this.Load += new System.EventHandler(this.ImportWizardForm_Load);
            this.wizardPageSelectFile.ResumeLayout(false);
            this.wizardPageSelectFile.PerformLayout();
            this.groupBoxContents.ResumeLayout(false);
            this.groupBoxContents.PerformLayout();
            this.wizardPageResults.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The progress bar and its label stay hidden until an import runs.
        /// </summary>
        public ImportWizardForm(Qkb q)
        {
            InitializeComponent();
            qkb = q;
            progressBar1.Visible = false;
            labelCreating.Visible = false;
            Files = new List<string>();
        }

        /// <summary>
        /// Import target handed to the worker through ImportArguments.
        /// </summary>
        private Qkb qkb;

        /// <summary>
        /// The filename box is empty at load, so this leaves Next disabled until a file has been
        /// read.
        /// </summary>
        private void ImportWizardForm_Load(object sender, EventArgs e)
        {

            ValidateSelectFilePage();
        }

        /// <summary>
        /// Pages are matched by the Name strings set in InitializeComponent, so renaming a page
        /// there silently stops its validation from running.
        /// </summary>
        private void WizardControlField_WizardPageEnter(WizardPage wp, Crownwood.DotNetMagic.Controls.WizardControl wc)
        {
            if (wp.Name == "wizardPageSelectFile")
            {
                ValidateSelectFilePage();
            }
            else if (wp.Name == "wizardPageResults")
            {
                ValidateResultsPage();
            }
        }

        /// <summary>
        /// Finish stays off on this page. Next needs a filename and a non-empty created label.
        /// Every rejection path in LoadImportFile clears that label, so an empty name, a bad
        /// suffix, a missing file or missing metadata all keep Next disabled.
        /// </summary>
        private void ValidateSelectFilePage()
        {
            this.WizardControlField.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.No;

            if (textBoxFilename.Text.Length > 0 && labelCreated.Text.Length > 0)
                this.WizardControlField.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.Yes;
            else
                this.WizardControlField.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;
        }

        /// <summary>
        /// RestoreDirectory makes the dialog put the process's current directory back when it
        /// closes.
        /// </summary>
        private void OnClickBrowseButton(object sender, EventArgs e)
        {
            openFileDialog1.RestoreDirectory = true;
    
            DialogResult rc;
            rc = openFileDialog1.ShowDialog(this);
            if (rc != DialogResult.OK)
                return;
    
            // display selected library filepath and load import contents
            textBoxFilename.Text = openFileDialog1.FileName;
        }

        /// <summary>
        /// Runs on every change to the box, including each typed character. While a path such as
        /// "C:\a.qk" is partly typed, it fails the suffix check and only the description label
        /// changes.
        /// </summary>
        private void OnChangedTextBoxFilename(object sender, EventArgs e)
        {
            // load contents from new file
            this.Cursor = Cursors.WaitCursor;
            LoadImportFile(textBoxFilename.Text);
            this.Cursor = Cursors.Default;

            ValidateSelectFilePage();
        }

        /// <summary>
        /// Previews an import file without importing it. Validation failures are reported in the
        /// description label. Failures in copying, unzipping or parsing are caught and shown as a
        /// warning.
        /// </summary>
        private void LoadImportFile(string filename)
        {
            try
            {
                // Cleared first so stale entries from the previous file never remain, whichever
                // exit is taken.
                listBox1.Items.Clear();

                // exit now if empty filename
                if (filename.Length == 0)
                {
                    labelDescription.Text = string.Empty;
                    labelCreated.Text = string.Empty;
                    return;
                }

                // check filename
                if (!filename.EndsWith(".qkx"))
                {
                    labelDescription.Text = "Import file must end with .qkx";
                    labelCreated.Text = string.Empty;
                    return;
                }

                if (!File.Exists(filename))
                {
                    labelDescription.Text = "Import file not found";
                    labelCreated.Text = string.Empty;
                    return;
                }

                // read working folder
                string workingpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Environment, SettingDictionary.SettingKey.WorkingPath);
                if (!workingpath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    workingpath += Path.DirectorySeparatorChar;

                // change to working folder
                string prevfolder = Directory.GetCurrentDirectory();
                Directory.SetCurrentDirectory(workingpath);

                // make tempidrectory to work in
                string thisfolder = DateTime.Now.ToString("yyMMddHHmmss") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(thisfolder);
                try
                {
                Directory.SetCurrentDirectory(thisfolder);

                // copy import file to working location
                string importfile = workingpath + thisfolder + "import.zip";
                File.Copy(filename, importfile);

                // extract import file
                using (ZipFile zip = ZipFile.Read("import.zip"))
                {
                    ExtractArchive(zip, ".");
                }

                // check for metadata.xml file
                string[] mdfiles = Directory.GetFiles(".", "metadata.xml", SearchOption.AllDirectories);
                if (mdfiles.Length == 0)
                {
                    labelDescription.Text = "Metadata missing";
                    labelCreated.Text = string.Empty;
                }
                else
                {
                    string description = string.Empty;
                    string created = string.Empty;
                    Dictionary<string, LibraryType> libs = null;
                    List<KeyValuePair<string, LibraryType>> names = null;
                    StringCollection locales = null;
                    StringCollection exporteditems = null;
                    string qkbtype = string.Empty;
                    string qkbversion = string.Empty;

                    // Any exception here, such as a malformed element order or an unknown type
                    // name, skips the labels and goes through the finally block to the outer
                    // warning.
                    ReadMetadata(mdfiles[0], out description, out created, out libs, out names, out locales, out exporteditems, out qkbtype, out qkbversion);

                    labelDescription.Text = "Description: " + description;
                    labelCreated.Text = "Created at " + created;

                    foreach (string exportitem in exporteditems)
                    {
                        listBox1.Items.Add(exportitem);
                    }

                    // Library entries are listed after the data type and definition lines, each
                    // prefixed by the library type's enum description.
                    foreach (KeyValuePair<string, LibraryType> key in names)
                    {
                        listBox1.Items.Add(Program.GetEnumDescription(key.Value) + ": " + key.Key);
                    }
                }

                }
                finally
                {
                // teardown working directory
                Directory.SetCurrentDirectory(prevfolder);
                Directory.Delete(workingpath + thisfolder, true);
                }
            }
            catch (Exception ex)
            {
                PopupMessageBox.Warning("The import process failed\r\n\r\n" + ex.Message);
            }
        }

        /// <summary>
        /// Every entry's resolved path is checked before anything is written, so one bad entry
        /// stops the whole extraction. The base gets a trailing separator so that a sibling such as
        /// "C:\work\tmp2\" cannot pass as inside "C:\work\tmp". For example, "..\x.txt" under
        /// "C:\work\tmp\" resolves to "C:\work\x.txt" and throws.
        /// </summary>
        private static void ExtractArchive(ZipFile zip, string folder)
        {
            string basepath = Path.GetFullPath(folder);
            if (!basepath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basepath += Path.DirectorySeparatorChar;

            foreach (ZipEntry entry in zip)
            {
                string target = Path.GetFullPath(Path.Combine(basepath, entry.FileName));
                if (!target.StartsWith(basepath, StringComparison.OrdinalIgnoreCase))
                    throw new IOException("Archive entry lies outside the extraction folder: " + entry.FileName);
            }

            zip.ExtractAll(folder);
        }

        /// <summary>
        /// Parses the metadata with a forward-only reader. Description, Datetime and Filename must
        /// follow the root in that order, because ReadElementString throws on any other name.
        /// QKBType and then QKBVersion are optional and are read only where they appear.
        /// </summary>
        private void ReadMetadata(string filename, out string description, out string created, out Dictionary<string, LibraryType> libs, out List<KeyValuePair<string, LibraryType>> names, out StringCollection locales, out StringCollection exporteditems, out string qkbtype, out string qkbversion)
        {
            // initialize defaults
            libs = new Dictionary<string, LibraryType>();
            names = new List<KeyValuePair<string, LibraryType>>();
            locales = new StringCollection();
            exporteditems = new StringCollection();
            qkbtype = string.Empty;
            qkbversion = string.Empty;

            // XmlReader
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.IgnoreWhitespace = true;
            using (XmlReader reader = XmlReader.Create(filename, settings))
            {
                reader.MoveToContent();

                // read root
                reader.ReadStartElement("CustomizeExportFile");

                // read description
                description = reader.ReadElementString("Description");

                // read timestamp
                created = reader.ReadElementString("Datetime");

                // read export filename
                reader.ReadElementString("Filename");

                string locale = string.Empty;
                // Starts as DEFINITION_NONE, so Definition elements met before any Definitions
                // element are listed as data types.
                DefinitionType deftype = DefinitionType.DEFINITION_NONE;  // initialize to something

                // qkb type
                if (reader.Name == "QKBType")
                {
                    qkbtype = reader.ReadElementContentAsString();
                } // if

                // qkb version
                if (reader.Name == "QKBVersion")
                {
                    qkbversion = reader.ReadElementContentAsString();
                } // if

                // read attributes and elements
                while (reader.Read())
                {
                    if (reader.NodeType != XmlNodeType.EndElement)
                    {
                        if (reader.Name == "Lib")
                        {
                            string file = reader.GetAttribute("file");
                            // Enum.Parse throws for an unknown or missing type attribute. libs.Add
                            // throws for a repeated file attribute. Either one aborts the whole
                            // read.
                            LibraryType type = (LibraryType)Enum.Parse(typeof(LibraryType), reader.GetAttribute("type"));

                            // add to existing dictionary
                            libs.Add(file, type);

                            string name = reader.GetAttribute("name");
                            // A Lib without a name attribute is listed under its file attribute.
                            if (name == null)
                                name = file;

                            names.Add(new KeyValuePair<string, LibraryType>(name, type));
                        }
                        else if (reader.Name == "Locale")
                        {
                            // Stays in effect for every following Definition until the next Locale
                            // element.
                            locale = reader.GetAttribute("iso");
                            locales.Add(locale);
                        }
                        else if (reader.Name == "Definitions")
                        {
                            string type = reader.GetAttribute("type");
                            // Also carries over across Locale elements until another Definitions
                            // element replaces it.
                            deftype = (DefinitionType)Enum.Parse(typeof(DefinitionType), type);
                        }
                        else if (reader.Name == "Definition")
                        {
                            // ReadString takes the element's text. For example, with locale "en",
                            // type DEFINITION_NONE and text "Phone", this yields "Data Type: en -
                            // Phone".
                            string content = reader.ReadString();

                            if (deftype == DefinitionType.DEFINITION_NONE)
                            {
                                exporteditems.Add(string.Format("Data Type: {0} - {1}", locale, content));
                            }
                            else
                            {
                                exporteditems.Add(string.Format("Definition: {0} - {1} - {2}", locale, Program.GetEnumDescription(deftype), content));
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// The only Next in the wizard, leaving the file page. Answering No cancels the move.
        /// Otherwise, every wizard button is disabled, so the user cannot act until the results
        /// page sets them again.
        /// </summary>
        private void WizardControlField_NextClick(object sender, CancelEventArgs e)
        {
            // verify with user
            if (DialogResult.No == PopupMessageBox.YesNoQuestion("The file will now be imported.  Would you like to continue?"))
            {
                e.Cancel = true;
                return;
            }

            WizardControlField.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;
            WizardControlField.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.No;
            WizardControlField.EnableCancelButton = Crownwood.DotNetMagic.Controls.Status.No;
            WizardControlField.EnableBackButton = Crownwood.DotNetMagic.Controls.Status.No;
            buttonBrowse.Enabled = false;

            progressBar1.Style = ProgressBarStyle.Marquee;
            progressBar1.Visible = true;
            labelCreating.Visible = true;
            this.Cursor = Cursors.WaitCursor;

            // thread will display any exceptions
            ImportArguments args = new ImportArguments();
            args.Filename = textBoxFilename.Text;
            args.Qkb = qkb;

            // disable vault change event handling during the import
            Vault vault = Vault.Instance();
            // Turned back on by ValidateResultsPage on both its failure and success paths.
            vault.ChangedEventEnabled = false;

            // run qkb import thread, block here until qkb import completes
            importThread.RunWorkerAsync(args);
            // Blocks the Next handler while DoEvents keeps the marquee moving and lets the
            // worker's completion callback run on this thread. The wizard therefore moves to the
            // results page only after result has been stored.
            while (importThread.IsBusy)
            {
                Application.DoEvents();
            }

            progressBar1.Style = ProgressBarStyle.Continuous;
            progressBar1.Visible = false;
            labelCreating.Visible = false;
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Repeats the preview's copy, extract and metadata read, then imports. Errors are shown
        /// and their message goes into args.Error. Whatever happens, the args are returned through
        /// e.Result.
        /// </summary>
        private void OnDoWorkImportThread(object sender, DoWorkEventArgs e)
        {
            Files.Clear();

            ImportArguments args = (ImportArguments)e.Argument;

            try
            {
                // read working folder
                string workingpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Environment, SettingDictionary.SettingKey.WorkingPath);
                if (!workingpath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    workingpath += Path.DirectorySeparatorChar;

                // change to working folder
                string prevfolder = Directory.GetCurrentDirectory();
                Directory.SetCurrentDirectory(workingpath);

                // make tempidrectory to work in
                string thisfolder = DateTime.Now.ToString("yyMMddHHmmss") + Path.DirectorySeparatorChar;
                Directory.CreateDirectory(thisfolder);
                try
                {
                Directory.SetCurrentDirectory(thisfolder);

                // copy import file to working location
                string importfile = workingpath + thisfolder + "import.zip";
                File.Copy(args.Filename, importfile);

                // extract import file
                using (ZipFile zip = ZipFile.Read("import.zip"))
                {
                    ExtractArchive(zip, ".");
                }

                // check for metadata.xml file
                string importpath = string.Empty;

                string[] mdfiles = Directory.GetFiles(".", "metadata.xml", SearchOption.AllDirectories);
                if (mdfiles.Length != 0)
                {
                    // The folder holding the metadata becomes the import root. For example,
                    // ".\export\metadata.xml" gives ".\export\".
                    importpath = mdfiles[0].Replace("metadata.xml", string.Empty);

                    // read metadata
                    string description = string.Empty;
                    string created = string.Empty;
                    Dictionary<string, LibraryType> libs = null;
                    List<KeyValuePair<string, LibraryType>> names = null;
                    StringCollection locales = null;
                    StringCollection exporteditems = null;
                    string qkbtype = string.Empty;
                    string qkbversion = string.Empty;

                    ReadMetadata(mdfiles[0], out description, out created, out libs, out names, out locales, out exporteditems, out qkbtype, out qkbversion);

                    // import files
                    Dictionary<string, Dictionary<string, string>> copies = null;
                    List<ImportLogLocale> result = null;
                    try
                    {
                        // import
                        args.Qkb.Import(importpath, qkbtype, qkbversion, libs, locales, Resources.Copy_of, string.Empty, out copies, out result);
                        args.Copies = copies;
                        args.Result = result;
                        args.Error = string.Empty;
                    }
                    catch (BFExceptionSingle es)
                    {
                        PopupMessageBox.Error("Failure during import", es);
                        args.Error = es.Message;
                    }
                    catch (Exception ex)
                    {
                        PopupMessageBox.Error("Failure during import", ex);
                        args.Error = ex.Message;
                    }
                }

                }
                finally
                {
                // teardown working directory
                Directory.SetCurrentDirectory(prevfolder);
                Directory.Delete(workingpath + thisfolder, true);
                }
            }
            catch (Exception ex)
            {
                PopupMessageBox.Error("Failure during import", ex);
                args.Error = ex.Message;
            }

            e.Result = args;
        }

        private void OnCompletedImportThread(object sender, RunWorkerCompletedEventArgs e)
        {
            // This is the only place result is assigned. The Next handler's wait loop ensures it
            // has run before the results page is entered.
            result = (ImportArguments)e.Result;
        }

        /// <summary>
        /// The results page offers only Finish, so it is impossible to go back and import the same
        /// selection again.
        /// </summary>
        private void ValidateResultsPage()
        {
            WizardControlField.EnableFinishButton = Crownwood.DotNetMagic.Controls.Status.Yes;
            WizardControlField.EnableCancelButton = Crownwood.DotNetMagic.Controls.Status.No;
            WizardControlField.EnableBackButton = Crownwood.DotNetMagic.Controls.Status.No;
            WizardControlField.EnableNextButton = Crownwood.DotNetMagic.Controls.Status.No;

            // On error, both lists are left empty and ImportCompleted is not set, but vault change
            // events are still turned back on.
            if (result.Error.Length > 0)
            {
                // Fail
                PopupMessageBox.Warning("The import process was not completed successfully.");
                Vault.Instance().ChangedEventEnabled = true;
                return;
            }

            if (result.Copies != null)
            {
                Vault vault = Vault.Instance();
                // Refresh runs before GetFileDescription is asked about the imported names below.
                vault.Refresh();

                // display copied library files
                foreach (KeyValuePair<string, Dictionary<string, string>> kvp in result.Copies)
                {
                    string description = string.Empty;
                    // Each row starts with the key as the original name. Each inner pair adds the
                    // imported name, the locale key and the vault description, matching the four
                    // column headers.
                    ListViewItem item = listViewLibraryFiles.Items.Add(kvp.Key);
                    foreach (KeyValuePair<string, string> subs in kvp.Value)
                    {
                        item.SubItems.Add(subs.Value);
                        item.SubItems.Add(subs.Key);
                        vault.GetFileDescription(subs.Value, ref description);
                        item.SubItems.Add(description);
                        Files.Add(subs.Value);
                    }
                }
            }

            // display import result log
            if (result.Result != null)
            {
                // One parent row per locale. For example, Locale "fr" with SrcLocale "en" shows
                // "fr (en)". A failed locale uses the error image at index 1 and appends its
                // reason after a colon.
                foreach (ImportLogLocale locale in result.Result)
                {
                    string label = locale.Locale;
                    // if locale and srclocale are not the same
                    if (locale.Locale != locale.SrcLocale)
                        label += " (" + locale.SrcLocale + ")";

                    TreeListViewItem item = treeListViewResults.Items.Add(label);
                    if (locale.Success)
                    {
                        item.ImageIndex = 0;
                    }
                    else
                    {
                        item.ImageIndex = 1;
                        item.Text += ": " + locale.Reason;
                    }

                    foreach (KeyValuePair<DefinitionType, Dictionary<string, string>> defs in locale.Defs)
                    {
                        foreach (KeyValuePair<string, string> def in defs.Value)
                        {
                            // Child rows leave the Locale column blank and fill Type, Original
                            // name and Imported name. DEFINITION_NONE is shown as "Datatype".
                            TreeListViewItem subitem = item.Items.Add(string.Empty);
                            if (defs.Key == DefinitionType.DEFINITION_NONE)
                            {
                                subitem.SubItems.Add("Datatype");
                            }
                            else
                            {
                                subitem.SubItems.Add(Program.GetEnumDescription(defs.Key));
                            }
                            subitem.SubItems.Add(def.Key);
                            subitem.SubItems.Add(def.Value);
                        }
                    }
                }
            }

            treeListViewResults.ExpandAll();

            PopupMessageBox.Info("Import process complete");

            ImportCompleted = true;

            // enable vault change event handling
            Vault vault0 = Vault.Instance();
            vault0.ChangedEventEnabled = true;
        }

        /// <summary>
        /// Outcome copied back from the worker and read only by ValidateResultsPage.
        /// </summary>
        private ImportArguments result;

        /// <summary>
        /// Cancel also sets ImportCompleted. Cancel is disabled once an import starts, so this
        /// applies only to the file page.
        /// </summary>
        private void WizardControlField_CancelClick(object sender, EventArgs e)
        {
            ImportCompleted = true;
        }

    }
}
