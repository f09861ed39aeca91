/*
 * Runs selected definition nodes against test values the user enters, and shows a result form for
 * that node next to the input grids. The left side holds a toolbar and two grids: one has a single
 * free-text column, and the other has columns rebuilt from the active definition's tokens. The
 * right side shows a message label above panelTestOutput. Fill is the central path: grid
 * selection, tab switches and sensitivity changes all call it. It destroys the previous Output,
 * asks the active node for a new one built from the selected grid row and the sensitivity, then
 * picks and hosts a testing form by the exact runtime type of that Output. Grid contents are
 * copied by row position into testdataset, whose two tables are saved to and loaded from an XML
 * file under the application data folder; the sensitivity text is kept through SettingDictionary,
 * and archengine lives from the load handler to the closing handler.
 */
using System;
using System.Collections.Specialized;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Crownwood.DotNetMagic.Controls;
using Crownwood.DotNetMagic.Common;
using Crownwood.DotNetMagic.Docking;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;
using FendeVel.Controls.Wizard;
using FendeVel.Platform;
using FendeVel.Platform.Lib;
using FendeVel.Utilities;
using FendeVel.Windows.Forms;
using FendeVel.Windows.Forms.Wizard;

namespace FendeVel.CustMan
{
    /// <summary>
    /// Summary description for TestingFormView.
    /// </summary>
    public partial class TestingFormView : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Name of the DataTable in testdataset that mirrors the single-field grid; it holds one
        /// column, named by TableUnparsedRow, and table row i matches grid row i.
        /// </summary>
        const string TableUnparsed = "Unparsed";
        const string TableUnparsedRow = "row";
        /// <summary>
        /// Name of the DataTable that mirrors the parsed grid; its columns are added by
        /// UpdateParsedDataSource and named by position, not by token. The same text is used as the
        /// parsed tab's title.
        /// </summary>
        const string TableParsed = "Parsed";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.ToolStripButton toolStripButtonDelete;
        private System.Windows.Forms.ToolStripButton toolStripButtonImport;
        private System.Windows.Forms.ToolStripButton toolStripButtonAdd;
        /// <summary>
        /// Holds the persisted test inputs. LoadTestingInputs reads it from XML, and the
        /// Update*DataSource methods refresh it from the grids before columns are rebuilt or the
        /// file is written. The Update*DataGrid methods copy it back into the grids.
        /// </summary>
        private System.Data.DataSet testdataset = new System.Data.DataSet();
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Crownwood.DotNetMagic.Controls.TabControl tabControl1;
        private Crownwood.DotNetMagic.Controls.TabPage tabPageUnparsed;
        private Crownwood.DotNetMagic.Controls.TabPage tabPageParsed;
        private FendeVel.Controls.DataGridViewEx dataGridViewUnparsed;
        private FendeVel.Controls.DataGridViewEx dataGridViewParsed;
        private System.Windows.Forms.Label labelTestMessage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxSensitivity;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ToolStripButton toolStripButtonUpdate;
        private System.Windows.Forms.ToolStripButton toolStripButtonDeleteAll;
        private System.Windows.Forms.DataGridViewTextBoxColumn TestValues;
        private FendeVel.Controls.LineUserControl horizontalLineUserControl1;
        /// <summary>
        /// Engine shared with the import wizard pages and used for their data loads; OnFormLoad
        /// initializes it and OnFormClosing disposes it.
        /// </summary>
        private FendeVel.Platform.ArchitectEngine archengine = new FendeVel.Platform.ArchitectEngine();
        private System.Windows.Forms.Panel panelTestOutput;
        private System.Windows.Forms.ToolStripComboBox toolStripComboBoxRule;

        /// <summary>
        /// Result form currently embedded in panelTestOutput. Fill creates it after clearing the
        /// previous one, and ClearTestingForm closes, disposes and nulls it, so at most one is
        /// hosted at a time.
        /// </summary>
        private TestingFormBase activetestingform = null;
        /// <summary>
        /// Node whose output is shown; the grid, tab and sensitivity handlers pass this field back
        /// into Fill to rebuild the view, and ClearForm sets it to null.
        /// </summary>
        private DefNode activetestingnode = null;
        /// <summary>
        /// Output the hosted form was loaded from; Fill calls Destroy on it before asking the node
        /// for a new one.
        /// </summary>
        private Output activeoutput = null;
        /// <summary>
        /// Definition of the last filled node. Unlike the other fields, ClearForm does not reset
        /// it, so Fill can tell a switch of definition, which resets the rule selection, from a
        /// refresh of the same one.
        /// </summary>
        private Definition activedef = null;

        /// <summary>
        /// Disposes the designer container, which owns errorProvider1; the hosted testing form is
        /// torn down separately by ClearTestingForm.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The left panel of splitContainer1 holds the toolbar over a tab
        /// control with the two grids. The right panel holds a vertical line, the red message label
        /// docked to the top, and panelTestOutput filling the rest. It also wires the grid,
        /// toolbar, combo box and form events handled below.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
            this.tabPageUnparsed = new Crownwood.DotNetMagic.Controls.TabPage();
            this.dataGridViewUnparsed = new FendeVel.Controls.DataGridViewEx();
            this.TestValues = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageParsed = new Crownwood.DotNetMagic.Controls.TabPage();
            this.dataGridViewParsed = new FendeVel.Controls.DataGridViewEx();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonUpdate = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDeleteAll = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonImport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBoxSensitivity = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripComboBoxRule = new System.Windows.Forms.ToolStripComboBox();
            this.horizontalLineUserControl1 = new FendeVel.Controls.LineUserControl();
            this.panelTestOutput = new System.Windows.Forms.Panel();
            this.labelTestMessage = new System.Windows.Forms.Label();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageUnparsed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUnparsed)).BeginInit();
            this.tabPageParsed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParsed)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.toolStripContainer1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.horizontalLineUserControl1);
            this.splitContainer1.Panel2.Controls.Add(this.panelTestOutput);
            this.splitContainer1.Panel2.Controls.Add(this.labelTestMessage);
            this.splitContainer1.Size = new System.Drawing.Size(573, 133);
            this.splitContainer1.SplitterDistance = 343;
            this.splitContainer1.TabIndex = 0;
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tabControl1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(343, 108);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStripContainer1.Size = new System.Drawing.Size(343, 133);
            this.toolStripContainer1.TabIndex = 1;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            this.toolStripContainer1.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            // 
            // tabControl1
            // 
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.HideTabsMode = Crownwood.DotNetMagic.Controls.HideTabsModes.HideUsingLogic;
            this.tabControl1.IDE2005Style = Crownwood.DotNetMagic.Controls.IDE2005Style.StandardDark;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.OfficeDockSides = false;
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowDropSelect = false;
            this.tabControl1.Size = new System.Drawing.Size(343, 108);
            this.tabControl1.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
            this.tabControl1.TabIndex = 1;
            this.tabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tabPageUnparsed,
            this.tabPageParsed});
            this.tabControl1.TextTips = true;
            this.tabControl1.SelectionChanged += new Crownwood.DotNetMagic.Controls.SelectTabHandler(this.OnSelectionChangedTabControl);
            // 
            // tabPageUnparsed
            // 
            this.tabPageUnparsed.Controls.Add(this.dataGridViewUnparsed);
            this.tabPageUnparsed.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageUnparsed.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageUnparsed.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageUnparsed.Location = new System.Drawing.Point(1, 1);
            this.tabPageUnparsed.Name = "tabPageUnparsed";
            this.tabPageUnparsed.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageUnparsed.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageUnparsed.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageUnparsed.Size = new System.Drawing.Size(341, 83);
            this.tabPageUnparsed.TabIndex = 4;
            this.tabPageUnparsed.Title = "Single Field";
            this.tabPageUnparsed.ToolTip = "Page";
            // 
            // dataGridViewUnparsed
            // 
            this.dataGridViewUnparsed.AllowUserToResizeRows = false;
            this.dataGridViewUnparsed.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewUnparsed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewUnparsed.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewUnparsed.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewUnparsed.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewUnparsed.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.TestValues});
            this.dataGridViewUnparsed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewUnparsed.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewUnparsed.Name = "dataGridViewUnparsed";
            this.dataGridViewUnparsed.RowHeadersVisible = false;
            this.dataGridViewUnparsed.Size = new System.Drawing.Size(341, 83);
            this.dataGridViewUnparsed.TabIndex = 0;
            this.dataGridViewUnparsed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressUnparsed);
            this.dataGridViewUnparsed.SelectionChanged += new System.EventHandler(this.OnSelectionChangedDataGridViewUnparsed);
            // 
            // TestValues
            // 
            this.TestValues.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.TestValues.HeaderText = "Test Values";
            this.TestValues.MaxInputLength = 1023;
            this.TestValues.Name = "TestValues";
            // 
            // tabPageParsed
            // 
            this.tabPageParsed.Controls.Add(this.dataGridViewParsed);
            this.tabPageParsed.InactiveBackColor = System.Drawing.Color.Empty;
            this.tabPageParsed.InactiveTextBackColor = System.Drawing.Color.Empty;
            this.tabPageParsed.InactiveTextColor = System.Drawing.Color.Empty;
            this.tabPageParsed.Location = new System.Drawing.Point(1, 1);
            this.tabPageParsed.Name = "tabPageParsed";
            this.tabPageParsed.SelectBackColor = System.Drawing.Color.Empty;
            this.tabPageParsed.Selected = false;
            this.tabPageParsed.SelectTextBackColor = System.Drawing.Color.Empty;
            this.tabPageParsed.SelectTextColor = System.Drawing.Color.Empty;
            this.tabPageParsed.Size = new System.Drawing.Size(341, 83);
            this.tabPageParsed.TabIndex = 5;
            this.tabPageParsed.Title = TableParsed;
            this.tabPageParsed.ToolTip = "Page";
            // 
            // dataGridViewParsed
            // 
            this.dataGridViewParsed.AllowUserToResizeRows = false;
            this.dataGridViewParsed.BackgroundColor = System.Drawing.SystemColors.ControlLight;
            this.dataGridViewParsed.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewParsed.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewParsed.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewParsed.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewParsed.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewParsed.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewParsed.Name = "dataGridViewParsed";
            this.dataGridViewParsed.RowHeadersVisible = false;
            this.dataGridViewParsed.Size = new System.Drawing.Size(341, 83);
            this.dataGridViewParsed.TabIndex = 1;
            this.dataGridViewParsed.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressParsed);
            this.dataGridViewParsed.SelectionChanged += new System.EventHandler(this.OnSelectionChangedDataGridViewParsed);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAdd,
            this.toolStripButtonUpdate,
            this.toolStripButtonDelete,
            this.toolStripButtonDeleteAll,
            this.toolStripSeparator1,
            this.toolStripButtonImport,
            this.toolStripSeparator2,
            this.toolStripComboBoxSensitivity,
            this.toolStripComboBoxRule});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip1.Size = new System.Drawing.Size(343, 25);
            this.toolStrip1.Stretch = true;
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonAdd
            // 
            this.toolStripButtonAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonAdd.Image = global::FendeVel.CustMan.Properties.Resources.Add_enable;
            this.toolStripButtonAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonAdd.Name = "toolStripButtonAdd";
            this.toolStripButtonAdd.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonAdd.Text = "Add a new test value";
            this.toolStripButtonAdd.Click += new System.EventHandler(this.OnClickToolbarAdd);
            // 
            // toolStripButtonUpdate
            // 
            this.toolStripButtonUpdate.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonUpdate.Image = global::FendeVel.CustMan.Properties.Resources.Loop;
            this.toolStripButtonUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonUpdate.Name = "toolStripButtonUpdate";
            this.toolStripButtonUpdate.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonUpdate.Text = "Update the selected test value";
            this.toolStripButtonUpdate.Click += new System.EventHandler(this.OnClickToolbarUpdate);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelete.Image = global::FendeVel.CustMan.Properties.Resources.delete_enable;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDelete.Text = "Delete selected test values";
            this.toolStripButtonDelete.ToolTipText = "Delete the selected test values";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.OnClickToolbarDelete);
            // 
            // toolStripButtonDeleteAll
            // 
            this.toolStripButtonDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDeleteAll.Image = global::FendeVel.CustMan.Properties.Resources.delete_all;
            this.toolStripButtonDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDeleteAll.Name = "toolStripButtonDeleteAll";
            this.toolStripButtonDeleteAll.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDeleteAll.Text = "Delete all test values";
            this.toolStripButtonDeleteAll.Click += new System.EventHandler(this.OnClickToolbarDeleteAll);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonImport
            // 
            this.toolStripButtonImport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonImport.Image = global::FendeVel.CustMan.Properties.Resources.Import;
            this.toolStripButtonImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonImport.Name = "toolStripButtonImport";
            this.toolStripButtonImport.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonImport.Text = "Import test values";
            this.toolStripButtonImport.Click += new System.EventHandler(this.OnClickToolbarImport);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripComboBoxSensitivity
            // 
            this.toolStripComboBoxSensitivity.AutoSize = false;
            this.toolStripComboBoxSensitivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxSensitivity.DropDownWidth = 50;
            this.toolStripComboBoxSensitivity.Name = "toolStripComboBoxSensitivity";
            this.toolStripComboBoxSensitivity.Size = new System.Drawing.Size(50, 21);
            this.toolStripComboBoxSensitivity.ToolTipText = "Testing sensitivity";
            this.toolStripComboBoxSensitivity.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedSensitivity);
            this.toolStripComboBoxSensitivity.TextUpdate += new System.EventHandler(this.OnTextUpdateSensitivity);
            this.toolStripComboBoxSensitivity.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingSensitivity);
            // 
            // toolStripComboBoxRule
            // 
            this.toolStripComboBoxRule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.toolStripComboBoxRule.Name = "toolStripComboBoxRule";
            this.toolStripComboBoxRule.Size = new System.Drawing.Size(110, 25);
            this.toolStripComboBoxRule.ToolTipText = "Rule ";
            this.toolStripComboBoxRule.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedRule);
            // 
            // horizontalLineUserControl1
            // 
            this.horizontalLineUserControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)); 
            this.horizontalLineUserControl1.LineOrientation = FendeVel.Controls.LineOrientation.Vertical; 
            this.horizontalLineUserControl1.Location = new System.Drawing.Point(0, 0);
            this.horizontalLineUserControl1.Name = "horizontalLineUserControl1";
            this.horizontalLineUserControl1.Size = new System.Drawing.Size(10, 133);
            this.horizontalLineUserControl1.TabIndex = 0;
            // 
            // panelTestOutput
            // 
            this.panelTestOutput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelTestOutput.Location = new System.Drawing.Point(0, 40);
            this.panelTestOutput.Margin = new System.Windows.Forms.Padding(0);
            this.panelTestOutput.Name = "panelTestOutput";
            this.panelTestOutput.Size = new System.Drawing.Size(226, 93);
            this.panelTestOutput.TabIndex = 1;
            // 
            // labelTestMessage
            // 
            this.labelTestMessage.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelTestMessage.ForeColor = System.Drawing.Color.Red;
            this.labelTestMessage.Location = new System.Drawing.Point(0, 0);
            this.labelTestMessage.Name = "labelTestMessage";
            this.labelTestMessage.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.labelTestMessage.Size = new System.Drawing.Size(226, 40);
            this.labelTestMessage.TabIndex = 1;
            this.labelTestMessage.Text = "labelMessage";
            this.labelTestMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // TestingFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(573, 133);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "TestingFormView";
            this.Text = "TestingForm";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageUnparsed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewUnparsed)).EndInit();
            this.tabPageParsed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewParsed)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion


        public TestingFormView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the rule list for num rules: num - 1 numbered entries, then the default entry,
        /// which is always added last. For num = 4 the items are rules 1 to 3 plus the default at
        /// index 3; a previous selection of 2 is kept, while -1 or 5 moves to index 3. Setting
        /// SelectedIndex raises SelectedIndexChanged, which reaches ChangeRule for the hosted form.
        /// </summary>
        public void PopulateRuleComboBox(int num)
        {
            // The old index is read before Items.Clear, because emptying the list loses the
            // selection.
            int selected = toolStripComboBoxRule.SelectedIndex;

            toolStripComboBoxRule.Enabled = true;
            toolStripComboBoxRule.Items.Clear();

            int rulenum = -1;
            // Runs num - 1 times, so a num of 1 or less adds no numbered entries and leaves only
            // the default.
            for (int i = 0; i < num - 1; i++)
            {
                rulenum = i + 1;
                toolStripComboBoxRule.Items.Add(string.Format(Properties.Resources.Rule, rulenum));
            }
            toolStripComboBoxRule.Items.Add(Properties.Resources.RuleDefault);

            // With num = 0 the formula num - 1 would give -1, so the lone default entry at index 0
            // is selected directly.
            if (num == 0)
            {
                toolStripComboBoxRule.SelectedIndex = 0;
            }
            else if (selected == -1 || selected >= num)
            {
                toolStripComboBoxRule.SelectedIndex = num - 1;
            }
            else
            {
                toolStripComboBoxRule.SelectedIndex = selected;
            }
        }

        //
        // Window Appearance Methods

        private void OnFormLoad(object sender, System.EventArgs e)
        {
            // Start viewing on the unparsed tab
            tabControl1.SelectedTab = tabPageUnparsed;
            // The parsed tab stays removed until UpdateColumns finds a definition that accepts
            // parsed data and adds it back.
            tabControl1.TabPages.Remove(tabPageParsed);

            // Initialize the parsing engine
            string errMess;
            // Must run before any import, since the wizard pages and the data loads use
            // archengine.
            archengine.Initialize(out errMess);

            // The maximum number of characters that can be placed in a grid cell
            ((DataGridViewTextBoxColumn)dataGridViewUnparsed.Columns[0]).MaxInputLength = Constants.MAX_CHARS_STRING;

            // Get the default font
            System.Drawing.Font datafont = DFRegistryAccess.GetDataFont();
            // The stored data font is applied to the unparsed grid only when it is installed;
            // otherwise the designer font stays.
            if (DFHelpers.DFIsFontInstalled(datafont.Name))
            {
                dataGridViewUnparsed.Font = datafont;
            }

            // Create the sensitivity level list
            int sense = Constants.SENSITIVITY_MAX;
            // Steps down by 5 before each add, so the maximum itself is never listed, and the last
            // entry is the first value at or below the minimum. With a maximum of 100 and a
            // minimum of 50, for instance, the items are 95, 90, down to 50.
            do
            {
                sense = sense - 5;
                toolStripComboBoxSensitivity.Items.Add(sense);
            }
            while (sense > Constants.SENSITIVITY_MIN);

            // Selects the default only when an equal item exists in the generated list. Otherwise
            // the drop-down list has no selection and empty text, which ValidateSensitivityString
            // rejects.
            toolStripComboBoxSensitivity.SelectedItem = Constants.SENSITIVITY_DEFAULT;

            //
            ClearForm();
        }

        /// <summary>
        /// Disposes the engine, then tears down the hosted form through ClearForm, which also
        /// resets the title and disables both combo boxes.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            archengine.Dispose();
            ClearForm();
        }

        /// <summary>
        /// Sends the title to MainForm. A docked view has MainForm as its parent; a floating one
        /// has a FloatingForm whose Owner is the MainForm. Exact type comparison is used, so any
        /// other parent, or none, leaves the title unchanged.
        /// </summary>
        private void UpdateWindowTitle(string title)
        {
            if (this.ParentForm != null)
            {

                if (this.ParentForm.GetType().Equals(typeof(MainForm)))
                {
                    ((MainForm)ParentForm).UpdateTestingDockingWindowTitle(title);
                }
                else if (this.ParentForm.GetType().Equals(typeof(FloatingForm)))
                {
                    ((MainForm)ParentForm.Owner).UpdateTestingDockingWindowTitle(title);
                }
            }
        }

        // Called by Fill at the beginning
        private void ClearForm()
        {
            // Clear the form and hide any extra form
            ClearTestingForm(string.Empty);

            // Hide the sensitivty settings
            toolStripComboBoxSensitivity.Enabled = false;

            // Hide the rule combo box
            toolStripComboBoxRule.Enabled = false;

            // Reset the activenode to null, we're not displaying anything now
            activetestingnode = null;
            // Only drops the reference, so Fill calls Destroy on the previous output before it
            // calls ClearForm, and that order must be kept. Both combo boxes stay disabled until
            // Fill enables them for a listed node type or PopulateRuleComboBox enables the rule
            // box.
            activeoutput = null;
        }

        // Called by:
        //  ClearForm
        //  Fill
        // Where it clears the whole test form
        private void ClearTestingForm(string message)
        {
            // An empty message collapses the label; the window title returns to the plain testing
            // title whenever the form is cleared.
            FillTestMessage(message);
            UpdateWindowTitle(Properties.Resources.TestView_Title);

            // The hosted form is hidden, closed, detached from panelTestOutput and disposed, in
            // that order. It is then nulled so a later Fill or ClearForm does not touch a disposed
            // form.
            if (activetestingform != null)
            {
                activetestingform.Hide();
                activetestingform.Close();

                // Remove the form from the main panel
                panelTestOutput.Controls.Remove(activetestingform);

                // Dispose of the object so we don't get zombies floating around
                activetestingform.Dispose();
                activetestingform = null;
            }
        }

        private void FillTestMessage(string message)
        {
            // Height 40 shows the red message; height 0 hides the label so panelTestOutput, docked
            // to fill, takes the whole right panel.
            if (message.Length > 0)
            {
                labelTestMessage.Text = message;
                labelTestMessage.Height = 40;
            }
            else
            {
                labelTestMessage.Text = string.Empty;
                labelTestMessage.Height = 0;
            }
        }

        // For changing the rule in the rule combo box
        public void ChangeRule(object o)
        {
            // Pushes the selected rule index into the hosted form. Only the three form types that
            // accept a rule are handled; for any other form, or with no rule selected (-1),
            // nothing happens. The type test uses o but the cast uses activetestingform, so both
            // callers pass the hosted form itself.
            int rule = toolStripComboBoxRule.SelectedIndex;

            if (rule == -1)
            {
                return;
            }

            System.Type oType = o.GetType();
            if (oType.Equals(typeof(TestingFormNodeMultiInputPhraseTransform)))
            {
                ((TestingFormNodeMultiInputPhraseTransform)activetestingform).FillRule(rule);
            }
            else if (oType.Equals(typeof(TestingFormNodeLibVocabNoise)))
            {
                ((TestingFormNodeLibVocabNoise)activetestingform).FillRule(rule);
            }
            else if (oType.Equals(typeof(TestingFormNodeSpeller)))
            {
                ((TestingFormNodeSpeller)activetestingform).FillRule(rule);
            }
        }

        // For filling the active definition node when it's selected,
        //  this method doesn't save changed values
        public void Fill(object o)
        {
            // If the form has been cleared (called by an outside source) then return that
            if (o == null)
            {
                // Handlers pass activetestingnode straight in, so after ClearForm has nulled it
                // their rebuilds land here and keep the view cleared.
                ClearForm();
                return;
            }

            //get rid of the old output
            if (activeoutput != null)
            {
                // Destroy happens here, before ClearForm, because ClearForm only drops the
                // reference.
                activeoutput.Destroy();
                activeoutput = null;
            }

            //clear the old form out
            ClearForm();

            //don't use GetDefinitionNode, since Definitions are also acceptable
            System.Type oType = o.GetType();
            // The test is on the direct base class of o's type, so a class two levels below
            // Definition, DefNode or Group falls through to the last branch. The argument still
            // holds the object even though ClearForm just nulled activetestingnode.
            if (oType.BaseType.Equals(typeof(FendeVel.BlueFusionPP.Definition)))
            {
                UpdateColumns((Definition)o);
                // A Definition is tested through its last node. Only this branch rebuilds the
                // parsed tab columns through UpdateColumns.
                activetestingnode = ((Definition)o).LastNode();
            }
            else if (oType.BaseType.Equals(typeof(FendeVel.BlueFusionPP.DefNode)))
            {
                activetestingnode = (DefNode)o;

                // A node that reports GetNull leaves the view cleared, with both combo boxes
                // disabled and no message.
                if (activetestingnode.GetNull())
                {
                    return;
                }
            }
            else if (oType.BaseType.Equals(typeof(FendeVel.BlueFusionPP.Group)))
            {
                // Group values are stored through a DefNode cast and handled like nodes from here
                // on.
                activetestingnode = (DefNode)o;
            }
            else
            {
                // For any other object, UpdateColumns decides the parsed tab with no definition,
                // and the view stays cleared.
                UpdateColumns(null);
                return;
            }

            //see if we have changed definitions, we should only leave it .Unspecified the first time the definition is changed
            Definition curdef = activetestingnode.GetDefinition();
            // The rule index is reset to -1 only when the definition changes, so a chosen rule
            // carries over while the user moves between nodes of the same definition. The reset
            // raises SelectedIndexChanged, but ChangeRule returns at once on -1.
            if ((activedef == null) || (!curdef.Equals(activedef)))
            {
                toolStripComboBoxRule.SelectedIndex = -1;
                activedef = curdef;
            }

            // GetActiveOutput clears the view and shows its own message when it cannot produce an
            // output, so returning is enough here.
            Output output = GetActiveOutput();
            if (output == null)
            {
                return;
            }

            oType = output.GetType();

            AbbrevDescDictionary catdictionary;
            AbbrevDescDictionary entdictionary;
            // The dictionaries depend only on the output type; they stay null for types that do
            // not use them or when building them fails.
            GetTooltipDictionaries(oType, out catdictionary, out entdictionary);

            //Determine the test form for this node
            if (oType.Equals(typeof(FendeVel.BlueFusionPP.Output)))
            {
                // A plain Output, not one of its subclasses, has no testing form. The check below
                // then returns without hosting anything, and activeoutput stays null.
                activetestingform = null;
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeMultiStrings)))
            {
                activetestingform = new TestingFormNodeMultiStrings();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeMultiWordTransform)))
            {
                activetestingform = new TestingFormNodeMultiWordTransform();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeSubstitution)))
            {
                activetestingform = new TestingFormNodeSubstitution();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeEntity)))
            {
                activetestingform = new TestingFormNodeEntity(catdictionary, entdictionary);
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeLibVocab)))
            {
                 activetestingform = new TestingFormNodeLibVocab(catdictionary, entdictionary);
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeLibVocabNoise)))
            {
                activetestingform = new TestingFormNodeLibVocabNoise();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeKnownWord)))
            {
                activetestingform = new TestingFormNodeLibKnownWord();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodePatternIdentification)))
            {
                activetestingform = new TestingFormNodePatternIdentification(catdictionary, entdictionary);
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodePatternExtraction)))
            {
                activetestingform = new TestingFormNodePatternExtraction(catdictionary);
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodePatternGuessLocale)))
            {
                activetestingform = new TestingFormNodePatternGuessLocale(catdictionary);
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodePatternParse)))
            {
                activetestingform = new TestingFormNodePatternParse(catdictionary);
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeTokenMappings)))
            {
                activetestingform = new TestingFormNodeTokenMappings();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeLibRegexGuess)))
            {
                activetestingform = new TestingFormNodeLibRegexGuess();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputGroupLibRegexGuess)))
            {
                activetestingform = new TestingFormGroupLibRegexGuess();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputGroupLibSchemeLanguage)))
            {
                activetestingform = new TestingFormNodeGroupLibSchemeLanguage();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeGuessScoring)))
            {
                activetestingform = new TestingFormNodeGuessScoring();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeMultiInputPhraseTransform)))
            {
                activetestingform = new TestingFormNodeMultiInputPhraseTransform();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeSpeller)))
            {
                activetestingform = new TestingFormNodeSpeller();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeTokenCombRule)))
            {
                activetestingform = new TestingFormNodeTokenCombRule();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputGroupTokenCombRule)))
            {
                activetestingform = new TestingFormGroupTokenCombRule();
            }
            else if (oType.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeMatchcodeLayout)))
            {
                activetestingform = new TestingFormNodeMatchcodeLayout();
            }
            else
            {
                // An Output subclass with no matching form ends Fill with an exception naming the
                // type, after ClearForm has already run.
                throw new Exception(
                    string.Format(Properties.Resources.TestView_UnknownType, oType.Name));
            }

            if (activetestingform == null)
            {
                return;
            }

            // Only these three forms receive a reference back to this view; they are the same
            // three that ChangeRule passes a rule to.
            oType = activetestingform.GetType();
            if (oType.Equals(typeof(TestingFormNodeMultiInputPhraseTransform)))
            {
                ((TestingFormNodeMultiInputPhraseTransform)activetestingform).SetTestingFormView(this);
            }
            else if (oType.Equals(typeof(TestingFormNodeLibVocabNoise)))
            {
                ((TestingFormNodeLibVocabNoise)activetestingform).SetTestingFormView(this);
            }
            else if (oType.Equals(typeof(TestingFormNodeSpeller)))
            {
                ((TestingFormNodeSpeller)activetestingform).SetTestingFormView(this);
            }

            // Set the definition type so we can determine if the rule combobox should be shown
            activetestingform.DefinitionType = activetestingnode.GetDefinition().GetDefinitionType();

            // Fill the form from the active node 
            activetestingform.Reload(output);
            // Stored only after Reload returns, so the next Fill destroys the output this form was
            // loaded from.
            activeoutput = output;

            string nodetitle = activetestingnode.GetTitle();
            UpdateWindowTitle(Properties.Resources.TestView_Title + " - " + nodetitle);

            // Check for depreciated node
            string note = string.Empty;
            // A deprecated definition shows a red notice that includes the note text when
            // GetDeprecated returns one; otherwise the message is cleared and the label collapses.
            if (activetestingnode.GetDefinition().GetDeprecated(ref note))
            {
                if (note.Length > 0)
                {
                    FillTestMessage(string.Format(Properties.Resources.Tooltip_deprecated_named, note));
                }
                else
                {
                    FillTestMessage(Properties.Resources.Tooltip_deprecated_blank);
                }
            }
            else
            {
                FillTestMessage(string.Empty);
            }

            // Add the control to the current window and make it active
            activetestingform.TopLevel = false;
            activetestingform.Dock = DockStyle.Fill;
            activetestingform.FormBorderStyle = FormBorderStyle.None;

            // TopLevel was turned off above because a top-level Form cannot be added to another
            // control's Controls collection. Docking with no border makes it fill panelTestOutput
            // like a panel.
            panelTestOutput.Controls.Add(activetestingform);

            activetestingform.BringToFront();
            activetestingform.Show();

            //
            //we need to update 'Rule' combobox and Sensitivity stuff
            Type definitionnodetype = activetestingnode.GetType(); ;
            // Sensitivity is enabled only for these exact node and group types; subclasses of them
            // do not match.
            if ((definitionnodetype.Equals(typeof(DefNodeTokenCombRule))) ||
                (definitionnodetype.Equals(typeof(DefNodeSpeller))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibRegexMatch))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibVocabNoise))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibSchemeMatch))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibRegexTransform))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibPhonetics))) ||
                (definitionnodetype.Equals(typeof(DefNodeMatchEncoding))) ||
                (definitionnodetype.Equals(typeof(DefNodeMatchcodeLayout))) ||
                (definitionnodetype.Equals(typeof(DefNodeMatchScoreThreshold))) ||
                (definitionnodetype.Equals(typeof(GroupTokenCombRule))) ||
                (definitionnodetype.Equals(typeof(GroupSpeller))) ||
                (definitionnodetype.Equals(typeof(GroupLibRegexMatch))) ||
                (definitionnodetype.Equals(typeof(GroupNormalizationMatch))) ||
                (definitionnodetype.Equals(typeof(GroupLibVocabNoise))) ||
                (definitionnodetype.Equals(typeof(GroupLibSchemeMatch))) ||
                (definitionnodetype.Equals(typeof(GroupLibRegexTransform))) ||
                (definitionnodetype.Equals(typeof(GroupLibPhonetics))) ||
            (definitionnodetype.Equals(typeof(GroupTokenMatch))))
            {
                toolStripComboBoxSensitivity.Enabled = true;
            }
            else
            {
                toolStripComboBoxSensitivity.Enabled = false;
            }

            // This list differs from the sensitivity list. It adds
            // DefNodeNormalizationUppercaseMatch and leaves out the token combination, match
            // encoding, matchcode layout and score threshold types. So some nodes get sensitivity
            // without a rule box, and one gets a rule box without sensitivity.
            if ((definitionnodetype.Equals(typeof(DefNodeSpeller))) ||
                (definitionnodetype.Equals(typeof(DefNodeNormalizationUppercaseMatch))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibRegexMatch))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibVocabNoise))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibSchemeMatch))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibRegexTransform))) ||
                (definitionnodetype.Equals(typeof(DefNodeLibPhonetics))) ||
                (definitionnodetype.Equals(typeof(GroupSpeller))) ||
                (definitionnodetype.Equals(typeof(GroupLibRegexMatch))) ||
                (definitionnodetype.Equals(typeof(GroupNormalizationMatch))) ||
                (definitionnodetype.Equals(typeof(GroupLibVocabNoise))) ||
                (definitionnodetype.Equals(typeof(GroupLibSchemeMatch))) ||
                (definitionnodetype.Equals(typeof(GroupLibRegexTransform))) ||
                (definitionnodetype.Equals(typeof(GroupLibPhonetics))) ||
                (definitionnodetype.Equals(typeof(GroupTokenMatch))))
            {
                // Ensure that the form is visible and enabled to the user
                toolStripComboBoxRule.Enabled = true;
            }
            else
            {
                // set it to false disable the combo box for proper functionality  
                toolStripComboBoxRule.Enabled = false;
            }

            // Applies the rule still selected in the combo box to the newly created form; that
            // selection survives Fill unless the definition changed.
            ChangeRule(activetestingform);
        }

        // With BFNet the Abbrev dictionaries are not exposed at the .NET level,
        //  we can no longer create them on our own, they are now created by
        //  the definition.
        private void GetTooltipDictionaries(System.Type outputtype, out AbbrevDescDictionary catabbrevmapping, out AbbrevDescDictionary entabbrevmapping)
        {
            // Category mappings are built for entity, vocabulary, pattern identification,
            // extraction and parse outputs, entity mappings only for the first three.
            // TestingFormNodePatternGuessLocale takes catdictionary, but its output type is not in
            // the category list, so it receives null. An exception while building leaves that
            // dictionary null instead of stopping Fill.
            catabbrevmapping = null;
            entabbrevmapping = null;

            try
            {
                // Get the category tooltip dictionaries
                if (
                        (outputtype.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeEntity)))
                    ||  (outputtype.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeLibVocab)))
                    ||  (outputtype.Equals(typeof(FendeVel.BlueFusionPP.OutputNodePatternIdentification)))
                    ||  (outputtype.Equals(typeof(FendeVel.BlueFusionPP.OutputNodePatternExtraction)))
                    ||  (outputtype.Equals(typeof(FendeVel.BlueFusionPP.OutputNodePatternParse)))
                    )
                {
                    catabbrevmapping = GetCategoryTooltipMappings();
                }
            }
            catch (BFExceptionSingle)
            {
                catabbrevmapping = null;
            }
            catch (Exception)
            {
                catabbrevmapping = null;
            }

            try
            {
                // Get the entity tooltip dictionaries
                if (
                        (outputtype.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeEntity)))
                    ||  (outputtype.Equals(typeof(FendeVel.BlueFusionPP.OutputNodeLibVocab
                                                        )))
                    ||  (outputtype.Equals(typeof(FendeVel.BlueFusionPP.OutputNodePatternIdentification)))
                    )
                {
                    entabbrevmapping = GetEntityTooltipMappings();
                }
            }
            catch (BFExceptionSingle)
            {
                entabbrevmapping = null;
            }
            catch (Exception)
            {
                entabbrevmapping = null;
            }

         
        }
     
        /// <summary>
        /// Runs the selection handler of the grid now shown, which ignores its null arguments, to
        /// refresh the delete button, then rebuilds with Fill. The handler may already have called
        /// Fill, but it returns early on an empty grid, so this final call makes the output follow
        /// the new tab.
        /// </summary>
        private void OnSelectionChangedTabControl(Crownwood.DotNetMagic.Controls.TabControl sender, Crownwood.DotNetMagic.Controls.TabPage oldPage, Crownwood.DotNetMagic.Controls.TabPage newPage)
        {
            if (tabControl1.SelectedTab == tabPageUnparsed)
            {
                OnSelectionChangedDataGridViewUnparsed(null, null);
            }
            else
            {
                OnSelectionChangedDataGridViewParsed(null, null);
            }

            // Rebuild the current form
            Fill(activetestingnode);
        }

        /// <summary>
        /// Returns the active node's output for the selected test value, or null after clearing the
        /// view and showing why. Each error path calls ClearForm before FillTestMessage, since
        /// ClearForm would wipe the message. ClearForm also nulls activetestingnode, so later
        /// rebuilds pass null to Fill until a node is selected again.
        /// </summary>
        private Output GetActiveOutput()
        {
            if (activetestingnode == null)
            {
                ClearForm();
                FillTestMessage(Properties.Resources.TestView_NoActiveNode);
                return null;
            }

            string err = string.Empty;
            // A node without a definition skips this check; an invalid definition reports the text
            // that GetValid put in err.
            if ((activetestingnode.GetDefinition() != null) && !activetestingnode.GetDefinition().GetValid(ref err))
            {
                ClearForm();
                FillTestMessage(string.Format(Properties.Resources.TestView_InvalidNode, err));
                return null;
            }

            try
            {
                // Validate the Sensitivity
                string cleansense;
                double sense = 0;
                // An invalid sensitivity does not stop the test; 0 is used, while the error text
                // stays on errorProvider1.
                if (!ValidateSensitivityString(out cleansense, out sense))
                {
                    sense = 0;
                }

                // Convert.ToInt32 rounds halves to the even neighbour, so 72.5 becomes 72 and 73.5
                // becomes 74.
                int isense = Convert.ToInt32(sense);

                // If the unparsed tab is selected
                if (tabControl1.SelectedTab == tabPageUnparsed)
                {
                    InputUnparsed tokenstring = new InputUnparsed();

                    // Only the first entry of SelectedCells is tested; a selected cell with no
                    // value, such as one on the trailing new row, is sent as an empty string.
                    if ((dataGridViewUnparsed.SelectedCells.Count > 0) &&
                        (dataGridViewUnparsed.SelectedCells[0].Value != null))
                    {
                        tokenstring.SetText(dataGridViewUnparsed.SelectedCells[0].Value.ToString());
                    }
                    else
                    {
                        tokenstring.SetText(string.Empty);
                    }

                    // Get the output
                    Output output = activetestingnode.GetUnparsedOutput(tokenstring, isense);
                    // The input object is destroyed as soon as the node has returned its output.
                    tokenstring.Destroy();

                    return output;
                }

                // Else we're on the parsed tab
                InputParsed parsed = new InputParsed();

                // Data Grid View: Final row is new row - allows user to add more rows    
                //  only take the selected on in account
                if (dataGridViewParsed.SelectedCells.Count > 0)
                {
                    Dictionary<string, string> tokenmapping = new Dictionary<string, string>();

                    // Get the selected row
                    DataGridViewCell cell = dataGridViewParsed.SelectedCells[0];
                    DataGridViewRow row = dataGridViewParsed.Rows[cell.RowIndex];

                    // Populate the dictionary to call the node
                    foreach (DataGridViewCell c in row.Cells)
                    {
                        if (c.Value != null)
                        {
                            // Keys are column Names, which UpdateColumns sets to token names.
                            // Cells with null values are left out of the map, so their tokens are
                            // absent rather than empty.
                            tokenmapping[dataGridViewParsed.Columns[c.ColumnIndex].Name] = c.Value.ToString();
                        }
                    }
                    parsed.SetTokenStringMap(tokenmapping);
                }
                else
                {
                    // This needs this second else for the case where this code is run
                    //  to get the tooltip strings, and we're on the parsed tab, 
                    //  we need to not throw an error in that case, or the tooltip strings will not be built
                    Dictionary<string, string> tokenmapping = new Dictionary<string, string>();
                    parsed.SetTokenStringMap(tokenmapping);
                }

                // Get the output
                Output parsedoutput = activetestingnode.GetParsedOutput(parsed, isense);
                parsed.Destroy();

                return parsedoutput;
            }
            catch (BFExceptionSingle be)
            {
                // BFExceptionSingle gives its text through GetMessage; any other exception shows
                // its Message. Both clear the view first.
                ClearForm();
                FillTestMessage(be.GetMessage());
                return null;
            }
            catch (Exception anError)
            {
                ClearForm();
                FillTestMessage(anError.Message);
                return null;
            }
        }
        
        // Recall when a column is removed, or added
        //  BE CAREFUL - This will cause problems for parsed input when the data is loaded,
        //    because the columns are added before the rows are populated.  
        //  we'll need to do a second refresh after the user data is loaded.
        public void UpdateParsedInputTabDisplay()
        {
            // Rebuilds parsed columns for the active node's definition; with no node or no
            // definition the grid keeps its current columns.
            if (activetestingnode == null)
            {
                return;
            }

            FendeVel.BlueFusionPP.Definition def =
                activetestingnode.GetDefinition();

            if (def == null)
            {
                return;
            }

            UpdateColumns(def);
        }

        //
        // Unparsed

        private void OnSelectionChangedDataGridViewUnparsed(object sender, EventArgs e)
        {
            // Stop users when you're on "New Row"
            if (dataGridViewUnparsed.Rows.Count == 0) { toolStripButtonDelete.Enabled = false; return; }

            // The last row is the grid's new-entry row, which the delete action never removes.
            DataGridViewRow dgvr = dataGridViewUnparsed.Rows[dataGridViewUnparsed.Rows.Count - 1];

            if (dgvr == null) { toolStripButtonDelete.Enabled = false; return; }

            List<DataGridViewRow> selected = new List<DataGridViewRow>();
            for (int x = 0; x < dataGridViewUnparsed.SelectedCells.Count; x++)
            {
                DataGridViewCell dgvc = dataGridViewUnparsed.SelectedCells[x];
                selected.Add(dataGridViewUnparsed.Rows[dgvc.RowIndex]);
            }

            // Delete is enabled only when something is selected and no selected cell lies on that
            // last row. Selecting the last row together with real rows disables the button.
            if ((dataGridViewUnparsed.SelectedCells.Count == 0) || selected.Contains(dgvr))
            {
                toolStripButtonDelete.Enabled = false;
            }
            else
            {
                toolStripButtonDelete.Enabled = true;
            }

            // Rebuild the current form
            Fill(activetestingnode);
        }

        //There is a key press handler on the Parsed and Unparsed grids
        //  These two grids are the textbox the user sees and the key they press
        //  The rule will be applied to the trailing new row always
        //                       delete key and the enter key will operate the same way as they do on toolbar
        //  if the selected tab     'del' - delete row of the selected cell
        //     is Unparsed          'enter' - update the selected unparsed cell
        //  if the selected tab     'del' - delete row of the selected cell
        //     is Parsed            'enter' - update the selected unparsed cell 
        //
        private void OnKeyPressUnparsed(object sender, KeyPressEventArgs e)
        {
            // Character code 127 (ASCII DEL) runs the toolbar delete, and '\r' runs the toolbar
            // update. Marking the event handled keeps the grid from processing the key itself.
            if (e.KeyChar == 127)
            {
                //delete
                OnClickToolbarDelete(sender, e);
                e.Handled = true;
            }
        
            if (e.KeyChar == '\r')
            {
                //enter
                OnClickToolbarUpdate(sender, e);
                e.Handled = true;
            }
        }

        private void ImportUnparsedData()
        {
            // Imports values for the single-field grid through the wizard. All pages share
            // wizInfo, and the field page supplies the source column name and row limit used by
            // the load.
            WizardMainForm wizard = new WizardMainForm();
            wizard.WizardTitle = Properties.Resources.TestView_ImportWizard_Title;
            wizard.HelpFileID = "dfU_Cstm_11000.html";

            WizardInfo wizInfo = new WizardInfo();

            WizardInputTypePage wizInputTypePage = new WizardInputTypePage(wizInfo, false);
            WizardDataSourcePage wizDataSourcePage = new WizardDataSourcePage(wizInfo, archengine);
            WizardSQLQueryPage wizSQLQueryPage = new WizardSQLQueryPage(wizInfo, archengine);
            WizardTextFilePage wizTextFilePage = new WizardTextFilePage(wizInfo);
            WizardFixedWidthFilePage wizFixedWidthPage = new WizardFixedWidthFilePage(wizInfo);
            WizardDataSetPage wizDataSetPage = new WizardDataSetPage(wizInfo, archengine);
            WizardDataSetQueryPage wizDataSetQueryPage = new WizardDataSetQueryPage(wizInfo, archengine);
            WizardInputFieldPage wizInputFieldPage = new WizardInputFieldPage(wizInfo, archengine);

            wizard.PropertyPages.Add(wizInputTypePage);
            wizard.PropertyPages.Add(wizDataSourcePage);
            wizard.PropertyPages.Add(wizSQLQueryPage);
            wizard.PropertyPages.Add(wizTextFilePage);
            wizard.PropertyPages.Add(wizFixedWidthPage);
            wizard.PropertyPages.Add(wizDataSetPage);
            wizard.PropertyPages.Add(wizDataSetQueryPage);
            wizard.PropertyPages.Add(wizInputFieldPage);

            bool success = true;
            string message = string.Empty;

            // A cancelled wizard returns before anything is loaded or added.
            DialogResult result = wizard.ShowDialog(this);
            if (result != DialogResult.OK)
            {
                return;
            }

            StringCollection main = new StringCollection();

            // Fill the main StringCollection with the data
            if (wizInfo.InputType == DataSourceType.ARCHITECT_DSN)
            {
                // The DSN and query loads differ from the data service loads only in the boolean
                // passed before main: false here, true in the DATA_SERVICE branches.
                success = archengine.LoadFromDataSource(wizInfo.DSNName, wizInfo.CatalogName,
                    wizInfo.SchemaName, wizInfo.TableName, wizInputFieldPage.FieldName, wizInfo.ConnectString,
                    wizInputFieldPage.MaxRows, false, main, ref message);
            }
            else if (wizInfo.InputType == DataSourceType.ARCHITECT_QUERY)
            {
                success = archengine.LoadFromQuery(wizInfo.DSNName, wizInfo.ConnectString, wizInfo.SQLQuery,
                    wizInputFieldPage.FieldName, wizInputFieldPage.MaxRows, false, main, ref message);
            }
            else if (wizInfo.InputType == DataSourceType.TEXT_FILE)
            {
                success = archengine.LoadFromTxtFile(wizTextFilePage.FileName, wizInfo.FieldInfo, wizTextFilePage.Delimiter,
                    wizTextFilePage.TextQualifier, wizTextFilePage.SkipRows, wizTextFilePage.PreserveWhitespace, wizTextFilePage.MaxOutput, 
                    wizTextFilePage.UseBOM, wizTextFilePage.Encoding, wizInputFieldPage.FieldName, wizInputFieldPage.MaxRows, main, ref message);
            }
            else if (wizInfo.InputType == DataSourceType.FIXED_WIDTH_FILE)
            {
                success = archengine.LoadFromFixedFile(wizFixedWidthPage.FileName, wizInfo.FieldInfo, wizFixedWidthPage.RecordLength,
                    wizFixedWidthPage.SkipRows, wizFixedWidthPage.MaxOutput, wizFixedWidthPage.Truncate,
                                wizFixedWidthPage.UseBOM, wizFixedWidthPage.Encoding, wizInputFieldPage.FieldName, wizInputFieldPage.MaxRows, main, ref message);
            }
            else if (wizInfo.InputType == DataSourceType.DATA_SERVICE)
            {
                success = archengine.LoadFromDataSource(wizInfo.DSNName, wizInfo.CatalogName,
                    wizInfo.SchemaName, wizInfo.TableName, wizInputFieldPage.FieldName, wizInfo.ConnectString,
                    wizInputFieldPage.MaxRows, true, main, ref message);
            }
            else if (wizInfo.InputType == DataSourceType.DATA_SERVICE_QUERY)
            {
                success = archengine.LoadFromQuery(wizInfo.DSNName, wizInfo.ConnectString, wizInfo.SQLQuery,
                    wizInputFieldPage.FieldName, wizInputFieldPage.MaxRows, true, main, ref message);
            }

            // If InputType matched none of the branches above, success is still true and main is
            // empty, so no rows are added. A failed load shows the engine's message and adds
            // nothing.
            if (!success)
            {
                PopupMessageBox.Warning(message);
                return;
            }

            // Add the lines to the view        
            foreach (string s in main)
            {
                // Each string becomes a new row with that value in its only column. The rows reach
                // testdataset only on the next UpdateUnparsedDataSource.
                dataGridViewUnparsed.Rows.Add(s);
            }
        }
        
        //
        // Used when saving to Registry
        public StringCollection GetTestStrings()
        {
            // Get the strings from the dataGridView
            StringCollection rval = new StringCollection();
            // Every row, the trailing new-entry row included, adds its first cell; a cell without
            // a value adds null.
            foreach (DataGridViewRow row in dataGridViewUnparsed.Rows)
            {
                rval.Add((string)row.Cells[0].Value);
            }

            return rval;
        }

        //
        // Parsed

        private void UpdateColumns(Definition def)
        {
            // Update the datasource before any changes happen
            UpdateParsedDataSource();

            // Test the node - can it accpet parsed data
            bool tabEnable = AcceptsParsedData(def);
            // The grid's rows were copied into testdataset just above, so clearing the columns
            // below loses nothing. When the definition does not accept parsed data, the tab is
            // removed and the grid keeps its old columns.
            if (!tabEnable)
            {
                // Make the tab not visible
                if (tabControl1.TabPages.Contains(tabPageParsed))
                {
                    tabControl1.TabPages.Remove(tabPageParsed);
                }

                return;
            }

            // Make the tab visible
            if (!tabControl1.TabPages.Contains(tabPageParsed))
            {
                tabControl1.TabPages.Add(tabPageParsed);
            }

            // Update the Parsed Input tab
            dataGridViewParsed.CurrentCell = null;  // Mono loses the new row when the columns go while it holds the current cell
            // A grid with no columns holds no rows, so the rows are restored from testdataset by
            // UpdateParsedDataGrid once the new columns exist.
            dataGridViewParsed.Columns.Clear();

            int index;
            foreach (Token t in def.GetDatatype().GetTokens())
            {
                // Columns are named and titled by token name, in token order. GetActiveOutput keys
                // by Name, and ImportParsedData looks mappings up by HeaderText.
                index = dataGridViewParsed.Columns.Add(t.GetName(), t.GetName());
                ((DataGridViewTextBoxColumn)dataGridViewParsed.Columns[index]).MaxInputLength = Constants.MAX_CHARS_STRING;
            }

            // Stored rows are placed by position, not by token name. If a saved row held values
            // for tokens A, B and C and the new definition has tokens X and Y, X shows A's value,
            // Y shows B's, and C is not displayed.
            UpdateParsedDataGrid();
        }

        private void OnSelectionChangedDataGridViewParsed(object sender, EventArgs e)
        {
            // Stop users when you're on "New Row"
            if (dataGridViewParsed.Rows.Count == 0)
            {
                return;
            }

            // Unlike the unparsed handler, an empty grid returns without changing the delete
            // button. Otherwise the same last-row rule applies, and Fill rebuilds the output.
            DataGridViewRow dgvr = dataGridViewParsed.Rows[dataGridViewParsed.Rows.Count - 1];

            List<DataGridViewRow> selected = new List<DataGridViewRow>();
            for (int x = 0; x < dataGridViewParsed.SelectedCells.Count; x++)
            {
                DataGridViewCell dgvc = dataGridViewParsed.SelectedCells[x];
                selected.Add(dataGridViewParsed.Rows[dgvc.RowIndex]);
            }

            if ((dataGridViewParsed.SelectedCells.Count == 0) || selected.Contains(dgvr))
            {
                toolStripButtonDelete.Enabled = false;
            }
            else
            {
                toolStripButtonDelete.Enabled = true;
            }

            // Rebuild the current form
            Fill(activetestingnode);
        }

        //There is a key press handler on the Parsed and Unparsed grids
        //  These two grids are the textbox the user sees and the key they press
        //  The rule will be applied to the trailing new row always
        //                       delete key and the enter key will operate the same way as they do on toolbar
        //  if the selected tab     'del' - delete row of the selected cell
        //     is Unparsed          'enter' - update the selected unparsed cell
        //  if the selected tab     'del' - delete row of the selected cell
        //     is Parsed            'enter' - update the selected unparsed cell 
        //
        private void OnKeyPressParsed(object sender, KeyPressEventArgs e)
        {
            // Same key mapping as the unparsed grid; the toolbar actions pick their grid from the
            // selected tab, not from sender.
            if (e.KeyChar == 127)
            {
                //delete
                OnClickToolbarDelete(sender, e);
                e.Handled = true;
            }
        
            if (e.KeyChar == '\r')
            {
                //enter
                OnClickToolbarUpdate(sender, e);
                e.Handled = true;
            }
        }

        // If the Definition changes, Fill will be the one to determine what is in these
        //  input unparsed and input parsed, this will be pulled from the node as the default value.
        // TestingFormView is responsible for maintaining a selection from the list previously displayed.
        private void ImportParsedData(Definition def)
        {
            // Create a wizard for getting field names out of File, DataSource, or Query
            WizardMainForm wizard = new WizardMainForm();
            wizard.WizardTitle = Properties.Resources.TestView_ImportWizard_Title;
            wizard.HelpFileID = "dfU_Cstm_11000.html";

            // Create the list of columns this is so we can map the input columns to the destination columns.
            StringCollection destinationfieldcollection = new StringCollection();
            // Token names are offered to the wizard as destination fields; they match the headers
            // UpdateColumns gave the parsed grid for this definition.
            foreach (Token t in def.GetDatatype().GetTokens())
            {
                destinationfieldcollection.Add(t.GetName());
            }

            WizardInfo wizInfo = new WizardInfo();

            WizardInputTypePage wizInputTypePage = new WizardInputTypePage(wizInfo, false);
            WizardDataSourcePage wizDataSourcePage = new WizardDataSourcePage(wizInfo, archengine);
            WizardSQLQueryPage wizSQLQueryPage = new WizardSQLQueryPage(wizInfo, archengine);
            WizardTextFilePage wizTextFilePage = new WizardTextFilePage(wizInfo);
            WizardFixedWidthFilePage wizFixedWidthPage = new WizardFixedWidthFilePage(wizInfo);
            WizardDataSetPage wizDataSetPage = new WizardDataSetPage(wizInfo, archengine);
            WizardDataSetQueryPage wizDataSetQueryPage = new WizardDataSetQueryPage(wizInfo, archengine);
            // Unlike the unparsed import, this page maps several source fields onto the
            // destination token fields instead of choosing one field.
            WizardMultipleInputFieldPage wizInputFieldPage = new WizardMultipleInputFieldPage(wizInfo, archengine, destinationfieldcollection);

            wizard.PropertyPages.Add(wizInputTypePage);
            wizard.PropertyPages.Add(wizDataSourcePage);
            wizard.PropertyPages.Add(wizSQLQueryPage);
            wizard.PropertyPages.Add(wizTextFilePage);
            wizard.PropertyPages.Add(wizFixedWidthPage);
            wizard.PropertyPages.Add(wizDataSetPage);
            wizard.PropertyPages.Add(wizDataSetQueryPage);
            wizard.PropertyPages.Add(wizInputFieldPage);

            DialogResult result = wizard.ShowDialog(this);
            if (result != DialogResult.OK)
            {
                return;
            }

            StringCollection main = new StringCollection();

            string message = string.Empty;

            // Fill the main StringCollection with the data

            // We need to perform this load for each field, so we only have single columns
            int startrow = dataGridViewParsed.Rows.Count - 1;
            // One load runs for each grid column mapped to a source field; columns whose mapping
            // is null or empty are skipped. startrow is the index of the new-entry row, where the
            // first imported row lands.
            foreach (DataGridViewColumn column in dataGridViewParsed.Columns)
            {
                // Discover the field name that is mapped to the output
                string destinationheadertext = column.HeaderText;

                string importcolumn = wizInputFieldPage.Mappings[destinationheadertext];
                if ((importcolumn == null) || importcolumn.Length == 0)
                {
                    continue;
                }

                if (wizInfo.InputType == DataSourceType.ARCHITECT_DSN)
                {
                    archengine.LoadFromDataSource(wizInfo.DSNName, wizInfo.CatalogName,
                        wizInfo.SchemaName, wizInfo.TableName, importcolumn, wizInfo.ConnectString,
                        wizInputFieldPage.MaxRows, false, main, ref message);
                }
                else if (wizInfo.InputType == DataSourceType.ARCHITECT_QUERY)
                {
                    archengine.LoadFromQuery(wizInfo.DSNName, wizInfo.ConnectString, wizInfo.SQLQuery,
                        importcolumn, wizInputFieldPage.MaxRows, false, main, ref message);
                }
                else if (wizInfo.InputType == DataSourceType.TEXT_FILE)
                {
                    archengine.LoadFromTxtFile(wizTextFilePage.FileName, wizInfo.FieldInfo, wizTextFilePage.Delimiter,
                        wizTextFilePage.TextQualifier, wizTextFilePage.SkipRows, wizTextFilePage.PreserveWhitespace,
                        wizTextFilePage.MaxOutput, wizTextFilePage.UseBOM, wizTextFilePage.Encoding, importcolumn, 
                        wizInputFieldPage.MaxRows, main, ref message);
                }
                else if (wizInfo.InputType == DataSourceType.FIXED_WIDTH_FILE)
                {
                    archengine.LoadFromFixedFile(wizFixedWidthPage.FileName, wizInfo.FieldInfo, wizFixedWidthPage.RecordLength,
                        wizFixedWidthPage.SkipRows, wizFixedWidthPage.MaxOutput, wizFixedWidthPage.Truncate, wizFixedWidthPage.UseBOM, 
                        wizFixedWidthPage.Encoding, importcolumn, wizInputFieldPage.MaxRows, main, ref message);
                }
                else if (wizInfo.InputType == DataSourceType.DATA_SERVICE)
                {
                    archengine.LoadFromDataSource(wizInfo.DSNName, wizInfo.CatalogName,
                        wizInfo.SchemaName, wizInfo.TableName, importcolumn, wizInfo.ConnectString,
                        wizInputFieldPage.MaxRows, true, main, ref message);
                }
                else if (wizInfo.InputType == DataSourceType.DATA_SERVICE_QUERY)
                {
                    archengine.LoadFromQuery(wizInfo.DSNName, wizInfo.ConnectString, wizInfo.SQLQuery,
                        importcolumn, wizInputFieldPage.MaxRows, true, main, ref message);
                }

                // Add the lines to the view
                int rowno = startrow;
                // Column 0 appends rows; later columns write into the rows from startrow on,
                // adding a blank row whenever they reach the new-entry row. With two existing rows
                // (Rows.Count 3, startrow 2), column 0 values a and b fill rows 2 and 3. Column 1
                // values x, y and z fill rows 2 and 3, then add row 4 for z.
                foreach (string s in main)
                {
                    // Add new rows if they are present
                    if (column.Index == 0)
                    {
                        dataGridViewParsed.Rows.Add(s);
                    }
                    else
                    {
                        if (rowno == (dataGridViewParsed.Rows.Count - 1))
                        {
                            dataGridViewParsed.Rows.Add();
                        }

                        dataGridViewParsed.Rows[rowno].Cells[column.Index].Value = s;
                    }

                    rowno++;
                }
            }
        }

        //
        // Shared

        // The Unparsed and Parsed data grids share the same toolbar at the top of the testing form
        //  The functions below contain control logic for deciding which datagrid and tab is active

        private void OnClickToolbarAdd(object sender, EventArgs e)
        {
            // The unparsed tab has a simple text box, 
            //  it must be handled differently from the parsed node grid
            if (tabControl1.SelectedTab == tabPageUnparsed)
            {
                // A blank row is inserted at the row index of the first selected cell, pushing
                // that row down; with nothing selected, a row with an empty first cell is
                // appended.
                if (dataGridViewUnparsed.SelectedCells.Count > 0)
                {
                    dataGridViewUnparsed.Rows.Insert(dataGridViewUnparsed.SelectedCells[0].RowIndex);
                }
                else
                {
                    dataGridViewUnparsed.Rows.Add(string.Empty);
                }
            }
            else
            {
                if (dataGridViewParsed.SelectedCells.Count > 0)
                {
                    dataGridViewParsed.Rows.Insert(dataGridViewParsed.SelectedCells[0].RowIndex);
                }
                else
                {
                    dataGridViewParsed.Rows.Add(string.Empty);
                }
            }
        }

        /// <summary>
        /// EndEdit commits the cell being edited so its new text is in the grid before the rebuild.
        /// </summary>
        private void OnClickToolbarUpdate(object sender, EventArgs e)
        {
            if (tabControl1.SelectedTab == tabPageUnparsed)
            {
                dataGridViewUnparsed.EndEdit();
            }
            else
            {
                dataGridViewParsed.EndEdit();
            }

            // The unparsed grid's selection handler then refreshes the delete button from that
            // grid and rebuilds the output with Fill.
            OnSelectionChangedDataGridViewUnparsed(sender, e);
        }

        private void OnClickToolbarDelete(object sender, EventArgs e)
        {
            // Check to see which tab is loaded
            //  Check to see which cells are selected (BFNet2.3 allows mutliple selection)
            //  Do not select the last row since that is the add new row
            if (tabControl1.SelectedTab == tabPageUnparsed)
            {
                // Rows are gathered before any removal, because removing rows changes the set of
                // selected cells.
                List<DataGridViewRow> selected = new List<DataGridViewRow>();
                for (int x = 0; x < dataGridViewUnparsed.SelectedCells.Count; x++)
                {
                    DataGridViewCell dgvc = dataGridViewUnparsed.SelectedCells[x];
                    selected.Add(dataGridViewUnparsed.Rows[dgvc.RowIndex]);
                }

                foreach (DataGridViewRow dgvr in selected) 
                {
                    // Each row's index is compared with the current count at removal time, so the
                    // new-entry row, which stays last, is skipped.
                    if (dgvr.Index != dataGridViewUnparsed.Rows.Count - 1)
                    {
                        dataGridViewUnparsed.Rows.Remove(dgvr);
                    }
                }
            }
            else
            {
                List<DataGridViewRow> selected = new List<DataGridViewRow>();

                for (int x = 0; x < dataGridViewParsed.SelectedCells.Count; x++) 
                {
                    DataGridViewCell dgvc = dataGridViewParsed.SelectedCells[x];
                    // A parsed row can have several selected cells, so each row is listed once and
                    // removed once.
                    if (!selected.Contains(dataGridViewParsed.Rows[dgvc.RowIndex])) { selected.Add(dataGridViewParsed.Rows[dgvc.RowIndex]); }
                }

                foreach (DataGridViewRow dgvr in selected)
                {
                    if (dgvr.Index != dataGridViewParsed.Rows.Count - 1)
                    {
                        dataGridViewParsed.Rows.Remove(dgvr);
                    }
                }
            }
        }

        private void OnClickToolbarDeleteAll(object sender, EventArgs e)
        {
            // The trailing row is the one that allows the user to add another row
            //  It is a special purpose (unusual) row that allows adding rows in DataGridView
            if (tabControl1.SelectedTab == tabPageUnparsed)
            {
                // testdataset is not changed here; it is trimmed to match on the next
                // UpdateUnparsedDataSource or UpdateParsedDataSource, such as at save or column
                // rebuild.
                dataGridViewUnparsed.Rows.Clear();               
            }
            else
            {
                dataGridViewParsed.Rows.Clear();
            }
        }

        private void OnClickToolbarImport(object sender, EventArgs e)
        {
            // Each import is wrapped so that a wizard or load exception becomes an error popup
            // instead of leaving the handler.
            if (tabControl1.SelectedTab == tabPageUnparsed)
            {
                try
                {
                    ImportUnparsedData();
                }
                catch (Exception exc)
                {
                    PopupMessageBox.Error("Error while importing unparsed test data", exc);
                }
            }
            else
            {
                // Get the node to import from
                if (activetestingnode == null)
                {
                    PopupMessageBox.Info("Please select a node for testing.");
                    return;
                }

                // The parsed import needs the active node's definition, because the destination
                // fields come from its tokens.
                Definition definition = activetestingnode.GetDefinition();
                if (definition == null)
                {
                    PopupMessageBox.Info("The definition for testing could not be found.  Please select another node.");
                    return;
                }

                try
                {
                    ImportParsedData(definition);
                }
                catch (Exception exc)
                {
                    PopupMessageBox.Error("Error while importing parsed test data", exc);
                }
            }
        }

        /// <summary>
        /// Applies the newly chosen rule to the hosted form without calling Fill.
        /// </summary>
        private void OnSelectedIndexChangedRule(object sender, EventArgs e)
        {
            ChangeRule(activetestingform);
        }

        //
        // Sensitivity

        private void OnSelectedIndexChangedSensitivity(object sender, EventArgs e)
        {
            // A valid value rebuilds the output with the new sensitivity. An invalid one removes
            // the hosted form and shows the validation text stored on errorProvider1.
            // activetestingnode is kept, so the next valid value refills the view.
            if (ValidateSensitivityString())
            {
                // Rebuild the current form
                Fill(activetestingnode);
            }
            else
            {
                ClearTestingForm(errorProvider1.GetError(panelTestOutput));
            }
        }

        private void OnTextUpdateSensitivity(object sender, EventArgs e)
        {
            // Same handling as a list selection, for edits made by typing into the box.
            if (ValidateSensitivityString())
            {
                // Rebuild the current form
                Fill(activetestingnode);
            }
            else
            {
                ClearTestingForm(errorProvider1.GetError(panelTestOutput));
            }
        }

        private void OnValidatingSensitivity(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (!ValidateSensitivityString())
            {
                // Cancelling Validating keeps focus in the box until its text passes.
                e.Cancel = true;
            }
        }

        private bool ValidateSensitivityString()
        {
            string cleanval;
            double value;

            // Wrapper for callers that need only the verdict; the check still sets or clears the
            // message on errorProvider1.
            return ValidateSensitivityString(out cleanval, out value);
        }

        private bool ValidateSensitivityString(out string cleaned, out double value)
        {
            cleaned = string.Empty;
            value = 0;

            string trimval = toolStripComboBoxSensitivity.Text;

            // Empty text, which is what the drop-down list shows with no item selected, is
            // rejected with a message giving the allowed range.
            if (trimval == string.Empty)
            {
                errorProvider1.SetError(panelTestOutput,
                    string.Format(Properties.Resources.TestView_Sensitivity_Required, 
                        Constants.SENSITIVITY_MIN, Constants.SENSITIVITY_MAX));
                return false;
            }

            // Remove any percentage signs
            trimval = trimval.Replace("%", string.Empty);

            double sense = 0;
            try
            {
                sense = Convert.ToDouble(trimval);
            }
            catch (Exception)
            {
                errorProvider1.SetError(panelTestOutput,
                     string.Format(Properties.Resources.TestView_Sensitivity_Format,
                        Constants.SENSITIVITY_MIN, Constants.SENSITIVITY_MAX));
                return false;
            }

            // Both limits are inclusive, so exactly SENSITIVITY_MIN or exactly SENSITIVITY_MAX
            // passes.
            if (sense < Constants.SENSITIVITY_MIN)
            {
                errorProvider1.SetError(panelTestOutput,
                    string.Format(Properties.Resources.TestView_Sensitivity_GTMin, Constants.SENSITIVITY_MIN));
                return false;
            }
            else if (sense > Constants.SENSITIVITY_MAX)
            {
                errorProvider1.SetError(panelTestOutput,
                    string.Format(Properties.Resources.TestView_Sensitivity_LTEMax, Constants.SENSITIVITY_MAX));
                return false;
            }

            errorProvider1.SetError(panelTestOutput, string.Empty);
            value = sense;
            cleaned = sense.ToString();
            return true;
        }

        //
        // Registry User Settings
        public void LoadUserSettings()
        {
            // Load the contents
            LoadTestingInputs();

            // Get the sensitivity level
            toolStripComboBoxSensitivity.Text = SettingDictionary.ReadRegistry(
                SettingDictionary.Section.Application, SettingDictionary.SettingKey.TestingSensitivityLevel);

            // Test inputs are loaded before the sensitivity is read; an empty stored value falls
            // back to SENSITIVITY_DEFAULT.
            if (toolStripComboBoxSensitivity.Text.Length == 0)
            {
                toolStripComboBoxSensitivity.Text = Convert.ToString(Constants.SENSITIVITY_DEFAULT);
            }
        }

        /// <summary>
        /// Writes the grids to the XML file through SaveTestingInputs, and the sensitivity text as
        /// shown in the box to the settings store.
        /// </summary>
        public void SaveUserSettings()
        {
            // Save the inputs - to the same config file
            SaveTestingInputs();

            // Save the sensitivity level
            SettingDictionary.WriteRegistry(
                SettingDictionary.Section.Application, SettingDictionary.SettingKey.TestingSensitivityLevel,
                toolStripComboBoxSensitivity.Text);
        }

        // This is called when the view is loaded from config at application start
        public void LoadTestingInputs()
        {
            // Build the file
            string configfile = Environment.GetEnvironmentVariable(Properties.Resources.Environment_Var_APPDATA);
            // The path is the APPDATA value followed by two resource segments joined by plain
            // concatenation, so any separators must be part of those strings. SaveTestingInputs
            // builds the same path.
            configfile += Properties.Resources.Docking_Config_Path;
            configfile += Properties.Resources.Testing_Config_File;

            // Is it there
            XmlTextReader reader = null;
            try
            {
                // Test if this is the first time, if not don't bother the user
                if (!File.Exists(configfile))
                {
                    return;
                }

                // Load the DataSet with the contents of the file
                reader = new XmlTextReader(configfile);
                // A null resolver stops the reader from fetching external resources, such as DTDs,
                // that the file refers to.
                reader.XmlResolver = null;
                // Both tables are read as stored; when the file carries no schema, their columns
                // are inferred from the elements read.
                testdataset.ReadXml(reader);

                // If data existed, load it to the form
                UpdateUnparsedDataGrid();
                // UpdateParsedDataGrid adds nothing while the parsed grid has no columns; the
                // stored rows are loaded again each time UpdateColumns builds columns.
                UpdateParsedDataGrid();
            }
            catch (Exception exc)
            {
                // The user sees the path and the reason. DataSet.Clear then removes the rows of
                // every table but keeps the tables and their columns.
                PopupMessageBox.Warning("The testing inputs could not be loaded from [" + configfile + "]: " + exc.Message);
                
                // The load did not succeed - ensure that the DataSet has no data in it
                testdataset.Clear();
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
        }

        /// <summary>
        /// Replaces the grid's rows with the stored unparsed rows, each DataRow's values becoming
        /// the cells of one new row. With no stored table or no grid column, the grid is left
        /// empty.
        /// </summary>
        public void UpdateUnparsedDataGrid()
        {
            // Find the Testing Unparsed DataTable
            dataGridViewUnparsed.Rows.Clear();
            int index = testdataset.Tables.IndexOf(TableUnparsed);
            if (index == -1)
            {
                return;
            }

            if (dataGridViewUnparsed.Columns.Count == 0)
            {
                return;
            }

            DataTable BFNetTestingUnparsedData;
            BFNetTestingUnparsedData = testdataset.Tables[index];

            foreach (DataRow dataRow in BFNetTestingUnparsedData.Rows)
            {
                dataGridViewUnparsed.Rows.Add(dataRow.ItemArray);
            }
        }

        /// <summary>
        /// Same as the unparsed reload, but each stored row is first cut to the grid's column
        /// count. A stored row of 4 values shown in 3 columns keeps its first 3; a shorter row
        /// fills only the leading cells.
        /// </summary>
        public void UpdateParsedDataGrid()
        {
            // Find the Testing Parsed DataTable
            dataGridViewParsed.Rows.Clear();
            
            int index = testdataset.Tables.IndexOf(TableParsed);
            if (index == -1)
            {
                return;
            }

            if (dataGridViewParsed.Columns.Count == 0)
            {
                return;
            }

            DataTable BFNetTestingParsedData;
            BFNetTestingParsedData = testdataset.Tables[index];

            foreach (DataRow dataRow in BFNetTestingParsedData.Rows)
            {
                dataGridViewParsed.Rows.Add(new List<object>(dataRow.ItemArray).GetRange(0, Math.Min(dataRow.ItemArray.Length, dataGridViewParsed.Columns.Count)).ToArray());  // Mono throws on values beyond the columns
            }
        }
        /// <summary>
        /// Copies the unparsed grid into its DataTable by row position, skipping the trailing
        /// new-entry row. A missing table is created, and the method runs once more, now finding
        /// it.
        /// </summary>
        public void UpdateUnparsedDataSource()
        {
            int index = testdataset.Tables.IndexOf(TableUnparsed);
            if (index == -1)
            {
                testdataset.Tables.Add(TableUnparsed);
                UpdateUnparsedDataSource();
                return;
            }

            DataTable datatable = testdataset.Tables[index];

            // Remove the rows that have been removed
            if (dataGridViewUnparsed.Rows.Count > 0)
            {
                // Table rows are removed from the end until the table has one row fewer than the
                // grid. With 5 table rows and a grid of 2 values plus the new-entry row, 3 are
                // removed. An empty grid has no new-entry row and trims nothing.
                while (datatable.Rows.Count > dataGridViewUnparsed.Rows.Count - 1)
                {
                    datatable.Rows.RemoveAt(datatable.Rows.Count - 1);
                }
            }

            // Build the ItemArray string[] 
            if (datatable.Columns.Count == 0)
            {
                // A freshly created table gets its single column here, named by TableUnparsedRow.
                datatable.Columns.Add(TableUnparsedRow);
            }

            foreach (DataGridViewRow dataRow in dataGridViewUnparsed.Rows)
            {
                if ((dataRow.Index + 1) == dataGridViewUnparsed.Rows.Count) { continue; }

                string[] row = new string[1];
                DataGridViewCell dataCell = dataRow.Cells[0];

                if (dataCell.Value != null)
                {
                    row[0] = dataCell.Value.ToString();
                }
                else
                {
                    row[0] = string.Empty;
                }

                
                // Rows past the table's end are appended and the others are overwritten in place,
                // so after a deletion in the middle, every later value moves up one position.
                if (dataRow.Index >= datatable.Rows.Count)
                {
                    datatable.Rows.Add(row);
                }
                else
                {
                    datatable.Rows[dataRow.Index].ItemArray = row;
                }
            }
        }

        /// <summary>
        /// Parsed counterpart of UpdateUnparsedDataSource, with the same creation, trimming and
        /// positional overwrite. The table gains columns as needed but never loses them.
        /// </summary>
        public void UpdateParsedDataSource()
        {
            int index = testdataset.Tables.IndexOf(TableParsed);
            if (index == -1)
            {
                testdataset.Tables.Add(TableParsed);
                UpdateParsedDataSource();
                return;
            }

            DataTable datatable = testdataset.Tables[index];

            // Remove the rows that have been removed
            if (dataGridViewParsed.Rows.Count > 0)
            {
                while (datatable.Rows.Count > dataGridViewParsed.Rows.Count - 1)
                {
                    datatable.Rows.RemoveAt(datatable.Rows.Count - 1);
                }
            }

            // Build the ItemArray string[] 
            foreach (DataGridViewRow dataRow in dataGridViewParsed.Rows)
            {
                // Skip the trailing new row, which holds no data
                if ((dataRow.Index + 1) == dataGridViewParsed.Rows.Count) { continue; }

                // Adds columns until the table has as many as the row has cells, naming each by
                // its 1-based position: an empty table and a 3-cell row get columns "1", "2" and
                // "3".
                for (int x = datatable.Columns.Count; dataRow.Cells.Count > x; )
                {
                    string colval = (++x).ToString();
                    datatable.Columns.Add(colval);
                }

                // Cells are placed by ColumnIndex, and a null value is stored as an empty string.
                string[] row = new string[dataRow.Cells.Count];
                foreach (DataGridViewCell dataCell in dataRow.Cells)
                {
                    if (dataCell.Value != null)
                    {
                        row[dataCell.ColumnIndex] = dataCell.Value.ToString();
                    }
                    else
                    {
                        row[dataCell.ColumnIndex] = string.Empty;
                    }
                }

                // Change the DataTable based on whether the row index has changed
                if (dataRow.Index >= datatable.Rows.Count)
                {
                    datatable.Rows.Add(row);
                }
                else
                {
                    datatable.Rows[dataRow.Index].ItemArray = row;
                }
            }
        }

        /// <summary>
        /// Syncs both grids into testdataset and writes it as XML to the path LoadTestingInputs
        /// reads. Any failure, including directory creation or the write, is shown in an error
        /// popup.
        /// </summary>
        public void SaveTestingInputs()
        {
            try
            {
                // Update the dataset from the DataGridViews - only updates the values that are being edited
                UpdateUnparsedDataSource();

                // Update the columns names each time a parsed cell changes
                UpdateParsedDataSource();

                // Save the XML file to the AppData directory to keep these values until they are changed
                string configfile = Environment.GetEnvironmentVariable(Properties.Resources.Environment_Var_APPDATA);
                configfile += Properties.Resources.Docking_Config_Path;

                // Creates the folder, or does nothing if it already exists, before the file name
                // is appended.
                Directory.CreateDirectory(configfile);

                configfile += Properties.Resources.Testing_Config_File;
            
                testdataset.WriteXml(configfile);
            }
            catch (Exception exc)
            {
                PopupMessageBox.Error(Properties.Resources.TestView_FailSavingFile, exc);
            }
        }

    }
}
