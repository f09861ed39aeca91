using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Crownwood.DotNetMagic.Forms;
using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Docking;
using Crownwood.DotNetMagic.Common;
using FendeVel.BlueFusionPP;
using System.Collections.Generic;
using System.IO;
using SettingKey = FendeVel.CustMan.SettingDictionary.SettingKey;
using System.Collections.Specialized;
using FendeVel.Windows.Forms;
using Microsoft.Win32;
using Ionic.Zip;

namespace FendeVel.CustMan.Wizard {
	/// <summary>
	/// Wizard to export selected parts of a QKB.
	/// </summary>
	public class ExportWizardForm : WizardDialog
	{
		/// <summary>
		/// Designer required variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Select items page.
		/// </summary>
		private WizardPage wizardPageSelectItems;

		/// <summary>
		/// Select target page.
		/// </summary>
		private WizardPage wizardPageSelectTarget;

		/// <summary>
		/// Browse button for selecting target file.
		/// </summary>
		private Button buttonBrowse;

		/// <summary>
		/// Target filename label.
		/// </summary>
		private Label label2;

		/// <summary>
		/// Target description label.
		/// </summary>
		private Label label1;

		/// <summary>
		/// Target filename text box.
		/// </summary>
		private TextBox textBoxFilename;

		/// <summary>
		/// Target description textbox.
		/// </summary>
		private TextBox textBoxDescription;

		/// <summary>
		/// The save file dialog.
		/// </summary>
		private SaveFileDialog saveFileDialog1;

		/// <summary>
		/// The TreeView control for seting items selection.
		/// </summary>
		private TreeControlEx treeViewItems;

		#region Thread vars
		private BackgroundWorker exportThread;
		#endregion

		/// <summary>
		/// Export incomplete or failure progress bar.
		/// </summary>
		private System.Windows.Forms.ProgressBar progressBar1;

		/// <summary>
		/// Creating export file... label.
		/// </summary>
		private System.Windows.Forms.Label labelCreating;

		/// <summary>
		/// Qkb to use.
		/// </summary>
		private Qkb qkb = null;

		/// <summary>
		/// Export arguments structure.
		/// </summary>
		private struct ExportArguments
		{
			/// <summary>
			/// Description.
			/// </summary>
			public string Description;

			/// <summary>
			/// Output filename.
			/// </summary>
			public string Filename;

			/// <summary>
			/// Date and time.
			/// </summary>
			public string Datetime;

			/// <summary>
			/// List of selected datatypes.
			/// </summary>
			public List<Datatype> Datatypes;

			/// <summary>
			/// List of selected definitions.
			/// </summary>
			public List<Definition> Definitions;

			/// <summary>
			/// List of copied libraries.
			/// </summary>
			public Dictionary<string, LibraryType> Libs;

			/// <summary>
			/// List of copied, populated and tabled definitions.
			/// </summary>
			public Dictionary<string, Dictionary<DefinitionType, StringCollection>> Logs;

			/// <summary>
			/// Temporary zip file name.
			/// </summary>
			public string TempZipName;

			/// <summary>
			/// Export error.
			/// </summary>
			public string Error;
		}

		/// <summary>
		/// Export results.
		/// </summary>
		private ExportArguments results;

		/// <summary>
		/// Results page.
		/// </summary>
		private WizardPage wizardPageResults;

		/// <summary>
		/// Results treelistview.
		/// </summary>
		private System.Windows.Forms.TreeListView treeListViewResults;

		/// <summary>
		/// Locale colunmheader.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader4;

		/// <summary>
		/// Type columnheader.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader5;

		/// <summary>
		/// Name columnheader.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader6;

		/// <summary>
		/// Results files listview.
		/// </summary>
		private System.Windows.Forms.ListView listViewLibraryFiles;

		/// <summary>
		/// Description colunmheader.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader1;

		/// <summary>
		/// Library type colunmheader.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeader2;

		/// <summary>
		/// Library files title.
		/// </summary>
		private System.Windows.Forms.Label label3;

		/// <summary>
		/// Data types and definitions title.
		/// </summary>
		private System.Windows.Forms.Label label4;

		/// <summary>
		/// Results imagelist.
		/// </summary>
		private System.Windows.Forms.ImageList imageList1;

		/// <summary>
		/// Flagicons object.
		/// </summary>
		private FlagIcons flagicons;

		/// <summary>
		/// Checked datatypes list.
		/// </summary>
		private List<Datatype> checkeddatatypes = new List<Datatype>();

		/// <summary>
		/// Checked definitions list.
		/// </summary>
		private List<Definition> checkeddefinitions = new List<Definition>();

		/// <summary>
		/// Stop the events from occurning after the tree is checked.
		/// </summary>
		private bool disableafterchecktreeitems = false;

		/// <summary>
		/// Select / unselect all checkbox.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBoxSelectAll;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="q">Qkb reference.</param>
		/// <param name="fi">Flagicons reference.</param>
		public ExportWizardForm(Qkb q, FlagIcons fi) 
		{
			InitializeComponent();
			qkb = q;
			flagicons = fi;
			
			// Flagicons
			treeViewItems.ImageList = flagicons.GetFlagImages();
			
			// Hide progress bar and label
			progressBar1.Visible = false;
			labelCreating.Visible = false;

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer treeListViewItemCollectionComparer2 = new System.Windows.Forms.TreeListViewItemCollection.TreeListViewItemCollectionComparer();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportWizardForm));
			this.wizardPageSelectItems = new Crownwood.DotNetMagic.Controls.WizardPage();
			this.checkBoxSelectAll = new System.Windows.Forms.CheckBox();
			this.treeViewItems = new Crownwood.DotNetMagic.Controls.TreeControlEx();
			this.wizardPageSelectTarget = new Crownwood.DotNetMagic.Controls.WizardPage();
			this.labelCreating = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxFilename = new System.Windows.Forms.TextBox();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.exportThread = new System.ComponentModel.BackgroundWorker();
			this.wizardPageResults = new Crownwood.DotNetMagic.Controls.WizardPage();
			this.treeListViewResults = new System.Windows.Forms.TreeListView();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.listViewLibraryFiles = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.wizardPageSelectItems.SuspendLayout();
			this.wizardPageSelectTarget.SuspendLayout();
			this.wizardPageResults.SuspendLayout();
			this.SuspendLayout();
			// 
			// _panelTop
			// 
			this.WizardControlField.HeaderPanel.BackColor = System.Drawing.SystemColors.Control;
			this.WizardControlField.HeaderPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.WizardControlField.HeaderPanel.Location = new System.Drawing.Point(0, 0);
			this.WizardControlField.HeaderPanel.Name = "_panelTop";
			this.WizardControlField.HeaderPanel.Size = new System.Drawing.Size(479, 53);
			this.WizardControlField.HeaderPanel.TabIndex = 1;
			this.WizardControlField.Picture = null;
			this.WizardControlField.SelectedIndex = 0;
			this.WizardControlField.Size = new System.Drawing.Size(479, 418);
			this.WizardControlField.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
			this.WizardControlField.Title = "Export from a QKB";
			// 
			// _panelBottom
			// 
			this.WizardControlField.TrailerPanel.BackColor = System.Drawing.SystemColors.Control;
			this.WizardControlField.TrailerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.WizardControlField.TrailerPanel.Location = new System.Drawing.Point(0, 370);
			this.WizardControlField.TrailerPanel.Name = "_panelBottom";
			this.WizardControlField.TrailerPanel.Size = new System.Drawing.Size(479, 48);
			this.WizardControlField.TrailerPanel.TabIndex = 2;
			this.WizardControlField.WizardPages.AddRange(new Crownwood.DotNetMagic.Controls.WizardPage[] {
            this.wizardPageSelectItems,
            this.wizardPageSelectTarget,
            this.wizardPageResults});
			this.WizardControlField.Load += new System.EventHandler(this.WizardControlField_Load);
			this.WizardControlField.WizardPageEnter += new Crownwood.DotNetMagic.Controls.WizardControl.WizardPageHandler(this.WizardControlField_WizardPageEnter);
			this.WizardControlField.CancelClick += new System.EventHandler(this.WizardControlField_CancelClick);
			this.WizardControlField.NextClick += new System.ComponentModel.CancelEventHandler(this.WizardControlField_NextClick);
			this.WizardControlField.FinishClick += new System.EventHandler(this.WizardControlField_FinishClick);
			// 
			// wizardPageSelectItems
			// 
			this.wizardPageSelectItems.CaptionTitle = "Select items";
			this.wizardPageSelectItems.Controls.Add(this.checkBoxSelectAll);
			this.wizardPageSelectItems.Controls.Add(this.treeViewItems);
			this.wizardPageSelectItems.FullPage = false;
			this.wizardPageSelectItems.InactiveBackColor = System.Drawing.Color.Empty;
			this.wizardPageSelectItems.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.wizardPageSelectItems.InactiveTextColor = System.Drawing.Color.Empty;
			this.wizardPageSelectItems.Location = new System.Drawing.Point(0, 0);
			this.wizardPageSelectItems.Name = "wizardPageSelectItems";
			this.wizardPageSelectItems.SelectBackColor = System.Drawing.Color.Empty;
			this.wizardPageSelectItems.SelectTextBackColor = System.Drawing.Color.Empty;
			this.wizardPageSelectItems.SelectTextColor = System.Drawing.Color.Empty;
			this.wizardPageSelectItems.Size = new System.Drawing.Size(479, 317);
			this.wizardPageSelectItems.SubTitle = "Select QKB items to be exported";
			this.wizardPageSelectItems.TabIndex = 4;
			this.wizardPageSelectItems.Title = "Items";
			this.wizardPageSelectItems.ToolTip = "Select QKB items to be exported";
			// 
			// checkBoxSelectAll
			// 
			this.checkBoxSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left))));
			this.checkBoxSelectAll.AutoSize = true;
			this.checkBoxSelectAll.Location = new System.Drawing.Point(4, 297);
			this.checkBoxSelectAll.Name = "checkBoxSelectAll";
			this.checkBoxSelectAll.Size = new System.Drawing.Size(118, 17);
			this.checkBoxSelectAll.TabIndex = 1;
			this.checkBoxSelectAll.Text = "Select / unselect all";
			this.checkBoxSelectAll.UseVisualStyleBackColor = true;
			this.checkBoxSelectAll.CheckedChanged += new System.EventHandler(this.checkBoxSelectAll_CheckedChanged);
			// 
			// treeViewItems
			// 
			this.treeViewItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.treeViewItems.CheckStates = Crownwood.DotNetMagic.Controls.CheckStates.TwoStateCheck;
			this.treeViewItems.FocusNode = null;
			this.treeViewItems.HotBackColor = System.Drawing.Color.Empty;
			this.treeViewItems.HotForeColor = System.Drawing.Color.Empty;
			this.treeViewItems.Location = new System.Drawing.Point(0, 0);
			this.treeViewItems.Name = "treeViewItems";
			this.treeViewItems.SelectedNode = null;
			this.treeViewItems.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
			this.treeViewItems.Size = new System.Drawing.Size(479, 295);
			this.treeViewItems.TabIndex = 0;
			this.treeViewItems.Text = "treeControl1";
			this.treeViewItems.AfterExpand += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnAfterExpandTreeNode);
			this.treeViewItems.KeyUp += new System.Windows.Forms.KeyEventHandler(this.treeViewItems_KeyUp);
			this.treeViewItems.AfterCollapse += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnAfterCollapseTreeNode);
			this.treeViewItems.AfterCheck += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnAfterCheckTreeItems);
			// 
			// wizardPageSelectTarget
			// 
			this.wizardPageSelectTarget.CaptionTitle = "Select target";
			this.wizardPageSelectTarget.Controls.Add(this.labelCreating);
			this.wizardPageSelectTarget.Controls.Add(this.progressBar1);
			this.wizardPageSelectTarget.Controls.Add(this.buttonBrowse);
			this.wizardPageSelectTarget.Controls.Add(this.label2);
			this.wizardPageSelectTarget.Controls.Add(this.label1);
			this.wizardPageSelectTarget.Controls.Add(this.textBoxFilename);
			this.wizardPageSelectTarget.Controls.Add(this.textBoxDescription);
			this.wizardPageSelectTarget.FullPage = false;
			this.wizardPageSelectTarget.InactiveBackColor = System.Drawing.Color.Empty;
			this.wizardPageSelectTarget.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.wizardPageSelectTarget.InactiveTextColor = System.Drawing.Color.Empty;
			this.wizardPageSelectTarget.Location = new System.Drawing.Point(0, 0);
			this.wizardPageSelectTarget.Name = "wizardPageSelectTarget";
			this.wizardPageSelectTarget.SelectBackColor = System.Drawing.Color.Empty;
			this.wizardPageSelectTarget.Selected = false;
			this.wizardPageSelectTarget.SelectTextBackColor = System.Drawing.Color.Empty;
			this.wizardPageSelectTarget.SelectTextColor = System.Drawing.Color.Empty;
			this.wizardPageSelectTarget.Size = new System.Drawing.Size(479, 317);
			this.wizardPageSelectTarget.SubTitle = "Select target file options";
			this.wizardPageSelectTarget.TabIndex = 5;
			this.wizardPageSelectTarget.Title = "Target";
			this.wizardPageSelectTarget.ToolTip = "Select target file options";
			// 
			// labelCreating
			// 
			this.labelCreating.AutoSize = true;
			this.labelCreating.Location = new System.Drawing.Point(16, 252);
			this.labelCreating.Name = "labelCreating";
			this.labelCreating.Size = new System.Drawing.Size(131, 13);
			this.labelCreating.TabIndex = 6;
			this.labelCreating.Text = "Creating the export file...";
			// 
			// progressBar1
			// 
			this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar1.Location = new System.Drawing.Point(16, 271);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(451, 18);
			this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar1.TabIndex = 5;
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonBrowse.Location = new System.Drawing.Point(392, 49);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 4;
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.OnClickBrowseButton);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 54);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(53, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Filename:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 26);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Description:";
			// 
			// textBoxFilename
			// 
			this.textBoxFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxFilename.Location = new System.Drawing.Point(79, 50);
			this.textBoxFilename.Name = "textBoxFilename";
			this.textBoxFilename.Size = new System.Drawing.Size(307, 21);
			this.textBoxFilename.TabIndex = 1;
			this.textBoxFilename.TextChanged += new System.EventHandler(this.OnChangedTextBoxFilename);
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDescription.Location = new System.Drawing.Point(79, 22);
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.Size = new System.Drawing.Size(388, 21);
			this.textBoxDescription.TabIndex = 0;
			this.textBoxDescription.TextChanged += new System.EventHandler(this.OnTextChangedDescription);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "qkx";
			this.saveFileDialog1.FileName = "export.qkx";
			this.saveFileDialog1.Filter = "QKB export files|*.qkx|All files|*.*";
			this.saveFileDialog1.RestoreDirectory = true;
			this.saveFileDialog1.Title = "Export file selection";
			// 
			// exportThread
			// 
			this.exportThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnDoWorkExportThread);
			this.exportThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnCompletedExportThread);
			// 
			// wizardPageResults
			// 
			this.wizardPageResults.CaptionTitle = "Results";
			this.wizardPageResults.Controls.Add(this.treeListViewResults);
			this.wizardPageResults.Controls.Add(this.listViewLibraryFiles);
			this.wizardPageResults.Controls.Add(this.label4);
			this.wizardPageResults.Controls.Add(this.label3);
			this.wizardPageResults.FullPage = false;
			this.wizardPageResults.InactiveBackColor = System.Drawing.Color.Empty;
			this.wizardPageResults.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.wizardPageResults.InactiveTextColor = System.Drawing.Color.Empty;
			this.wizardPageResults.Location = new System.Drawing.Point(0, 0);
			this.wizardPageResults.Name = "wizardPageResults";
			this.wizardPageResults.SelectBackColor = System.Drawing.Color.Empty;
			this.wizardPageResults.Selected = false;
			this.wizardPageResults.SelectTextBackColor = System.Drawing.Color.Empty;
			this.wizardPageResults.SelectTextColor = System.Drawing.Color.Empty;
			this.wizardPageResults.Size = new System.Drawing.Size(479, 317);
			this.wizardPageResults.SubTitle = "Export results";
			this.wizardPageResults.TabIndex = 6;
			this.wizardPageResults.Title = "Results";
			this.wizardPageResults.ToolTip = "Export results";
			// 
			// treeListViewResults
			// 
			this.treeListViewResults.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right))));
			this.treeListViewResults.BackColor = System.Drawing.SystemColors.Window;
			this.treeListViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6});
			treeListViewItemCollectionComparer2.Column = 0;
			treeListViewItemCollectionComparer2.SortOrder = System.Windows.Forms.SortOrder.None;
			this.treeListViewResults.Comparer = treeListViewItemCollectionComparer2;
			this.treeListViewResults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.treeListViewResults.Location = new System.Drawing.Point(210, 33);
			this.treeListViewResults.Name = "treeListViewResults";
			this.treeListViewResults.Size = new System.Drawing.Size(257, 267);
			this.treeListViewResults.SmallImageList = this.imageList1;
			this.treeListViewResults.Sorting = System.Windows.Forms.SortOrder.None;
			this.treeListViewResults.TabIndex = 7;
			this.treeListViewResults.UseCompatibleStateImageBehavior = false;
			// 
			// columnHeader4
			// 
			this.columnHeader4.Text = "Locale";
			this.columnHeader4.Width = 71;
			// 
			// columnHeader5
			// 
			this.columnHeader5.Text = "Type";
			this.columnHeader5.Width = 80;
			// 
			// columnHeader6
			// 
			this.columnHeader6.Text = "Name";
			this.columnHeader6.Width = 98;
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "locale.gif");
			// 
			// listViewLibraryFiles
			// 
			this.listViewLibraryFiles.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.listViewLibraryFiles.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.listViewLibraryFiles.FullRowSelect = true;
			this.listViewLibraryFiles.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewLibraryFiles.Location = new System.Drawing.Point(12, 33);
			this.listViewLibraryFiles.Name = "listViewLibraryFiles";
			this.listViewLibraryFiles.Size = new System.Drawing.Size(192, 267);
			this.listViewLibraryFiles.TabIndex = 5;
			this.listViewLibraryFiles.UseCompatibleStateImageBehavior = false;
			this.listViewLibraryFiles.View = System.Windows.Forms.View.Details;
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Description";
			this.columnHeader1.Width = 80;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Library type";
			this.columnHeader2.Width = 99;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 17);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(66, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "Library files:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(207, 17);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(140, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Data Types and Definitions:";
			// 
			// ExportWizardForm
			// 
			this.ClientSize = new System.Drawing.Size(479, 418);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ExportWizardForm";
			this.Style = Crownwood.DotNetMagic.Common.VisualStyle.Office2003;
			this.Text = "Export from a QKB";
			this.wizardPageSelectItems.ResumeLayout(false);
			this.wizardPageSelectItems.PerformLayout();
			this.wizardPageSelectTarget.ResumeLayout(false);
			this.wizardPageSelectTarget.PerformLayout();
			this.wizardPageResults.ResumeLayout(false);
			this.wizardPageResults.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// First time wizard page setup.
		/// </summary>
		/// <param name="sender">Sending control.</param>
		/// <param name="e">Event arguments.</param>
		private void WizardControlField_Load(object sender, System.EventArgs e)
		{

			// Add locales to tree
			List<Locale> locales = qkb.GetLoadedLocales(false);
			foreach(Locale locale in locales) {
				
				// Add locale
				Node localenode = new Node(locale.GetDescription());
				// Locale nodes are never added to the checked lists, because the check handler
				// only collects Datatype and direct Definition subclasses.
				localenode.Tag = locale;		// easier when removing data types from the list
				localenode.CheckStates = NodeCheckStates.Unchecked;
				if(locale.GetLocaleType()==LocaleType.LOCALE_COUNTRY) {
					// Image indexes refer to the list from flagicons.GetFlagImages(); only country
					// locales get a flag looked up by ISO name.
					localenode.ImageIndex = FlagIcons.GetFlagIndex(locale.GetISOName());
				} else {
					localenode.ImageIndex = 4;
				}
				treeViewItems.Nodes.Add(localenode);

				// Add datatypes (User and library)
				List<Datatype> datatypes = locale.GetDatatypes(true);
				foreach(Datatype datatype in datatypes) {
					Node datatypenode = new Node(datatype.GetName());
					datatypenode.Tag = datatype;
					Locale loc = datatype.GetLocale();
					// A data type without a locale and one of any other locale type share the same
					// image.
					if(loc==null)
						datatypenode.ImageIndex = 9;
					else {
						LocaleType type = loc.GetLocaleType();
						if(type==LocaleType.LOCALE_LANGUAGE)
							datatypenode.ImageIndex = 10;
						else if(type==LocaleType.LOCALE_ENCODING)
							datatypenode.ImageIndex = 11;
						else if(type==LocaleType.LOCALE_COUNTRY)
							datatypenode.ImageIndex = 12;
						else
							datatypenode.ImageIndex = 9;
					}
					treeViewItems.InsertSorted(localenode, datatypenode);

					// Add definitions (tree below datatype)
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_GENDER, datatypenode);
					// LoadDefinitions adds nothing for a type with no definitions, so a data type
					// shows only the groups it actually has.
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_GUESS_LANGUAGE, datatypenode);
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_PARSE, datatypenode);
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_CASE, datatypenode);
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_EXTRACTION, datatypenode);
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_IDENTIFICATION, datatypenode);
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_MATCH, datatypenode);
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_GUESS_LOCALE, datatypenode);
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_STANDARDIZATION, datatypenode);
					LoadDefinitions(locale, datatype, DefinitionType.DEFINITION_ANALYSIS, datatypenode);
				}

				// Expand locales
				localenode.Expand();
			}

			// Nothing is checked yet, so Next starts disabled.
			ValidateSelectItemsPage();
		}

		/// <summary>
		/// Load a definition into the tree.
		/// </summary>
		/// <param name="locale">Locale reference.</param>
		/// <param name="datatype">Datatype reference.</param>
		/// <param name="definitiontype">Definition type.</param>
		/// <param name="datatypenode">Datatype tree node.</param>
		private void LoadDefinitions(Locale locale, Datatype datatype, DefinitionType definitiontype, Node datatypenode)
		{

			// Get definitions
			List<Definition> defs = locale.GetDefinitions(datatype, definitiontype, true);

			// Return if nothing found
			if(defs.Count==0)
				return;

			// Add top level node
			Node deftypenode = new Node(Program.GetEnumDescription(definitiontype));
			// Group nodes start on image 21; the expand and collapse handlers swap only 20 and 21,
			// so these are the only nodes whose image changes. Data type images (9 to 12) and
			// definition images (14 to 17) are never touched.
			deftypenode.ImageIndex = 21;
			deftypenode.CheckStates = NodeCheckStates.Unchecked;
			treeViewItems.InsertSorted(datatypenode, deftypenode);
			
			foreach(Definition def in defs) {
				Node node = new Node(def.GetName());
				node.Tag = def;
				Locale loc = def.GetLocale();
				// Used when the definition has no locale or its locale type is none of the three
				// below.
				int imageindex = 14;
				if(loc!=null) {
					LocaleType type = loc.GetLocaleType();
					if(type==LocaleType.LOCALE_LANGUAGE)
						imageindex = 15;
					else if(type==LocaleType.LOCALE_ENCODING)
						imageindex = 16;
					else if(type==LocaleType.LOCALE_COUNTRY)
						imageindex = 17;
				}
				node.ImageIndex = imageindex;
				treeViewItems.InsertSorted(deftypenode, node);
			}
		}

		/// <summary>
		/// Wizard page activated.
		/// </summary>
		/// <param name="wp">Wizard page.</param>
		/// <param name="wc">Wizard page control.</param>
		private void WizardControlField_WizardPageEnter(WizardPage wp, WizardControl wc)
		{
			
			// Choosing the data type and definitions to be exported
			if(wp.Name=="wizardPageSelectItems") {
				// Pages are matched by their Name strings from InitializeComponent; renaming a
				// page there needs the same change here.
				ValidateSelectItemsPage();
			}
			
			// Choosing the target file
			else if(wp.Name=="wizardPageSelectTarget") {
				ValidateSelectTargetPage();
			}
			
			// View results
			else if(wp.Name=="wizardPageResults") {

				// Validate results
				ValidateResultsPage();
			}
		}

		/// <summary>
		/// Tree item checked and unchecked.
		/// </summary>
		/// <param name="tc">Tree contorl.</param>
		/// <param name="e">Node event arguments.</param>
		private void OnAfterCheckTreeItems(TreeControl tc, NodeEventArgs e)
		{
			// Stop the events from occurning
			if(disableafterchecktreeitems)
				return;

			// Checked
			if(e.Node.Checked) {

				// Add the data type or the definition to Datatypes or Definitions
				
				if(e.Node.Tag!=null) {

					// Add data type
					if(e.Node.Tag.GetType().Equals(typeof(FendeVel.BlueFusionPP.Datatype))) {
						// Checking a data type checks every definition under it. These assignments
						// raise this handler again, which is why RecursivelyCheckNodes suppresses
						// it with disableafterchecktreeitems.
						checkeddatatypes.Add((Datatype)e.Node.Tag);
						
						// Loop definition type nodes
						foreach(Node node in e.Node.Nodes) {
							
							// Loop definitions
							foreach(Node node2 in node.Nodes) {

								// Check the node
								node2.Checked = true;
							}
						}

						// Expand the tree
						e.Node.ExpandAll();
					}
				
					// Add definition
					else if(e.Node.Tag.GetType().BaseType.Equals(typeof(FendeVel.BlueFusionPP.Definition))) {
						// Matches only types whose direct base is Definition; Definition itself or
						// a deeper subclass would not be collected.
						checkeddefinitions.Add((Definition)e.Node.Tag);
					}
				}

				// Check the parents
				if(e.Node.Parent!=null)
					if(e.Node.Parent.Checked==false)
						e.Node.Parent.Checked = true;

			}
			
			// Unchecked
			if(!e.Node.Checked) {
				
				// Remove the data type nor the definition from Datatypes or Definitions
				
				if(e.Node.Tag!=null) {

					// Remove data type
					if(e.Node.Tag.GetType().Equals(typeof(FendeVel.BlueFusionPP.Datatype))) {
						// Remove drops the first matching entry and does nothing if the item is
						// absent.
						checkeddatatypes.Remove((Datatype)e.Node.Tag);
					}
				
					// Remove definition
					else if(e.Node.Tag.GetType().BaseType.Equals(typeof(FendeVel.BlueFusionPP.Definition))) {
						checkeddefinitions.Remove((Definition)e.Node.Tag);
					}
				}

				// Remove childnodes
				foreach(Node node in e.Node.Nodes) {
					// Only direct children are set here; deeper levels are cleared when each
					// child's change raises this handler in turn.
					node.Checked = false;
				}
			}

			// Next is enabled as soon as either list holds an item.
			ValidateSelectItemsPage();
		}

		/// <summary>
		/// Do validatation for the whole page based on checkeditems.
		/// </summary>
		private void ValidateSelectItemsPage()
		{
			WizardControlField.EnableCancelButton = Status.Enabled;
			// Back stays disabled on the first page.
			WizardControlField.EnableBackButton = Status.Disabled;
			WizardControlField.EnableFinishButton = Status.Disabled;
			if(checkeddatatypes.Count>0 || checkeddefinitions.Count>0)
				WizardControlField.EnableNextButton = Status.Enabled;
			else
				WizardControlField.EnableNextButton = Status.Disabled;
		}

		/// <summary>
		/// Do validatation for the whole select target page.
		/// </summary>
		private void ValidateSelectTargetPage()
		{
			WizardControlField.EnableCancelButton = Status.Enabled;
			WizardControlField.EnableBackButton = Status.Enabled;
			WizardControlField.EnableFinishButton = Status.Disabled;
			// Both fields are required; text of only blanks counts as filled.
			if(textBoxDescription.Text.Length==0 || textBoxFilename.Text.Length==0)
				WizardControlField.EnableNextButton = Status.Disabled;
			else
				WizardControlField.EnableNextButton = Status.Enabled;
		}
		
		/// <summary>
		/// Do validatation for the whole results page.
		/// </summary>
		private void ValidateResultsPage()
		{
			// The export has already run when this page is shown; Finish copies the temporary zip
			// to the target.
			WizardControlField.EnableCancelButton = Status.Disabled;
			WizardControlField.EnableBackButton = Status.Enabled;
			WizardControlField.EnableNextButton = Status.Disabled;
			WizardControlField.EnableFinishButton = Status.Enabled;

			// Check for an error
			if(results.Error.Length>0) {
				// On a failed export Libs and Logs are null, so returning here keeps the lists
				// from being read.
				PopupMessageBox.Warning("An error occurred while creating export file:\r\n\r\n" + results.Error);
				return;
			}
			
			// Libraryfiles
			Vault vault = Vault.Instance();
			listViewLibraryFiles.Items.Clear();
			foreach(KeyValuePair<string, LibraryType> entry in results.Libs) {
				string description = string.Empty;
				// The description comes back by ref; if the vault leaves it unchanged an empty
				// text is shown.
				vault.GetFileDescription(entry.Key, ref description);
				listViewLibraryFiles.Items.Add(description).SubItems.Add(Program.GetEnumDescription(entry.Value));
			}
			
			// Copied, populated and tabled
			treeListViewResults.Items.Clear();
			foreach(KeyValuePair<string, Dictionary<DefinitionType, StringCollection>> localerow in results.Logs) {
				// Each locale key becomes a top-level row; child rows leave the locale column
				// empty.
				TreeListViewItem locale = treeListViewResults.Items.Add(localerow.Key);
				foreach(KeyValuePair<DefinitionType, StringCollection> typerow in localerow.Value) {
					foreach(string defrow in typerow.Value) {
						TreeListViewItem def = locale.Items.Add(string.Empty);
						// Entries logged under DEFINITION_NONE are data types, not definitions.
						if(typerow.Key==DefinitionType.DEFINITION_NONE)
							def.SubItems.Add("Data Type");
						else
							def.SubItems.Add(Program.GetEnumDescription(typerow.Key));
						def.SubItems.Add(defrow);
					}
				}
			}
			
			treeListViewResults.ExpandAll();

		}

		/// <summary>
		/// Click on the Browse button.
		/// </summary>
		/// <param name="sender">Sending object.</param>
		/// <param name="e">Event arguments.</param>
		private void OnClickBrowseButton(object sender, System.EventArgs e) {
			DialogResult dr = saveFileDialog1.ShowDialog(this);
			if(dr!=DialogResult.OK)
				return;
			// Setting Text raises TextChanged, which re-validates the page.
			textBoxFilename.Text = saveFileDialog1.FileName;
		}

		/// <summary>
		/// Changed target filename.
		/// </summary>
		/// <param name="sender">Sending object.</param>
		/// <param name="e">Event arguments.</param>
		private void OnChangedTextBoxFilename(object sender, System.EventArgs e) {
			ValidateSelectTargetPage();
		}
		
		/// <summary>
		/// Changed target description.
		/// </summary>
		/// <param name="sender">Sending object.</param>
		/// <param name="e">Event arguments.</param>
		private void OnTextChangedDescription(object sender, System.EventArgs e) {
			ValidateSelectTargetPage();
		}

		/// <summary>
		/// Occurs when the next button is pressed.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event args.</param>
		private void WizardControlField_NextClick(object sender, CancelEventArgs e)
		{
			// Remove temp file (if any)
			WizardControl wc = (WizardControl)sender;
			// Leaving the items page needs no work; the export runs only when leaving the target
			// page.
			if(wc.SelectedIndex==0)
				return;
			try {
				// A zip from an earlier run (after Back and Next again) is removed first.
				// File.Exists returns false for a null name, so the first run passes straight
				// through.
				if(File.Exists(results.TempZipName))
					File.Delete(results.TempZipName);
			}
			catch(Exception ex) {
				// A failed delete only warns; a new temporary name is made below anyway.
				PopupMessageBox.Warning("Unable to remove the temporary file " + results.TempZipName + "\r\n\r\n" + ex.Message);
			}

			// Set controls
			WizardControlField.EnableFinishButton = Status.Disabled;
			// Application.DoEvents below lets input through while waiting, so every control that
			// could start another export or change its inputs is disabled first.
			WizardControlField.EnableCancelButton = Status.Disabled;
			WizardControlField.EnableBackButton = Status.Disabled;
			WizardControlField.EnableNextButton = Status.Disabled;
			textBoxDescription.Enabled = false;
			textBoxFilename.Enabled = false;
			buttonBrowse.Enabled = false;
			// The worker reports no progress, so a marquee bar is used.
			progressBar1.Style = ProgressBarStyle.Marquee;
			progressBar1.Visible = true;
			labelCreating.Visible = true;
			Cursor = Cursors.WaitCursor;
			
			// Start thread
			ExportArguments ea = new ExportArguments();
			ea.Description = textBoxDescription.Text;
			ea.Filename = textBoxFilename.Text;
			// Formatted with the current culture and written as-is into the metadata.
			ea.Datetime = DateTime.Now.ToString();
			ea.Datatypes = checkeddatatypes;
			ea.Definitions = checkeddefinitions;
			// ExportArguments is a struct; the worker gets a boxed copy, and its changes come back
			// only through e.Result.
			exportThread.RunWorkerAsync(ea);
			
			// Waiting loop
			while(exportThread.IsBusy) {
				// Pumps messages so RunWorkerCompleted, raised on the UI thread, can store results
				// before this handler returns; the Results page entered next reads them.
				Application.DoEvents();
			}
			
			// Reset controls
			progressBar1.Style = ProgressBarStyle.Continuous;
			progressBar1.Visible = false;
			labelCreating.Visible = false;
			textBoxDescription.Enabled = true;
			textBoxFilename.Enabled = true;
			buttonBrowse.Enabled = true;
			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Must use a thread for the export because of huge qkbs.
		/// </summary>
		/// <param name="sender">Sending object.</param>
		/// <param name="e">Event arguments.</param>
		private void OnDoWorkExportThread(object sender, System.ComponentModel.DoWorkEventArgs e) {
			
			// Add vars
			ExportArguments ea = (ExportArguments)e.Argument;
			try {

				// Setup temporary directory
				string workingpath = SettingDictionary.ReadRegistry(SettingDictionary.Section.Environment, SettingDictionary.SettingKey.WorkingPath);
				// Paths below are built by string concatenation, so the working path needs a
				// trailing separator.
				if(!workingpath.EndsWith(Path.DirectorySeparatorChar.ToString()))
					workingpath += Path.DirectorySeparatorChar;
			
				// Save current dir
				string savecurrentdirectory = Directory.GetCurrentDirectory();
			
				// Switch to our working dir
				Directory.SetCurrentDirectory(workingpath);
			
				// Create export directory
				string exportdir = DateTime.Now.ToString("yyMMddHHmmss") + Path.DirectorySeparatorChar;
				// exportdir is relative and resolves against the working path set as current
				// directory above. Its name has one-second resolution.
				Directory.CreateDirectory(exportdir);

				// Export
				Dictionary<string, LibraryType> libs = null;
				Dictionary<string, Dictionary<DefinitionType, StringCollection>> logs = null;
				string qkbtype = string.Empty, qkbversion = string.Empty;
				// The finally removes the export directory and restores the current directory
				// whether or not the export fails; the outer catch then records the message.
				try {
				// libs, logs, qkbtype and qkbversion are filled through ref.
				qkb.Export(exportdir, ea.Datatypes, ea.Definitions, ref libs, ref logs, ref qkbtype, ref qkbversion);
				
				// Write metadata
				WriteMetadata(ea, exportdir, libs, logs, qkbtype, qkbversion);

				// Zip file to target directory
				ea.TempZipName = workingpath + DateTime.Now.ToString("yyMMddHHmmss") + ".zip";
				// The archive stores the files under a folder with the same name as exportdir.
				using(ZipFile zip = new ZipFile(ea.TempZipName)) {
					zip.AddDirectory(exportdir, exportdir);
					zip.Save();
				}
			
				}
				finally {
				// Remove export directory
				try {Directory.Delete(exportdir, true);} catch {}
				
				// Restore current dir
				Directory.SetCurrentDirectory(savecurrentdirectory);
				}
				
				// Return values from this thread
				ea.Libs = libs;
				// The worker's local lists are handed back with the result.
				ea.Logs = logs;
				// Set to empty on success because ValidateResultsPage reads Error.Length.
				ea.Error = string.Empty;
				e.Result = ea;
			}
			
			// Catch error
			catch(Exception ex) {
				// Libs and Logs stay unset here; TempZipName may already hold a name if the
				// failure came after it was assigned.
				ea.Error = ex.Message;
				e.Result = ea;
			}
		}

		/// <summary>
		/// Write the export metadata.
		/// </summary>
		/// <param name="ea">Export arguments.</param>
		/// <param name="folder">Export folder.</param>
		/// <param name="libs">List of libraries with type and qkbtype (shared or core).</param>
		/// <param name="logs">Logged items exported.</param>
		private void WriteMetadata(ExportArguments ea, string folder, Dictionary<string, LibraryType> libs, Dictionary<string, Dictionary<DefinitionType, StringCollection>> logs, string qkbtype, string qkbversion) {
			
			// Save path
			string savepath = folder + "metadata.xml";
			
			// Settings
			System.Xml.XmlWriterSettings settings = new System.Xml.XmlWriterSettings();
			// Four-space indentation and UTF-8 encoding for metadata.xml.
			settings.Indent = true;
			settings.IndentChars = "    ";
			settings.Encoding = System.Text.Encoding.UTF8;

			// Write xml file
			using(System.Xml.XmlWriter wr = System.Xml.XmlWriter.Create(savepath, settings)) {
			
				// Start xml
				wr.WriteStartDocument();
			
				// Start main node
				wr.WriteStartElement("CustomizeExportFile");
			
				// Add description
				wr.WriteElementString("Description", ea.Description);

				// Add datetime
				wr.WriteElementString("Datetime", ea.Datetime);
			
				// Add filename
				wr.WriteElementString("Filename", ea.Filename);
							
				// Write qkbtype
				wr.WriteElementString("QKBType", qkbtype);
				
				// Write qkbversion
				wr.WriteElementString("QKBVersion", qkbversion);
				
				// Libraries
				Vault vault = Vault.Instance();
				wr.WriteStartElement("Libs");
				foreach(KeyValuePair<string, LibraryType> entry in libs) {
					// The file attribute keeps the library key; the name comes from the vault
					// description.
					string filename = entry.Key;
					string name = "";
					vault.GetFileDescription(filename, ref name);
					wr.WriteStartElement("Lib");
					wr.WriteAttributeString("file", filename);
					wr.WriteAttributeString("name", name);
					// Enum names are written via ToString, so renaming LibraryType or
					// DefinitionType members changes the file contents.
					wr.WriteAttributeString("type", entry.Value.ToString());
					wr.WriteEndElement();
				}
				
				// Done with libs
				wr.WriteEndElement();
							
				// Locales
				wr.WriteStartElement("Locales");
				foreach(KeyValuePair<string, Dictionary<DefinitionType, StringCollection>> localerow in logs) {
					wr.WriteStartElement("Locale");
					// The iso attribute holds the locale key from the export log.
					wr.WriteAttributeString("iso", localerow.Key);
					foreach(KeyValuePair<DefinitionType, StringCollection> rowdefinition in localerow.Value) {
						wr.WriteStartElement("Definitions");
						// Data types appear under the DEFINITION_NONE type.
						wr.WriteAttributeString("type", rowdefinition.Key.ToString());
						foreach(string defitem in rowdefinition.Value) {
							wr.WriteElementString("Definition", defitem);
						}
						wr.WriteEndElement();
					}
					wr.WriteEndElement();
				}
				
				// Done with locales
				wr.WriteEndElement();

				// Done with main node
				wr.WriteEndElement();
			
				// Flush
				wr.Flush();		
			}
		}

		/// <summary>
		/// Thread complete.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void OnCompletedExportThread(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e) {
			// The worker catches every exception and always sets Result, so this read does not
			// rethrow and results is replaced on success and failure alike.
			results = (ExportArguments)e.Result;
		}

		/// <summary>
		/// Cancel clicked.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void WizardControlField_CancelClick(object sender, System.EventArgs e) {
			try {
			 	// Cancel may come before any export, so the file may not exist.
			 	if(File.Exists(results.TempZipName))
					File.Delete(results.TempZipName);
			}
			catch(Exception ex) {
				PopupMessageBox.Warning("Unable to remove the temporary file " + results.TempZipName + "\r\n\r\n" + ex.Message);
			}
		}

		/// <summary>
		/// Finish clicked.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void WizardControlField_FinishClick(object sender, EventArgs e) {
			try {
				// Overwrites an existing target; the temporary file is deleted only after the copy
				// succeeds and stays if it fails.
				File.Copy(results.TempZipName, results.Filename, true);
				File.Delete(results.TempZipName);
				PopupMessageBox.Info("Export process complete");
			}
			catch(Exception ex) {
				PopupMessageBox.Warning("Unable to create the output file " + results.Filename + "\r\n\r\n" + ex.Message);
			}
		}

		/// <summary>
		/// Select or unselect all checkbox clicked.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void checkBoxSelectAll_CheckedChanged(object sender, EventArgs e) {
			// Suppresses the AfterCheck handler so its parent and child cascades do not run; this
			// method keeps the checked lists itself.
			disableafterchecktreeitems = true;
			RecursivelyCheckNodes(treeViewItems.Nodes, checkBoxSelectAll.Checked);
			disableafterchecktreeitems = false;
			ValidateSelectItemsPage();
		}

		/// <summary>
		/// Recursively check nodes and add to definitions and datatypes list.
		/// </summary>
		/// <param name="nodes">NodeCollection.</param>
		/// <param name="state">State to check or uncheck.</param>
		private void RecursivelyCheckNodes(NodeCollection nodes, bool state) {
			
			// Loop nodes
			foreach(Node node in nodes) {

				// Check or uncheck the node
				node.Checked = state;

				// Add the data type or the definition to Datatypes or Definitions
				
				// Add
				if(node.Checked==true) {
					if(node.Tag!=null) {

						// Add data type
						if(node.Tag.GetType().Equals(typeof(FendeVel.BlueFusionPP.Datatype))) {
							// Contains avoids duplicates, because items checked one by one are
							// already in the lists.
							if(!checkeddatatypes.Contains((Datatype)node.Tag))
								checkeddatatypes.Add((Datatype)node.Tag);
						}
				
						// Add definition
						else if(node.Tag.GetType().BaseType.Equals(typeof(FendeVel.BlueFusionPP.Definition))) {
							if(!checkeddefinitions.Contains((Definition)node.Tag))
								checkeddefinitions.Add((Definition)node.Tag);
						}
					}
				}
			
				// Remove
				if(node.Checked==false) {
					if(node.Tag!=null) {

						// Remove data type
						if(node.Tag.GetType().Equals(typeof(FendeVel.BlueFusionPP.Datatype))) {
							checkeddatatypes.Remove((Datatype)node.Tag);
						}
				
						// Remove definition
						else if(node.Tag.GetType().BaseType.Equals(typeof(FendeVel.BlueFusionPP.Definition))) {
							checkeddefinitions.Remove((Definition)node.Tag);
						}
					}
				}

				// Loop child nodes
				if(node.Nodes.Count>0)
					RecursivelyCheckNodes(node.Nodes, state);
			}
		}

		/// <summary>
		/// Space key toggles the checkbox.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void treeViewItems_KeyUp(object sender, KeyEventArgs e) {
			// No idea why space bar doesn't automatically work like with a treeview control
			if(e.KeyCode==System.Windows.Forms.Keys.Space && treeViewItems.SelectedNode!=null) {
				// Marked handled so the key is not processed further.
				e.Handled = true;
				treeViewItems.SelectedNode.Checked = !treeViewItems.SelectedNode.Checked;
			}
		}

		/// <summary>
		/// Collapsing node.
		/// </summary>
		/// <param name="tc">Tree control.</param>
		/// <param name="e">Node event arguments.</param>
		private void OnAfterCollapseTreeNode(TreeControl tc, NodeEventArgs e) {
			// Only nodes showing images 20 or 21, the definition group nodes, change image.
			if(e.Node.ImageIndex==20 /*Expanded*/)
				e.Node.ImageIndex = 21 /*Collapsed*/;
		}

		/// <summary>
		/// Expanding node.
		/// </summary>
		/// <param name="tc">Tree control.</param>
		/// <param name="e">Node event arguments.</param>
		private void OnAfterExpandTreeNode(TreeControl tc, NodeEventArgs e) {
			if(e.Node.ImageIndex==21 /*Collapsed*/)
				e.Node.ImageIndex = 20 /*Expanded*/;
		}
	}
}
