using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Crownwood.DotNetMagic.Docking;
using FendeVel.Windows.Forms;
namespace FendeVel.CustMan
{
	/// <summary>
	/// The primary container for all child windows. This is where menu control occurs. 
	/// </summary>
	public partial class MainForm : FormEx
	{	

		protected override string HelpFile()
		{
			return "dfU_Cstm_11000.html";
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) ) 
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.reloadToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.importToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.dataTypesWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.errorLogWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.filesWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.notesWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.testWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.returnToDefaultToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.gridOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.externalToolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.parseDefinitionQuickEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.chopTableEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.grammarEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.phoneticsEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.regexLibraryEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.schemeBuilderToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vocabulToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.mergeToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.diffViewerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
			this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpTopicsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.qKBHelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonOpen = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonSave = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonReload = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonHelp = new System.Windows.Forms.ToolStripButton();
			this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
			this.timerStartup = new System.Windows.Forms.Timer(this.components);
			this.zoomInToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.zoomOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.menuStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.toolStrip1.SuspendLayout();
			this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(632, 24);
			this.menuStrip1.TabIndex = 0;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// fileToolStripMenuItem
			// 
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openToolStripMenuItem,
            this.saveToolStripMenuItem,
            this.reloadToolStripMenuItem,
            this.toolStripSeparator8,
            this.importToolStripMenuItem,
            this.exportToolStripMenuItem,
            this.toolStripSeparator6,
            this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			this.fileToolStripMenuItem.Size = new System.Drawing.Size(35, 20);
			this.fileToolStripMenuItem.Text = "File";
			// 
			// openToolStripMenuItem
			// 
			this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
			this.openToolStripMenuItem.Name = "openToolStripMenuItem";
			this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
			this.openToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.openToolStripMenuItem.Text = "Open";
			this.openToolStripMenuItem.Click += new System.EventHandler(this.OnClickToolbarButtonOpen);
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.Save;
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.saveToolStripMenuItem.Text = "Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.OnClickToolbarButtonSave);
			// 
			// reloadToolStripMenuItem
			// 
			this.reloadToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.Refresh;
			this.reloadToolStripMenuItem.Name = "reloadToolStripMenuItem";
			this.reloadToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.R)));
			this.reloadToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.reloadToolStripMenuItem.Text = "Reload";
			this.reloadToolStripMenuItem.Click += new System.EventHandler(this.OnClicktoolbarButtonReload);
			// 
			// toolStripSeparator8
			// 
			this.toolStripSeparator8.Name = "toolStripSeparator8";
			this.toolStripSeparator8.Size = new System.Drawing.Size(154, 6);
			// 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			this.importToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.importToolStripMenuItem.Text = "Import...";
			this.importToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuFileImport);
			// 
			// exportToolStripMenuItem
			// 
			this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
			this.exportToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.exportToolStripMenuItem.Text = "Export...";
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuFileExport);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(154, 6);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuFileExit);
			// 
			// viewToolStripMenuItem
			// 
			this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dataTypesWindowToolStripMenuItem,
            this.errorLogWindowToolStripMenuItem,
            this.filesWindowToolStripMenuItem,
            this.notesWindowToolStripMenuItem,
            this.propertiesWindowToolStripMenuItem,
            this.testWindowToolStripMenuItem,
            this.toolStripSeparator3,
            this.returnToDefaultToolStripMenuItem,
            this.toolStripSeparator2,
            this.zoomInToolStripMenuItem,
            this.zoomOutToolStripMenuItem,
            this.toolStripSeparator9,
            this.gridOptionsToolStripMenuItem});
			this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
			this.viewToolStripMenuItem.Size = new System.Drawing.Size(41, 20);
			this.viewToolStripMenuItem.Text = "View";
			// 
			// dataTypesWindowToolStripMenuItem
			// 
			this.dataTypesWindowToolStripMenuItem.Name = "dataTypesWindowToolStripMenuItem";
			this.dataTypesWindowToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.dataTypesWindowToolStripMenuItem.Text = "Data Types Window";
			this.dataTypesWindowToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuViewDataTypesWindow);
			// 
			// errorLogWindowToolStripMenuItem
			// 
			this.errorLogWindowToolStripMenuItem.Name = "errorLogWindowToolStripMenuItem";
			this.errorLogWindowToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.errorLogWindowToolStripMenuItem.Text = "Error Log Window";
			this.errorLogWindowToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuViewErrorLogWindow);
			// 
			// filesWindowToolStripMenuItem
			// 
			this.filesWindowToolStripMenuItem.Name = "filesWindowToolStripMenuItem";
			this.filesWindowToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.filesWindowToolStripMenuItem.Text = "Files Window";
			this.filesWindowToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuViewFilesWindow);
			// 
			// notesWindowToolStripMenuItem
			// 
			this.notesWindowToolStripMenuItem.Name = "notesWindowToolStripMenuItem";
			this.notesWindowToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.notesWindowToolStripMenuItem.Text = "Notes Window";
			this.notesWindowToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuViewNotesWindow);
			// 
			// propertiesWindowToolStripMenuItem
			// 
			this.propertiesWindowToolStripMenuItem.Name = "propertiesWindowToolStripMenuItem";
			this.propertiesWindowToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.propertiesWindowToolStripMenuItem.Text = "Properties Window";
			this.propertiesWindowToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuViewPropertiesWindow);
			// 
			// testWindowToolStripMenuItem
			// 
			this.testWindowToolStripMenuItem.Name = "testWindowToolStripMenuItem";
			this.testWindowToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.testWindowToolStripMenuItem.Text = "Test Window";
			this.testWindowToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuViewTestWindow);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(206, 6);
			// 
			// returnToDefaultToolStripMenuItem
			// 
			this.returnToDefaultToolStripMenuItem.Name = "returnToDefaultToolStripMenuItem";
			this.returnToDefaultToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.returnToDefaultToolStripMenuItem.Text = "Return to Default Docking";
			this.returnToDefaultToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuViewReturnDefault);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(206, 6);
			// 
			// gridOptionsToolStripMenuItem
			// 
			this.gridOptionsToolStripMenuItem.Name = "gridOptionsToolStripMenuItem";
			this.gridOptionsToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.gridOptionsToolStripMenuItem.Text = "Grid Options...";
			this.gridOptionsToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuViewGridOptions);
			// 
			// toolsToolStripMenuItem
			// 
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.externalToolsToolStripMenuItem,
            this.toolStripSeparator4,
            this.mergeToolToolStripMenuItem,
            this.diffViewerToolStripMenuItem,
            this.toolStripSeparator10,
            this.optionsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			this.toolsToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
			this.toolsToolStripMenuItem.Text = "Tools";
			// 
			// externalToolsToolStripMenuItem
			// 
			this.externalToolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.parseDefinitionQuickEditorToolStripMenuItem,
            this.toolStripSeparator7,
            this.chopTableEditorToolStripMenuItem,
            this.grammarEditorToolStripMenuItem,
            this.phoneticsEditorToolStripMenuItem,
            this.regexLibraryEditorToolStripMenuItem,
            this.schemeBuilderToolStripMenuItem,
            this.vocabulToolStripMenuItem});
			this.externalToolsToolStripMenuItem.Name = "externalToolsToolStripMenuItem";
			this.externalToolsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
			this.externalToolsToolStripMenuItem.Text = "Other QKB Editors";
			// 
			// parseDefinitionQuickEditorToolStripMenuItem
			// 
			this.parseDefinitionQuickEditorToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.ParseTool_16;
			this.parseDefinitionQuickEditorToolStripMenuItem.Name = "parseDefinitionQuickEditorToolStripMenuItem";
			this.parseDefinitionQuickEditorToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.parseDefinitionQuickEditorToolStripMenuItem.Text = "Parse Definition Quick Editor";
			this.parseDefinitionQuickEditorToolStripMenuItem.Click += new System.EventHandler(this.OnClickPDQEMenuItem);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(217, 6);
			// 
			// chopTableEditorToolStripMenuItem
			// 
			this.chopTableEditorToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.ChopTableEditor_16;
			this.chopTableEditorToolStripMenuItem.Name = "chopTableEditorToolStripMenuItem";
			this.chopTableEditorToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.chopTableEditorToolStripMenuItem.Text = "Chop Table Editor";
			this.chopTableEditorToolStripMenuItem.Click += new System.EventHandler(this.OnClickChopTableEditorMenuItem);
			// 
			// grammarEditorToolStripMenuItem
			// 
			this.grammarEditorToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.GrammarEditor_16;
			this.grammarEditorToolStripMenuItem.Name = "grammarEditorToolStripMenuItem";
			this.grammarEditorToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.grammarEditorToolStripMenuItem.Text = "Grammar Editor";
			this.grammarEditorToolStripMenuItem.Click += new System.EventHandler(this.OnClickGrammarEditorMenuItem);
			// 
			// phoneticsEditorToolStripMenuItem
			// 
			this.phoneticsEditorToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.PhonetXEditor_16;
			this.phoneticsEditorToolStripMenuItem.Name = "phoneticsEditorToolStripMenuItem";
			this.phoneticsEditorToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.phoneticsEditorToolStripMenuItem.Text = "Phonetics Editor";
			this.phoneticsEditorToolStripMenuItem.Click += new System.EventHandler(this.OnClickPhoneticsEditorMenuItem);
			// 
			// regexLibraryEditorToolStripMenuItem
			// 
			this.regexLibraryEditorToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.RegexlibEditor_16;
			this.regexLibraryEditorToolStripMenuItem.Name = "regexLibraryEditorToolStripMenuItem";
			this.regexLibraryEditorToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.regexLibraryEditorToolStripMenuItem.Text = "Regex Library Editor";
			this.regexLibraryEditorToolStripMenuItem.Click += new System.EventHandler(this.OnClickRegexLibEditorMenuItem);
			// 
			// schemeBuilderToolStripMenuItem
			// 
			this.schemeBuilderToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.SchemeBuilder_16;
			this.schemeBuilderToolStripMenuItem.Name = "schemeBuilderToolStripMenuItem";
			this.schemeBuilderToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.schemeBuilderToolStripMenuItem.Text = "Scheme Builder";
			this.schemeBuilderToolStripMenuItem.Click += new System.EventHandler(this.OnClickSchemeBuilderMenuItem);
			// 
			// vocabulToolStripMenuItem
			// 
			this.vocabulToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.VocabularyEditor_16;
			this.vocabulToolStripMenuItem.Name = "vocabulToolStripMenuItem";
			this.vocabulToolStripMenuItem.Size = new System.Drawing.Size(220, 22);
			this.vocabulToolStripMenuItem.Text = "Vocabulary Editor";
			this.vocabulToolStripMenuItem.Click += new System.EventHandler(this.OnClickVocabularyMenuItem);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(239, 6);
			// 
			// mergeToolToolStripMenuItem
			// 
			this.mergeToolToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.cmtgui_16;
			this.mergeToolToolStripMenuItem.Name = "mergeToolToolStripMenuItem";
			this.mergeToolToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F1)));
			this.mergeToolToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
			this.mergeToolToolStripMenuItem.Text = "QKB Merge Tool";
			this.mergeToolToolStripMenuItem.Click += new System.EventHandler(this.OnClickMergeToolMenuItem);
			// 
			// diffViewerToolStripMenuItem
			// 
			this.diffViewerToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.qkbmt_viewer_16;
			this.diffViewerToolStripMenuItem.Name = "diffViewerToolStripMenuItem";
			this.diffViewerToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Shift | System.Windows.Forms.Keys.F2)));
			this.diffViewerToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
			this.diffViewerToolStripMenuItem.Text = "QKB Difference Viewer";
			this.diffViewerToolStripMenuItem.Click += new System.EventHandler(this.OnClickDiffViewerMenuItem);
			// 
			// toolStripSeparator10
			// 
			this.toolStripSeparator10.Name = "toolStripSeparator10";
			this.toolStripSeparator10.Size = new System.Drawing.Size(239, 6);
			// 
			// optionsToolStripMenuItem
			// 
			this.optionsToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.Options16;
			this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
			this.optionsToolStripMenuItem.Size = new System.Drawing.Size(242, 22);
			this.optionsToolStripMenuItem.Text = "Options...";
			this.optionsToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuToolsOptions);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpTopicsToolStripMenuItem,
            this.qKBHelpToolStripMenuItem,
            this.toolStripSeparator5,
            this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(40, 20);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// helpTopicsToolStripMenuItem
			// 
			this.helpTopicsToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.help;
			this.helpTopicsToolStripMenuItem.Name = "helpTopicsToolStripMenuItem";
			this.helpTopicsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
			this.helpTopicsToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.helpTopicsToolStripMenuItem.Text = "Help Topics";
			this.helpTopicsToolStripMenuItem.Click += new System.EventHandler(this.OnClickToolbarButtonHelp);
			// 
			// qKBHelpToolStripMenuItem
			// 
			this.qKBHelpToolStripMenuItem.Name = "qKBHelpToolStripMenuItem";
			this.qKBHelpToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F2;
			this.qKBHelpToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.qKBHelpToolStripMenuItem.Text = "QKB Help Topics";
			this.qKBHelpToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuHelpQKB);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(178, 6);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
			this.aboutToolStripMenuItem.Text = "About Customize...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuHelpAbout);
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel2,
            this.toolStripProgressBar1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 567);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(632, 22);
			this.statusStrip1.TabIndex = 1;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel2
			// 
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			this.toolStripStatusLabel2.Size = new System.Drawing.Size(515, 17);
			this.toolStripStatusLabel2.Spring = true;
			this.toolStripStatusLabel2.Text = "Ready";
			this.toolStripStatusLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// toolStripProgressBar1
			// 
			this.toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.toolStripProgressBar1.Name = "toolStripProgressBar1";
			this.toolStripProgressBar1.Size = new System.Drawing.Size(100, 16);
			this.toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			// 
			// toolStrip1
			// 
			this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonOpen,
            this.toolStripButtonSave,
            this.toolStripButtonReload,
            this.toolStripSeparator1,
            this.toolStripButtonHelp});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(632, 25);
			this.toolStrip1.Stretch = true;
			this.toolStrip1.TabIndex = 3;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripButtonOpen
			// 
			this.toolStripButtonOpen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonOpen.Image = global::FendeVel.CustMan.Properties.Resources.FolderOpen;
			this.toolStripButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonOpen.Name = "toolStripButtonOpen";
			this.toolStripButtonOpen.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonOpen.Text = "Open a Quality Knowledge Base";
			this.toolStripButtonOpen.Click += new System.EventHandler(this.OnClickToolbarButtonOpen);
			// 
			// toolStripButtonSave
			// 
			this.toolStripButtonSave.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonSave.Image = global::FendeVel.CustMan.Properties.Resources.Save;
			this.toolStripButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonSave.Name = "toolStripButtonSave";
			this.toolStripButtonSave.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonSave.Text = "Save";
			this.toolStripButtonSave.Click += new System.EventHandler(this.OnClickToolbarButtonSave);
			// 
			// toolStripButtonReload
			// 
			this.toolStripButtonReload.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonReload.Image = global::FendeVel.CustMan.Properties.Resources.Refresh;
			this.toolStripButtonReload.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonReload.Name = "toolStripButtonReload";
			this.toolStripButtonReload.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonReload.Text = "Reload";
			this.toolStripButtonReload.ToolTipText = "Reload the QKB";
			this.toolStripButtonReload.Click += new System.EventHandler(this.OnClicktoolbarButtonReload);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonHelp
			// 
			this.toolStripButtonHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonHelp.Image = global::FendeVel.CustMan.Properties.Resources.help;
			this.toolStripButtonHelp.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHelp.Name = "toolStripButtonHelp";
			this.toolStripButtonHelp.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonHelp.Text = "Help";
			this.toolStripButtonHelp.Click += new System.EventHandler(this.OnClickToolbarButtonHelp);
			// 
			// toolStripContainer2
			// 
			// 
			// toolStripContainer2.ContentPanel
			// 
			this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(632, 518);
			this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer2.Location = new System.Drawing.Point(0, 24);
			this.toolStripContainer2.Name = "toolStripContainer2";
			this.toolStripContainer2.Size = new System.Drawing.Size(632, 543);
			this.toolStripContainer2.TabIndex = 5;
			this.toolStripContainer2.Text = "toolStripContainer2";
			// 
			// toolStripContainer2.TopToolStripPanel
			// 
			this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.toolStrip1);
			// 
			// timerStartup
			// 
			this.timerStartup.Interval = 1000;
			this.timerStartup.Tick += new System.EventHandler(this.OnTickTimerStartup);
			// 
			// zoomInToolStripMenuItem
			// 
			this.zoomInToolStripMenuItem.Name = "zoomInToolStripMenuItem";
			this.zoomInToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Plus";
			this.zoomInToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Oemplus)));
			this.zoomInToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.zoomInToolStripMenuItem.Text = "Zoom In";
			this.zoomInToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuZoomIn);
			// 
			// zoomOutToolStripMenuItem
			// 
			this.zoomOutToolStripMenuItem.Name = "zoomOutToolStripMenuItem";
			this.zoomOutToolStripMenuItem.ShortcutKeyDisplayString = "Ctrl+Minus";
			this.zoomOutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.OemMinus)));
			this.zoomOutToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
			this.zoomOutToolStripMenuItem.Text = "Zoom Out";
			this.zoomOutToolStripMenuItem.Click += new System.EventHandler(this.OnClickMenuZoomOut);
			// 
			// toolStripSeparator9
			// 
			this.toolStripSeparator9.Name = "toolStripSeparator9";
			this.toolStripSeparator9.Size = new System.Drawing.Size(206, 6);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(632, 589);
			this.Controls.Add(this.toolStripContainer2);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Deactivate += new System.EventHandler(this.OnFocusDeactivate);
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer2.TopToolStripPanel.PerformLayout();
			this.toolStripContainer2.ResumeLayout(false);
			this.toolStripContainer2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
