/*
 * Property page for a token-mapping parse node: it copies the node's settings into list views,
 * list boxes and a combo box, lets the user edit them, and writes them back. LoadProperties must
 * run first. It stores each token's editable category list in the Tag of that token's row. The
 * category list views beside those rows only show the Tag of the selected row, and
 * UpdatePatternCategoriesList and UpdateCategoryCategoriesList copy each edit back into that Tag.
 * Each editing handler then calls ValidateChanges, which reports through OnValidationFailed or
 * OnValidationSuccess, and ApplyProperties reads the controls and Tags back into the node and
 * raises OnObjectChanged.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;

namespace FendeVel.CustMan
{
	/// <summary>
	/// Summary description for PropertiesFormNodeTokenMappingsParse.
	/// </summary>
	public class PropertiesFormNodeTokenMappingsParse : PropertiesFormBase
	{
		private System.ComponentModel.IContainer	components					= null;

		/// <summary>
		/// Default tab: one row per token of the node's datatype; each row's Tag holds that token's
		/// List&lt;CategoryMaxWords&gt;, shown in listViewCategoryCategories while the row is
		/// selected.
		/// </summary>
		private FendeVel.Controls.ListViewEx		listViewCategoryTokens		= null;
		private System.Windows.Forms.ColumnHeader	columnHeaderCatToken_Token	= null;
		/// <summary>
		/// Shows the categories of the selected row of listViewPatternTokens; its row order is the
		/// order saved back into that row's Tag.
		/// </summary>
		private FendeVel.Controls.ListViewEx		listViewPatternCategories	= null;
		private System.Windows.Forms.ColumnHeader	columnHeaderPatternCat_Cat	= null;

		private System.Windows.Forms.Button			buttonPatternDown			= null;
		private System.Windows.Forms.Button			buttonPatternUp				= null;
		private System.Windows.Forms.Button			buttonPatternDelete			= null;
		private System.Windows.Forms.Button			buttonPatternAdd			= null;
		private System.Windows.Forms.Button			buttonCategoryDown			= null;
		private System.Windows.Forms.Button			buttonCategoryUp			= null;

		private System.Windows.Forms.Button			buttonCategoryDelete		= null;
		private System.Windows.Forms.Button			buttonCategoryAdd			= null;

		/// <summary>
		/// Shows the selected default-tab token's categories, with the max-words value as text in
		/// the second column; that text is parsed back into a number when saved to the Tag.
		/// </summary>
		private FendeVel.Controls.ListViewEx		listViewCategoryCategories	= null;
		private System.Windows.Forms.ColumnHeader	columnHeaderCatCat_Cat		= null;
		private System.Windows.Forms.ColumnHeader	columnHeaderCatCat_Max		= null;
		private System.Windows.Forms.TabControl		tabControl1					= null;
		private System.Windows.Forms.TabPage		tabPagePattern				= null;
		/// <summary>
		/// Solution-based tab: one row per token map from the node, whose Tag holds the token's
		/// StringCollection of categories.
		/// </summary>
		private FendeVel.Controls.ListViewEx		listViewPatternTokens		= null;
		private System.Windows.Forms.ColumnHeader	columnHeaderPatternToken_Token	= null;
		private System.Windows.Forms.TabPage		tabPageCategory				= null;
		private FendeVel.Controls.ComboBoxEx		comboBoxDefaultToken = null;
		private System.Windows.Forms.Button			buttonCategoryEdit			= null;
		private System.Windows.Forms.Button			buttonPatternEdit			= null;
        private System.Windows.Forms.ToolTip toolTip1;

		/// <summary>
		/// The node being edited; read in LoadProperties and written only in ApplyProperties.
		/// </summary>
		private DefNodeTokenMappingParse			node						= null;
		/// <summary>
		/// Category abbreviation-to-description lookup taken from the node once in the constructor
		/// and used for every category tooltip on this page.
		/// </summary>
		private AbbrevDescDictionary				catabbrevdescmapping		= null;
		private FendeVel.Controls.TwoLineGroupBox groupBox1;
        private FendeVel.Controls.TwoLineGroupBox twoLineGroupBox2;
        private Button buttonDelAll;
        private Button buttonDel;
        private Button buttonAddAll;
        private Button buttonAdd;
        /// <summary>
        /// Categories with a true value in the node's excluded-category dictionary;
        /// listBoxAvailable holds those with false. Both lists are sorted, so moving items between
        /// them needs no ordering code.
        /// </summary>
        private ListBoxEx listBoxExcluded;
        private ListBoxEx listBoxAvailable;
        private Label label2;
        private Label label4;
        private TwoLineGroupBox twoLineGroupBox1;
		private System.Windows.Forms.Button buttonTokenEdit;
		/// <summary>
		/// Separator rows: the check box is the use-separator flag, sub-item 1 is the token and
		/// sub-item 2 is the separator text, or the None resource text when the separator is empty.
		/// </summary>
		private FendeVel.Controls.ListViewEx listViewTokens;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.ColumnHeader columnHeader3;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
            this.listViewCategoryTokens = new FendeVel.Controls.ListViewEx();
            this.columnHeaderCatToken_Token = new System.Windows.Forms.ColumnHeader();
            this.listViewPatternCategories = new FendeVel.Controls.ListViewEx();
            this.columnHeaderPatternCat_Cat = new System.Windows.Forms.ColumnHeader();
            this.buttonPatternDown = new System.Windows.Forms.Button();
            this.buttonPatternUp = new System.Windows.Forms.Button();
            this.buttonPatternDelete = new System.Windows.Forms.Button();
            this.buttonPatternAdd = new System.Windows.Forms.Button();
            this.buttonCategoryDown = new System.Windows.Forms.Button();
            this.buttonCategoryUp = new System.Windows.Forms.Button();
            this.buttonCategoryDelete = new System.Windows.Forms.Button();
            this.buttonCategoryAdd = new System.Windows.Forms.Button();
            this.listViewCategoryCategories = new FendeVel.Controls.ListViewEx();
            this.columnHeaderCatCat_Cat = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCatCat_Max = new System.Windows.Forms.ColumnHeader();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPagePattern = new System.Windows.Forms.TabPage();
            this.buttonTokenEdit = new System.Windows.Forms.Button();
            this.listViewTokens = new FendeVel.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.buttonPatternEdit = new System.Windows.Forms.Button();
            this.listViewPatternTokens = new FendeVel.Controls.ListViewEx();
            this.columnHeaderPatternToken_Token = new System.Windows.Forms.ColumnHeader();
            this.tabPageCategory = new System.Windows.Forms.TabPage();
            this.twoLineGroupBox2 = new FendeVel.Controls.TwoLineGroupBox();
            this.buttonDelAll = new System.Windows.Forms.Button();
            this.buttonDel = new System.Windows.Forms.Button();
            this.buttonAddAll = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listBoxExcluded = new FendeVel.Controls.ListBoxEx();
            this.listBoxAvailable = new FendeVel.Controls.ListBoxEx();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.twoLineGroupBox1 = new FendeVel.Controls.TwoLineGroupBox();
            this.comboBoxDefaultToken = new FendeVel.Controls.ComboBoxEx();
            this.groupBox1 = new FendeVel.Controls.TwoLineGroupBox();
            this.buttonCategoryEdit = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPagePattern.SuspendLayout();
            this.tabPageCategory.SuspendLayout();
            this.twoLineGroupBox2.SuspendLayout();
            this.twoLineGroupBox1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listViewCategoryTokens
            // 
            this.listViewCategoryTokens.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCategoryTokens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCatToken_Token});
            this.listViewCategoryTokens.FullRowSelect = true;
            this.listViewCategoryTokens.HideSelection = false;
            this.listViewCategoryTokens.Location = new System.Drawing.Point(3, 20);
            this.listViewCategoryTokens.MultiSelect = false;
            this.listViewCategoryTokens.Name = "listViewCategoryTokens";
            this.listViewCategoryTokens.Size = new System.Drawing.Size(222, 103);
            this.listViewCategoryTokens.TabIndex = 0;
            this.listViewCategoryTokens.UseCompatibleStateImageBehavior = false;
            this.listViewCategoryTokens.View = System.Windows.Forms.View.Details;
            this.listViewCategoryTokens.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedCategoryTokens);
            // 
            // columnHeaderCatToken_Token
            // 
            this.columnHeaderCatToken_Token.Text = "Token";
            this.columnHeaderCatToken_Token.Width = 135;
            // 
            // listViewPatternCategories
            // 
            this.listViewPatternCategories.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewPatternCategories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPatternCat_Cat});
            this.listViewPatternCategories.FullRowSelect = true;
            this.listViewPatternCategories.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewPatternCategories.HideSelection = false;
            this.listViewPatternCategories.Location = new System.Drawing.Point(3, 112);
            this.listViewPatternCategories.MultiSelect = false;
            this.listViewPatternCategories.Name = "listViewPatternCategories";
            this.listViewPatternCategories.ShowItemToolTips = true;
            this.listViewPatternCategories.Size = new System.Drawing.Size(198, 243);
            this.listViewPatternCategories.TabIndex = 1;
            this.listViewPatternCategories.UseCompatibleStateImageBehavior = false;
            this.listViewPatternCategories.View = System.Windows.Forms.View.Details;
            this.listViewPatternCategories.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedPatternCategories);
            this.listViewPatternCategories.DoubleClick += new System.EventHandler(this.OnDoubleClickPatternCategories);
            this.listViewPatternCategories.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownPatternCategories);
            // 
            // columnHeaderPatternCat_Cat
            // 
            this.columnHeaderPatternCat_Cat.Text = "Category";
            this.columnHeaderPatternCat_Cat.Width = 100;
            // 
            // buttonPatternDown
            // 
            this.buttonPatternDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPatternDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPatternDown.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonPatternDown.Image = global::FendeVel.CustMan.Properties.Resources.down_enable;
            this.buttonPatternDown.Location = new System.Drawing.Point(207, 195);
            this.buttonPatternDown.Name = "buttonPatternDown";
            this.buttonPatternDown.Size = new System.Drawing.Size(20, 20);
            this.buttonPatternDown.TabIndex = 6;
            this.toolTip1.SetToolTip(this.buttonPatternDown, "Move down the selected category");
            this.buttonPatternDown.UseVisualStyleBackColor = true;
            this.buttonPatternDown.Click += new System.EventHandler(this.OnClickButtonPatternDown);
            // 
            // buttonPatternUp
            // 
            this.buttonPatternUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPatternUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPatternUp.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonPatternUp.Image = global::FendeVel.CustMan.Properties.Resources.up_enable;
            this.buttonPatternUp.Location = new System.Drawing.Point(207, 175);
            this.buttonPatternUp.Name = "buttonPatternUp";
            this.buttonPatternUp.Size = new System.Drawing.Size(20, 20);
            this.buttonPatternUp.TabIndex = 5;
            this.toolTip1.SetToolTip(this.buttonPatternUp, "Move up the selected category");
            this.buttonPatternUp.UseVisualStyleBackColor = true;
            this.buttonPatternUp.Click += new System.EventHandler(this.OnClickButtonPatternUp);
            // 
            // buttonPatternDelete
            // 
            this.buttonPatternDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPatternDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPatternDelete.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonPatternDelete.Image = global::FendeVel.CustMan.Properties.Resources.delete_enable;
            this.buttonPatternDelete.Location = new System.Drawing.Point(207, 155);
            this.buttonPatternDelete.Name = "buttonPatternDelete";
            this.buttonPatternDelete.Size = new System.Drawing.Size(20, 20);
            this.buttonPatternDelete.TabIndex = 4;
            this.toolTip1.SetToolTip(this.buttonPatternDelete, "Delete the selected category");
            this.buttonPatternDelete.UseVisualStyleBackColor = true;
            this.buttonPatternDelete.Click += new System.EventHandler(this.OnClickButtonPatternDelete);
            // 
            // buttonPatternAdd
            // 
            this.buttonPatternAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPatternAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPatternAdd.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonPatternAdd.Image = global::FendeVel.CustMan.Properties.Resources.Add_enable;
            this.buttonPatternAdd.Location = new System.Drawing.Point(207, 115);
            this.buttonPatternAdd.Name = "buttonPatternAdd";
            this.buttonPatternAdd.Size = new System.Drawing.Size(20, 20);
            this.buttonPatternAdd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonPatternAdd, "Add a category");
            this.buttonPatternAdd.UseVisualStyleBackColor = true;
            this.buttonPatternAdd.Click += new System.EventHandler(this.OnClickButtonPatternAdd);
            // 
            // buttonCategoryDown
            // 
            this.buttonCategoryDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCategoryDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCategoryDown.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonCategoryDown.Image = global::FendeVel.CustMan.Properties.Resources.down_enable;
            this.buttonCategoryDown.Location = new System.Drawing.Point(205, 209);
            this.buttonCategoryDown.Name = "buttonCategoryDown";
            this.buttonCategoryDown.Size = new System.Drawing.Size(20, 20);
            this.buttonCategoryDown.TabIndex = 6;
            this.toolTip1.SetToolTip(this.buttonCategoryDown, "Move down the selected category");
            this.buttonCategoryDown.UseVisualStyleBackColor = true;
            this.buttonCategoryDown.Click += new System.EventHandler(this.OnClickButtonCategoryDown);
            // 
            // buttonCategoryUp
            // 
            this.buttonCategoryUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCategoryUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCategoryUp.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonCategoryUp.Image = global::FendeVel.CustMan.Properties.Resources.up_enable;
            this.buttonCategoryUp.Location = new System.Drawing.Point(205, 189);
            this.buttonCategoryUp.Name = "buttonCategoryUp";
            this.buttonCategoryUp.Size = new System.Drawing.Size(20, 20);
            this.buttonCategoryUp.TabIndex = 5;
            this.toolTip1.SetToolTip(this.buttonCategoryUp, "Move up the selected category");
            this.buttonCategoryUp.UseVisualStyleBackColor = true;
            this.buttonCategoryUp.Click += new System.EventHandler(this.OnClickButtonCategoryUp);
            // 
            // buttonCategoryDelete
            // 
            this.buttonCategoryDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCategoryDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCategoryDelete.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonCategoryDelete.Image = global::FendeVel.CustMan.Properties.Resources.delete_enable;
            this.buttonCategoryDelete.Location = new System.Drawing.Point(205, 169);
            this.buttonCategoryDelete.Name = "buttonCategoryDelete";
            this.buttonCategoryDelete.Size = new System.Drawing.Size(20, 20);
            this.buttonCategoryDelete.TabIndex = 4;
            this.toolTip1.SetToolTip(this.buttonCategoryDelete, "Delete the selected category");
            this.buttonCategoryDelete.UseVisualStyleBackColor = true;
            this.buttonCategoryDelete.Click += new System.EventHandler(this.OnClickButtonCategoryDelete);
            // 
            // buttonCategoryAdd
            // 
            this.buttonCategoryAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCategoryAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCategoryAdd.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonCategoryAdd.Image = global::FendeVel.CustMan.Properties.Resources.Add_enable;
            this.buttonCategoryAdd.Location = new System.Drawing.Point(205, 129);
            this.buttonCategoryAdd.Name = "buttonCategoryAdd";
            this.buttonCategoryAdd.Size = new System.Drawing.Size(20, 20);
            this.buttonCategoryAdd.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonCategoryAdd, "Add a category");
            this.buttonCategoryAdd.UseVisualStyleBackColor = true;
            this.buttonCategoryAdd.Click += new System.EventHandler(this.OnClickButtonCategoryAdd);
            // 
            // listViewCategoryCategories
            // 
            this.listViewCategoryCategories.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewCategoryCategories.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderCatCat_Cat,
            this.columnHeaderCatCat_Max});
            this.listViewCategoryCategories.FullRowSelect = true;
            this.listViewCategoryCategories.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewCategoryCategories.HideSelection = false;
            this.listViewCategoryCategories.Location = new System.Drawing.Point(3, 129);
            this.listViewCategoryCategories.MultiSelect = false;
            this.listViewCategoryCategories.Name = "listViewCategoryCategories";
            this.listViewCategoryCategories.ShowItemToolTips = true;
            this.listViewCategoryCategories.Size = new System.Drawing.Size(196, 107);
            this.listViewCategoryCategories.TabIndex = 1;
            this.listViewCategoryCategories.UseCompatibleStateImageBehavior = false;
            this.listViewCategoryCategories.View = System.Windows.Forms.View.Details;
            this.listViewCategoryCategories.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedCategoryCategories);
            this.listViewCategoryCategories.DoubleClick += new System.EventHandler(this.OnDoubleClickCategoryCategories);
            this.listViewCategoryCategories.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownCategoryCategories);
            // 
            // columnHeaderCatCat_Cat
            // 
            this.columnHeaderCatCat_Cat.Text = "Category";
            this.columnHeaderCatCat_Cat.Width = 112;
            // 
            // columnHeaderCatCat_Max
            // 
            this.columnHeaderCatCat_Max.Text = "Max Words";
            this.columnHeaderCatCat_Max.Width = 85;
            // 
            // tabControl1
            // 
            this.tabControl1.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabControl1.Controls.Add(this.tabPagePattern);
            this.tabControl1.Controls.Add(this.tabPageCategory);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(242, 517);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedTabs);
            // 
            // tabPagePattern
            // 
            this.tabPagePattern.Controls.Add(this.buttonTokenEdit);
            this.tabPagePattern.Controls.Add(this.listViewTokens);
            this.tabPagePattern.Controls.Add(this.buttonPatternEdit);
            this.tabPagePattern.Controls.Add(this.listViewPatternTokens);
            this.tabPagePattern.Controls.Add(this.listViewPatternCategories);
            this.tabPagePattern.Controls.Add(this.buttonPatternAdd);
            this.tabPagePattern.Controls.Add(this.buttonPatternDelete);
            this.tabPagePattern.Controls.Add(this.buttonPatternUp);
            this.tabPagePattern.Controls.Add(this.buttonPatternDown);
            this.tabPagePattern.Location = new System.Drawing.Point(4, 25);
            this.tabPagePattern.Name = "tabPagePattern";
            this.tabPagePattern.Padding = new System.Windows.Forms.Padding(3);
            this.tabPagePattern.Size = new System.Drawing.Size(234, 488);
            this.tabPagePattern.TabIndex = 0;
            this.tabPagePattern.Text = "Solution-Based";
            this.tabPagePattern.UseVisualStyleBackColor = true;
            // 
            // buttonTokenEdit
            // 
            this.buttonTokenEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonTokenEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonTokenEdit.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonTokenEdit.Image = global::FendeVel.CustMan.Properties.Resources.Edit2;
            this.buttonTokenEdit.Location = new System.Drawing.Point(207, 407);
            this.buttonTokenEdit.Name = "buttonTokenEdit";
            this.buttonTokenEdit.Size = new System.Drawing.Size(20, 20);
            this.buttonTokenEdit.TabIndex = 8;
            this.toolTip1.SetToolTip(this.buttonTokenEdit, "Edit the selected token separator");
            this.buttonTokenEdit.UseVisualStyleBackColor = true;
            this.buttonTokenEdit.Click += new System.EventHandler(this.OnClickButtonEditToken);
            // 
            // listViewTokens
            // 
            this.listViewTokens.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewTokens.CheckBoxes = true;
            this.listViewTokens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listViewTokens.FullRowSelect = true;
            this.listViewTokens.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewTokens.HideSelection = false;
            this.listViewTokens.Location = new System.Drawing.Point(3, 361);
            this.listViewTokens.MultiSelect = false;
            this.listViewTokens.Name = "listViewTokens";
            this.listViewTokens.Size = new System.Drawing.Size(198, 121);
            this.listViewTokens.TabIndex = 7;
            this.listViewTokens.UseCompatibleStateImageBehavior = false;
            this.listViewTokens.View = System.Windows.Forms.View.Details;
            this.listViewTokens.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.OnItemCheckChangedTokens);
            this.listViewTokens.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedListViewTokens);
            this.listViewTokens.DoubleClick += new System.EventHandler(this.OnDoubleClickTokens);
            this.listViewTokens.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownTokens);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Use separator";
            this.columnHeader1.Width = 87;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Token";
            this.columnHeader2.Width = 77;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Separator string";
            this.columnHeader3.Width = 99;
            // 
            // buttonPatternEdit
            // 
            this.buttonPatternEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPatternEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPatternEdit.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonPatternEdit.Image = global::FendeVel.CustMan.Properties.Resources.Edit2;
            this.buttonPatternEdit.Location = new System.Drawing.Point(207, 135);
            this.buttonPatternEdit.Name = "buttonPatternEdit";
            this.buttonPatternEdit.Size = new System.Drawing.Size(20, 20);
            this.buttonPatternEdit.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonPatternEdit, "Edit the selected category");
            this.buttonPatternEdit.UseVisualStyleBackColor = true;
            this.buttonPatternEdit.Click += new System.EventHandler(this.OnClickButtonPatternEdit);
            // 
            // listViewPatternTokens
            // 
            this.listViewPatternTokens.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewPatternTokens.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderPatternToken_Token});
            this.listViewPatternTokens.FullRowSelect = true;
            this.listViewPatternTokens.HideSelection = false;
            this.listViewPatternTokens.Location = new System.Drawing.Point(3, 3);
            this.listViewPatternTokens.MultiSelect = false;
            this.listViewPatternTokens.Name = "listViewPatternTokens";
            this.listViewPatternTokens.Size = new System.Drawing.Size(231, 103);
            this.listViewPatternTokens.TabIndex = 0;
            this.listViewPatternTokens.UseCompatibleStateImageBehavior = false;
            this.listViewPatternTokens.View = System.Windows.Forms.View.Details;
            this.listViewPatternTokens.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedPatternTokens);
            // 
            // columnHeaderPatternToken_Token
            // 
            this.columnHeaderPatternToken_Token.Text = "Token";
            this.columnHeaderPatternToken_Token.Width = 274;
            // 
            // tabPageCategory
            // 
            this.tabPageCategory.Controls.Add(this.twoLineGroupBox2);
            this.tabPageCategory.Controls.Add(this.twoLineGroupBox1);
            this.tabPageCategory.Controls.Add(this.groupBox1);
            this.tabPageCategory.Location = new System.Drawing.Point(4, 25);
            this.tabPageCategory.Name = "tabPageCategory";
            this.tabPageCategory.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCategory.Size = new System.Drawing.Size(234, 488);
            this.tabPageCategory.TabIndex = 1;
            this.tabPageCategory.Text = "Default";
            this.tabPageCategory.UseVisualStyleBackColor = true;
            // 
            // twoLineGroupBox2
            // 
            this.twoLineGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.twoLineGroupBox2.Controls.Add(this.buttonDelAll);
            this.twoLineGroupBox2.Controls.Add(this.buttonDel);
            this.twoLineGroupBox2.Controls.Add(this.buttonAddAll);
            this.twoLineGroupBox2.Controls.Add(this.buttonAdd);
            this.twoLineGroupBox2.Controls.Add(this.listBoxExcluded);
            this.twoLineGroupBox2.Controls.Add(this.listBoxAvailable);
            this.twoLineGroupBox2.Controls.Add(this.label2);
            this.twoLineGroupBox2.Controls.Add(this.label4);
            this.twoLineGroupBox2.GroupText = "Exclude Categories";
            this.twoLineGroupBox2.Location = new System.Drawing.Point(3, 323);
            this.twoLineGroupBox2.Name = "twoLineGroupBox2";
            this.twoLineGroupBox2.ShowBottomLine = true;
            this.twoLineGroupBox2.Size = new System.Drawing.Size(228, 162);
            this.twoLineGroupBox2.TabIndex = 2;
            this.twoLineGroupBox2.TabStop = false;
            // 
            // buttonDelAll
            // 
            this.buttonDelAll.FlatAppearance.BorderSize = 0;
            this.buttonDelAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDelAll.Image = global::FendeVel.CustMan.Properties.Resources.delall;
            this.buttonDelAll.Location = new System.Drawing.Point(112, 98);
            this.buttonDelAll.Name = "buttonDelAll";
            this.buttonDelAll.Size = new System.Drawing.Size(20, 20);
            this.buttonDelAll.TabIndex = 7;
            this.toolTip1.SetToolTip(this.buttonDelAll, "Remove all excluded categories");
            this.buttonDelAll.UseVisualStyleBackColor = true;
            this.buttonDelAll.Click += new System.EventHandler(this.OnClickButtonDelAll);
            // 
            // buttonDel
            // 
            this.buttonDel.FlatAppearance.BorderSize = 0;
            this.buttonDel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDel.Image = global::FendeVel.CustMan.Properties.Resources.delsel;
            this.buttonDel.Location = new System.Drawing.Point(112, 79);
            this.buttonDel.Name = "buttonDel";
            this.buttonDel.Size = new System.Drawing.Size(20, 20);
            this.buttonDel.TabIndex = 6;
            this.toolTip1.SetToolTip(this.buttonDel, "Remove the excluded category");
            this.buttonDel.UseVisualStyleBackColor = true;
            this.buttonDel.Click += new System.EventHandler(this.OnClickButtonDel);
            // 
            // buttonAddAll
            // 
            this.buttonAddAll.FlatAppearance.BorderSize = 0;
            this.buttonAddAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAddAll.Image = global::FendeVel.CustMan.Properties.Resources.addall;
            this.buttonAddAll.Location = new System.Drawing.Point(112, 59);
            this.buttonAddAll.Name = "buttonAddAll";
            this.buttonAddAll.Size = new System.Drawing.Size(20, 20);
            this.buttonAddAll.TabIndex = 5;
            this.toolTip1.SetToolTip(this.buttonAddAll, "Exclude all categories");
            this.buttonAddAll.UseVisualStyleBackColor = true;
            this.buttonAddAll.Click += new System.EventHandler(this.OnClickButtonAddAll);
            // 
            // buttonAdd
            // 
            this.buttonAdd.FlatAppearance.BorderSize = 0;
            this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAdd.Image = global::FendeVel.CustMan.Properties.Resources.addsel;
            this.buttonAdd.Location = new System.Drawing.Point(112, 39);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(20, 20);
            this.buttonAdd.TabIndex = 4;
            this.toolTip1.SetToolTip(this.buttonAdd, "Excluded the selected category");
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.OnClickButtonAdd);
            // 
            // listBoxExcluded
            // 
            this.listBoxExcluded.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxExcluded.FormattingEnabled = true;
            this.listBoxExcluded.Location = new System.Drawing.Point(138, 38);
            this.listBoxExcluded.Name = "listBoxExcluded";
            this.listBoxExcluded.Size = new System.Drawing.Size(85, 95);
            this.listBoxExcluded.Sorted = true;
            this.listBoxExcluded.TabIndex = 3;
            this.listBoxExcluded.OnItemMouseHover += new FendeVel.Controls.ItemMouseHover(this.OnItemMouseHoverListBoxExcluded);
            this.listBoxExcluded.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedExcluded);
            // 
            // listBoxAvailable
            // 
            this.listBoxAvailable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxAvailable.FormattingEnabled = true;
            this.listBoxAvailable.Location = new System.Drawing.Point(3, 38);
            this.listBoxAvailable.Name = "listBoxAvailable";
            this.listBoxAvailable.Size = new System.Drawing.Size(103, 95);
            this.listBoxAvailable.Sorted = true;
            this.listBoxAvailable.TabIndex = 1;
            this.listBoxAvailable.OnItemMouseHover += new FendeVel.Controls.ItemMouseHover(this.OnItemMouseHoverListBoxAvailable);
            this.listBoxAvailable.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedAvailable);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 18);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Available:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(137, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(54, 13);
            this.label4.TabIndex = 2;
            this.label4.Text = "Excluded:";
            // 
            // twoLineGroupBox1
            // 
            this.twoLineGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.twoLineGroupBox1.Controls.Add(this.comboBoxDefaultToken);
            this.twoLineGroupBox1.GroupText = "Default Token";
            this.twoLineGroupBox1.Location = new System.Drawing.Point(3, 260);
            this.twoLineGroupBox1.Name = "twoLineGroupBox1";
            this.twoLineGroupBox1.ShowBottomLine = true;
            this.twoLineGroupBox1.Size = new System.Drawing.Size(228, 51);
            this.twoLineGroupBox1.TabIndex = 1;
            this.twoLineGroupBox1.TabStop = false;
            // 
            // comboBoxDefaultToken
            // 
            this.comboBoxDefaultToken.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDefaultToken.AutoShowTooltip = true;
            this.comboBoxDefaultToken.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefaultToken.FormattingEnabled = true;
            this.comboBoxDefaultToken.Location = new System.Drawing.Point(3, 19);
            this.comboBoxDefaultToken.Name = "comboBoxDefaultToken";
            this.comboBoxDefaultToken.ReadOnly = false;
            this.comboBoxDefaultToken.Size = new System.Drawing.Size(225, 21);
            this.comboBoxDefaultToken.Sorted = true;
            this.comboBoxDefaultToken.TabIndex = 0;
            this.comboBoxDefaultToken.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboBoxDefaultToken);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.listViewCategoryTokens);
            this.groupBox1.Controls.Add(this.listViewCategoryCategories);
            this.groupBox1.Controls.Add(this.buttonCategoryAdd);
            this.groupBox1.Controls.Add(this.buttonCategoryEdit);
            this.groupBox1.Controls.Add(this.buttonCategoryDown);
            this.groupBox1.Controls.Add(this.buttonCategoryUp);
            this.groupBox1.Controls.Add(this.buttonCategoryDelete);
            this.groupBox1.GroupText = "Mappings";
            this.groupBox1.Location = new System.Drawing.Point(3, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.ShowBottomLine = true;
            this.groupBox1.Size = new System.Drawing.Size(228, 246);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // buttonCategoryEdit
            // 
            this.buttonCategoryEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCategoryEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCategoryEdit.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonCategoryEdit.Image = global::FendeVel.CustMan.Properties.Resources.Edit2;
            this.buttonCategoryEdit.Location = new System.Drawing.Point(205, 149);
            this.buttonCategoryEdit.Name = "buttonCategoryEdit";
            this.buttonCategoryEdit.Size = new System.Drawing.Size(20, 20);
            this.buttonCategoryEdit.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonCategoryEdit, "Edit the selected category");
            this.buttonCategoryEdit.UseVisualStyleBackColor = true;
            this.buttonCategoryEdit.Click += new System.EventHandler(this.OnClickButtonCategoryEdit);
            // 
            // PropertiesFormNodeTokenMappingsParse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(122, 490);
            this.ClientSize = new System.Drawing.Size(242, 517);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeTokenMappingsParse";
            this.Text = "Token Mappings Parse";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.Resize += new System.EventHandler(this.OnFormResize);
            this.tabControl1.ResumeLayout(false);
            this.tabPagePattern.ResumeLayout(false);
            this.tabPageCategory.ResumeLayout(false);
            this.twoLineGroupBox2.ResumeLayout(false);
            this.twoLineGroupBox2.PerformLayout();
            this.twoLineGroupBox1.ResumeLayout(false);
            this.twoLineGroupBox1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

		#region PropertiesFormBase Overrides

		/// <summary>
		/// Gets the object whose properties are being modified.
		/// </summary>
		public override object GetObject()
		{
			// Returns the node passed to the constructor, the same object that ApplyProperties
			// updates.
			return node;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public PropertiesFormNodeTokenMappingsParse(DefNodeTokenMappingParse n)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The node must not be null, because AllCategories is called on it straight away.
			node						= n;
			catabbrevdescmapping		= node.AllCategories();

			listBoxAvailable.EnableItemTooltips(true);
			listBoxAvailable.OnItemMouseHover += new ItemMouseHover(this.OnItemMouseHoverListBoxAvailable);

			listBoxExcluded.EnableItemTooltips(true);
			listBoxExcluded.OnItemMouseHover += new ItemMouseHover(this.OnItemMouseHoverListBoxExcluded);
		}

		/// <summary>
		/// Load properties for the dialog.
		/// </summary>
		public override void LoadProperties(bool isreadonly)
		{
			// Fills every control from the node; each row's Tag becomes the working collection
			// that later edits change and ApplyProperties reads.
			List<TokenMapStruct>					tokenmaps;
			System.Windows.Forms.ListViewItem		li				= null;

			//////////// PATTERN TAB ////////////

			listViewPatternTokens.Items.Clear();
			tokenmaps					= node.GetTokens();

			foreach (TokenMapStruct tmap in tokenmaps)
			{
				// The Tag keeps the token's category collection, which UpdatePatternCategoriesList
				// later clears and refills in place.
				li						= listViewPatternTokens.Items.Add(tmap.GetToken());
				li.Tag					= tmap.GetArray();
			}

			// No token row is selected yet, so adding a category stays disabled until
			// OnSelectedIndexChangedPatternTokens enables it.
			buttonPatternAdd.Enabled	= false;
			UpdatePatternCategoriesButtons();

			listViewPatternTokens.AutoSorting	= true;

			base.LoadColumnWidths(listViewPatternTokens);
			base.LoadColumnWidths(listViewPatternCategories);

			base.LoadColumnWidths(listViewTokens);

			//////////// CATEGORY TAB ////////////

			listViewCategoryTokens.Items.Clear();

			List<NoSolutionTokenMapStruct>				nosoltokenmaps;
			List<Token>									tokens;
			bool										found;

			nosoltokenmaps				= node.GetNoSolutionTokens();

			// Rows come from every token of the node's datatype, not only from tokens that already
			// have no-solution mappings.
			tokens						= node.GetDefinition().GetDatatype().GetTokens();
			foreach( Token token in tokens )
			{
				li						= listViewCategoryTokens.Items.Add( token.GetName() );

				found					= false;
				// Token names are matched ignoring case; the loop does not stop at a match, so if
				// several entries match, the last one supplies the Tag.
				foreach ( NoSolutionTokenMapStruct nosoltokenmap in nosoltokenmaps )
				{
					if ( string.Compare( nosoltokenmap.GetToken(), token.GetName(), true ) == 0 )
					{
						li.Tag			= nosoltokenmap.GetArray();
						found			= true;
					}
				}

				if ( !found )
				{
					// Unmapped tokens get an empty list, so every row's Tag is a non-null
					// List<CategoryMaxWords>; ValidateChanges, ApplyProperties and the selection
					// handler cast it without checking.
					li.Tag				= new List<CategoryMaxWords>();					
				}
			}

			buttonCategoryAdd.Enabled	= false;
			UpdateCategoryCategoriesButtons();

			listViewCategoryTokens.AutoSorting	= true;

			base.LoadColumnWidths(listViewCategoryTokens);
			base.LoadColumnWidths(listViewCategoryCategories);

			string						defaulttoken;
			StringCollection			tokennames;

			defaulttoken				= node.GetDefaultToken();
			// The combo offers every datatype token name, with the node's current default token
			// handed to LoadStringsCombo as the selection.
			tokennames						= new StringCollection();
			foreach( Token token in tokens )
			{
				tokennames.Add( token.GetName() );
			}
			LoadStringsCombo( comboBoxDefaultToken, defaulttoken, tokennames, false );
			
			listBoxExcluded.Items.Clear();
			listBoxAvailable.Items.Clear();

			Dictionary<string,bool>						excludedcats;
			excludedcats				= node.GetExcludedCategories();

			foreach( KeyValuePair<string,bool> kvp in excludedcats )
			{
				// A true value means excluded; for example {A:true, B:false} puts A in the
				// excluded list and B in the available list.
				if ( kvp.Value )
					listBoxExcluded.Items.Add( kvp.Key );
				else
					listBoxAvailable.Items.Add( kvp.Key );
			}

			UpdateExcludedCategoryButtons();

			////////// SEPARATORS //////////

			Dictionary<string,SeparatorInfo>			seps;
			seps						= node.GetSeparatorInfo();

			foreach( KeyValuePair<string,SeparatorInfo> kvp in seps )
			{
				// The first column only carries the check box, so its text is empty and the token
				// goes in as the second column.
				li						= listViewTokens.Items.Add( string.Empty );
				li.Checked				= kvp.Value.UseSeparator;
				li.SubItems.Add( kvp.Key );

				string sep				= kvp.Value.Separator;
				// An empty separator is shown as the None resource text; ValidateChanges,
				// ApplyProperties and the edit handler treat that text as meaning empty.
				if ( sep.Length == 0 )
				{
					li.SubItems.Add( Properties.Resources.TreeItem_None );
				}
				else
				{
					li.SubItems.Add( sep );
				}
			}

			UpdateSeparatorButtons();
			// Starts the separator list with no row selected, whatever selection was made while
			// rows were being added.
			listViewTokens.SelectedIndices.Clear();
		}

		/// <summary>
		/// Set the properties to read only.
		/// </summary>
		public override void SetReadOnly()
		{
			// Locks every editing control on both tabs; the list views and list boxes still show
			// their data but are set read-only.
			listViewPatternTokens.ReadOnly			= true;
			listViewPatternCategories.ReadOnly		= true;
			buttonPatternAdd.Enabled				= false;
			buttonPatternDelete.Enabled				= false;
			buttonPatternDown.Enabled				= false;
			buttonPatternEdit.Enabled				= false;
			buttonPatternUp.Enabled					= false;

			listViewCategoryTokens.ReadOnly			= true;
			listViewCategoryCategories.ReadOnly		= true;
			buttonCategoryAdd.Enabled				= false;
			buttonCategoryDelete.Enabled			= false;
			buttonCategoryDown.Enabled				= false;
			buttonCategoryEdit.Enabled				= false;
			buttonCategoryUp.Enabled				= false;

			comboBoxDefaultToken.ReadOnly			= true;

			listBoxAvailable.ReadOnly				= true;
			listBoxExcluded.ReadOnly				= true;
			buttonAdd.Enabled						= false;
			buttonAddAll.Enabled					= false;
			buttonDel.Enabled						= false;
			buttonDelAll.Enabled					= false;

			listViewTokens.ReadOnly					= true;
			buttonTokenEdit.Enabled					= false;
		}

		/// <summary>
		/// Validates changes made on the properties dialog.
		/// </summary>
		public override void ValidateChanges()
		{
			// First validate the separator information

			if ( listViewTokens.SelectedItems.Count > 0 && listViewTokens.SelectedItems[0].SubItems.Count > 2 )
			{
				// The separator check runs only when some row is selected and has a separator
				// column; it then walks every row and fails on the first checked row whose
				// separator shows the None text, naming that token in the message.
				foreach ( System.Windows.Forms.ListViewItem li in listViewTokens.Items )
				{
					string				token;
					string				sep;
					bool				use;

					token				= li.SubItems[1].Text;
					sep					= li.SubItems[2].Text;
					use					= li.Checked;

					if ( sep == Properties.Resources.TreeItem_None && use )
					{
						OnValidationFailed( string.Format( Properties.Resources.SeparatorStringEmptyWithToken, token ) );
						return;
					}
				}
			}

			// Now ensure we have a default token if we have tokens in the no-solution portion

			bool				nosoltokens;
			string				defaulttoken;

			// A default token is required only when some default-tab token has at least one
			// category; with no default token and every category list empty, validation still
			// succeeds.
			nosoltokens			= false;
			defaulttoken		= GetSelectedStringsCombo( comboBoxDefaultToken );

			// An empty string from GetSelectedStringsCombo is taken to mean no default token has
			// been chosen.
			if ( defaulttoken.Length == 0 )
			{
				foreach ( System.Windows.Forms.ListViewItem li in listViewCategoryTokens.Items )
				{
					List<CategoryMaxWords>		cms;
					cms					= (List<CategoryMaxWords>)li.Tag;
					if ( cms.Count > 0 )
					{
						nosoltokens		= true;
						break;
					}
				}

				if ( nosoltokens )
				{
					OnValidationFailed( Properties.Resources.TokenMappings_DefaultTokenRequired );
					return;
				}
			}

			OnValidationSuccess();
			return;
		}

		/// <summary>
		/// Apply changes made on the properties dialog.
		/// </summary>
		public override void ApplyProperties()
		{
			List<TokenMapStruct>				tokens;
			TokenMapStruct						tmap;
			string								defaulttoken;

			// Only a non-empty selection is written, so the node keeps its previous default token
			// when none is selected.
			defaulttoken						= GetSelectedStringsCombo( comboBoxDefaultToken );
			if ( defaulttoken.Length > 0 )
			{
				node.SetDefaultToken( defaulttoken );
			}

			tokens								= new List<TokenMapStruct>();
			// The pattern maps are rebuilt from scratch in row order, each pairing the row text
			// with the category collection in its Tag.
			foreach ( System.Windows.Forms.ListViewItem li in listViewPatternTokens.Items )
			{
				tmap							= new TokenMapStruct( li.Text, (StringCollection)li.Tag );
				tokens.Add( tmap );
			}

			node.SetTokens( tokens );

			List<NoSolutionTokenMapStruct>		nosoltokenmaps;
			NoSolutionTokenMapStruct			nosoltokenmap;

			nosoltokenmaps								= new List<NoSolutionTokenMapStruct>();
			foreach ( System.Windows.Forms.ListViewItem li in listViewCategoryTokens.Items )
			{
				string							tok;
				List<CategoryMaxWords>			cat;

				tok								= li.Text;
				cat								= (List<CategoryMaxWords>)li.Tag;

				// Tokens with at least one category become no-solution maps and are also passed to
				// AddNoSolutionToken; tokens whose list is empty go to RemoveNoSolutionToken, so
				// clearing a token's categories unmaps it.
				if ( cat.Count > 0 )
				{
					nosoltokenmap						= new NoSolutionTokenMapStruct( tok, cat );
					nosoltokenmaps.Add( nosoltokenmap );

					node.AddNoSolutionToken( li.Text );
				}
				else
				{
					node.RemoveNoSolutionToken( li.Text );
				}
			}

			node.SetNoSolutionTokens( nosoltokenmaps );

			// Now do excluded categories

			// Mark all as included
			foreach ( string cat in listBoxAvailable.Items )
			{
				// Available categories are first marked included, then the excluded set is cleared
				// and rebuilt from listBoxExcluded alone, so the node's excluded set follows the
				// excluded list box.
				node.IncludeCategory( cat );
			}

			// And start over
			node.RemoveAllExcludedCategories();

			// Now mark them as excluded
			foreach ( string cat in listBoxExcluded.Items )
			{
				node.ExcludeCategory( cat );
			}

			Dictionary<string,SeparatorInfo>	seps;

			seps								= new Dictionary<string,SeparatorInfo>();
			foreach( System.Windows.Forms.ListViewItem li in listViewTokens.Items )
			{
				string							sep;
				SeparatorInfo					info;

				// The None display text is turned back into an empty separator before saving.
				sep								= li.SubItems[2].Text;

				if ( sep == Properties.Resources.TreeItem_None )
					sep							= string.Empty; // No separator

				info							= new SeparatorInfo( li.Checked, sep );
				// Keyed by token name, so a later row with the same token replaces an earlier one.
				seps[li.SubItems[1].Text]		= info;
			}

			node.SetSeparatorInfo( seps );

			// Raised last, after every setter on the node has run.
			OnObjectChanged( node );
		}
		#endregion

		private void OnFormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Saves widths for the same five list views whose widths LoadProperties restores.
			base.SaveColumnWidths( listViewPatternTokens );
			base.SaveColumnWidths( listViewPatternCategories );

			base.SaveColumnWidths( listViewCategoryTokens );
			base.SaveColumnWidths( listViewCategoryCategories );

			base.SaveColumnWidths( listViewTokens );
		}

		/// <summary>
		/// Fit controls to current form size
		/// </summary>
		private void OnFormResize(object sender, System.EventArgs e)
		{
			// Fit to form width

			columnHeaderPatternToken_Token.Width			= listViewPatternTokens.Width - 8;
			// Single-column lists fill their view width minus 8 pixels.
			columnHeaderPatternCat_Cat.Width				= listViewPatternCategories.Width - 8;

			columnHeaderCatToken_Token.Width				= listViewCategoryTokens.Width - 8;
			// The category column takes the view width minus 93, which leaves room for the fixed
			// 85-pixel Max Words column plus the same 8 pixels.
			columnHeaderCatCat_Cat.Width					= listViewCategoryCategories.Width - 93;
			columnHeaderCatCat_Max.Width					= 85;

			// The four exclude buttons share one X near the form's center, while each keeps its
			// own Y; with the form 242 pixels wide, X is 242 / 2 - 12 = 109.
			Point					p					= new Point( this.Width / 2 - 12, 0 );
			p.Y												= buttonAdd.Location.Y;
			buttonAdd.Location								= p;
			p.Y												= buttonAddAll.Location.Y;
			buttonAddAll.Location							= p;
			p.Y												= buttonDel.Location.Y;
			buttonDel.Location								= p;
			p.Y												= buttonDelAll.Location.Y;
			buttonDelAll.Location							= p;

			// Both list boxes get width p.X - 10 (99 when X is 109); the excluded list starts 25
			// pixels right of the buttons (134) and its label 6 pixels further in (140).
			listBoxAvailable.Width							= p.X - 10;
			listBoxExcluded.Width							= listBoxAvailable.Width;

			Point					p2					= new Point( p.X + 25, listBoxExcluded.Location.Y );
			listBoxExcluded.Location						= p2;

			Point					p3					= label4.Location;
			p3.X											= listBoxExcluded.Location.X + 6;
			label4.Location									= p3;
		}

		private void OnSelectedIndexChangedTabs(object sender, System.EventArgs e)
		{
			// Passing nulls is fine because OnFormResize uses neither argument; this re-runs the
			// layout for the newly shown tab.
			OnFormResize( null, null );	// Fix any layout problems
		}

		private void OnSelectedIndexChangedPatternTokens(object sender, System.EventArgs e)
		{
			// The right-hand list is always rebuilt from the newly selected token's Tag, so any
			// edit must already be stored there by UpdatePatternCategoriesList.
			listViewPatternCategories.Items.Clear();

			if ( listViewPatternTokens.SelectedItems.Count == 0 )
			{
				buttonPatternAdd.Enabled		= false;
				UpdatePatternCategoriesButtons();
				return;
			}

			System.Windows.Forms.ListViewItem		li;
			StringCollection						categories;

			categories					= (StringCollection)listViewPatternTokens.SelectedItems[0].Tag;
			foreach ( string cat in categories )
			{
				li						= listViewPatternCategories.Items.Add( cat );
				// Each category row's tooltip is its description from catabbrevdescmapping.
				li.ToolTipText			= catabbrevdescmapping.GetAbbreviationDescription( cat );
			}

			buttonPatternAdd.Enabled	= true;
			UpdatePatternCategoriesButtons();
		}

		private void OnSelectedIndexChangedPatternCategories(object sender, System.EventArgs e)
		{
			UpdatePatternCategoriesButtons();
		}

		private void OnClickButtonPatternAdd(object sender, System.EventArgs e)
		{
			// Categories belong to the selected token, so without one there is nothing to add to.
			if ( listViewPatternTokens.SelectedItems.Count == 0 )
				return;

			// The dialog offers all categories from the node with nothing preselected; cancelling
			// leaves the list unchanged.
			TokenPatternSelectionForm		dlg			= new TokenPatternSelectionForm( node.AllCategories(), string.Empty );
			if ( DialogResult.OK != dlg.ShowDialog( this ) )
				return;

			System.Windows.Forms.ListViewItem	li;

			li					= listViewPatternCategories.Items.Add( dlg.Category );
			li.Selected			= true;
			// Copies the list, now including the added category, back into the selected token's
			// Tag before the buttons are updated.
			UpdatePatternCategoriesList();
			UpdatePatternCategoriesButtons();

			ValidateChanges();
		}

		private void OnClickButtonPatternEdit(object sender, System.EventArgs e)
		{
			if ( listViewPatternTokens.SelectedItems.Count == 0 )
				return;

			if ( listViewPatternCategories.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem		li;
			li					= listViewPatternCategories.SelectedItems[0];

			TokenPatternSelectionForm		dlg;
			dlg					= new TokenPatternSelectionForm( node.AllCategories(), li.Text );
			if ( DialogResult.OK != dlg.ShowDialog( this ) )
				return;

			string				newcat;
			newcat				= dlg.Category;

			// Only the text changes, so the category keeps its position in the list.
			li.Text				= newcat;

			UpdatePatternCategoriesList();
			UpdatePatternCategoriesButtons();

			ValidateChanges();
		}

		private void OnClickButtonPatternDelete(object sender, System.EventArgs e)
		{
			if ( listViewPatternCategories.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem		li;
			int					index				= 0;

			li					= listViewPatternCategories.SelectedItems[0];
			index				= li.Index;

			listViewPatternCategories.Items.Remove( li );
			// After removal, the row that moved into the deleted position is selected; deleting
			// the last row, e.g. index 2 of 3, leaves 2 rows, so nothing is selected.
			if ( index < listViewPatternCategories.Items.Count )
			{
				listViewPatternCategories.Items[index].Selected		= true;
			}
			
			UpdatePatternCategoriesList();
			UpdatePatternCategoriesButtons();

			ValidateChanges();
		}

		private void OnClickButtonPatternUp(object sender, System.EventArgs e)
		{
			if ( listViewPatternCategories.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem		li;
			int					index;


			li					= listViewPatternCategories.SelectedItems[0];

			// UpdatePatternCategoriesButtons disables Up on the first row, so index is at least 0
			// here; for rows A, B, C with C selected, index is 1 and the result is A, C, B.
			index				= li.Index - 1;

			listViewPatternCategories.Items.Remove( li );

			listViewPatternCategories.Items.Insert( index, li );

			// Reselecting the moved row keeps the Up and Down buttons tracking it.
			li.Selected			= true;

			UpdatePatternCategoriesList();
			UpdatePatternCategoriesButtons();

			ValidateChanges();
		}

		private void OnClickButtonPatternDown(object sender, System.EventArgs e)
		{
			if ( listViewPatternCategories.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem		li;
			int					index;

			li					= listViewPatternCategories.SelectedItems[0];

			// The target index is taken before removal: for A, B, C with A selected, index is 1,
			// removal leaves B, C, and inserting at 1 gives B, A, C. Down is disabled on the last
			// row, so index never passes the end of the shortened list.
			index				= li.Index + 1;
			listViewPatternCategories.Items.Remove( li );
			listViewPatternCategories.Items.Insert( index, li );

			li.Selected			= true;

			UpdatePatternCategoriesList();
			UpdatePatternCategoriesButtons();

			ValidateChanges();
		}

		private void OnDoubleClickPatternCategories(object sender, System.EventArgs e)
		{
			// Double-click adds when nothing is selected and edits otherwise; PerformClick does
			// nothing while the target button is disabled, for example in read-only mode.
			if ( listViewPatternCategories.SelectedItems.Count == 0 )
			{
				buttonPatternAdd.PerformClick();
				return;
			}

			buttonPatternEdit.PerformClick();
		}

		private void OnKeyDownPatternCategories(object sender, KeyEventArgs e)
		{
			// Enter follows the same add-or-edit rule as double-click; Delete removes the selected
			// category only when there is one.
			if ( e.KeyCode == Keys.Return )
			{
				if ( listViewPatternCategories.SelectedItems.Count == 0 )
				{
					buttonPatternAdd.PerformClick();
				}
				else
				{
					buttonPatternEdit.PerformClick();
				}
			}
			else if ( e.KeyCode == Keys.Delete )
			{
				if ( listViewPatternCategories.SelectedItems.Count != 0 )
				{
					buttonPatternDelete.PerformClick();
				}
			}
		}

		/// <summary>
		/// Edit and Delete need a selected category; Up is off on the first row and Down on the
		/// last, which keeps the move handlers' indexes in range. A single row disables both moves.
		/// </summary>
		private void UpdatePatternCategoriesButtons()
		{
			if ( listViewPatternCategories.SelectedItems.Count == 0 )
			{
				buttonPatternEdit.Enabled	= false;
				buttonPatternDelete.Enabled	= false;
				buttonPatternDown.Enabled	= false;
				buttonPatternUp.Enabled		= false;

				return;
			}

			int				lastindex;
			System.Windows.Forms.ListViewItem			li;

			li					= listViewPatternCategories.SelectedItems[0];
			buttonPatternEdit.Enabled		= true;
			buttonPatternDelete.Enabled		= true;

			if ( li.Index == 0 )
			{
				buttonPatternUp.Enabled		= false;
			}
			else
			{
				buttonPatternUp.Enabled		= true;
			}

			lastindex			= listViewPatternCategories.Items.Count - 1;

			if ( li.Index == lastindex )
			{
				buttonPatternDown.Enabled	= false;
			}
			else
			{
				buttonPatternDown.Enabled	= true;
			}
		}

		/// <summary>
		/// Writes the visible category order back into the selected token's StringCollection in
		/// place; with no token selected, nothing is written.
		/// </summary>
		private void UpdatePatternCategoriesList()
		{
			StringCollection					categories;
			if ( listViewPatternTokens.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem	li;
			li					= listViewPatternTokens.SelectedItems[0];

			categories			= (StringCollection)li.Tag;
			categories.Clear();

			foreach( System.Windows.Forms.ListViewItem li2 in listViewPatternCategories.Items )
			{
				categories.Add( li2.Text );
			}
		}

		private void OnSelectedIndexChangedCategoryTokens(object sender, System.EventArgs e)
		{
			// Mirrors OnSelectedIndexChangedPatternTokens for the default tab, listing each
			// category with its max-words value as text.
			listViewCategoryCategories.Items.Clear();

			if ( listViewCategoryTokens.SelectedItems.Count == 0 )
			{
				buttonCategoryAdd.Enabled		= false;
				UpdateCategoryCategoriesButtons();
				return;
			}

			System.Windows.Forms.ListViewItem		li;
			List<CategoryMaxWords>					categories;

			categories					= (List<CategoryMaxWords>)listViewCategoryTokens.SelectedItems[0].Tag;
			foreach ( CategoryMaxWords categorymax in categories )
			{
				string				cat;

				cat					= categorymax.GetCategory();

				li					= listViewCategoryCategories.Items.Add( cat );
				string				maxstr	= categorymax.GetMaxWords().ToString();
				li.SubItems.Add( maxstr );

				li.ToolTipText		= catabbrevdescmapping.GetAbbreviationDescription( cat );
			}

			buttonCategoryAdd.Enabled	= true;
			UpdateCategoryCategoriesButtons();
		}

		private void OnSelectedIndexChangedCategoryCategories(object sender, System.EventArgs e)
		{
			UpdateCategoryCategoriesButtons();
		}

		private void OnClickButtonCategoryAdd(object sender, System.EventArgs e)
		{
			if ( listViewCategoryTokens.SelectedItems.Count == 0 )
				return;

			// Uses the node's no-solution category list and starts with an empty category and a
			// maximum of 0.
			TokenCategorySelectionForm		dlg			= new TokenCategorySelectionForm( node.AllNoSolCategories(), string.Empty, 0 );
			if ( DialogResult.OK != dlg.ShowDialog( this ) )
				return;

			string							cat;
			int								max;
			System.Windows.Forms.ListViewItem		li;

			cat					= dlg.Category;
			max					= dlg.MaxWords;

			li					= listViewCategoryCategories.Items.Add( cat );
			li.SubItems.Add( max.ToString() );
			li.Selected			= true;
			UpdateCategoryCategoriesList();
			UpdateCategoryCategoriesButtons();

			ValidateChanges();
		}

		private void OnClickButtonCategoryEdit(object sender, System.EventArgs e)
		{
			if ( listViewCategoryTokens.SelectedItems.Count == 0 )
				return;

			if ( listViewCategoryCategories.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem		li;
			li					= listViewCategoryCategories.SelectedItems[0];
			int					max;

			// The current max-words value is read back from the second column's text to preset the
			// dialog.
			max					= Convert.ToInt32( li.SubItems[1].Text );

			TokenCategorySelectionForm		dlg;
			dlg					= new TokenCategorySelectionForm( node.AllNoSolCategories(), li.Text, max );
			if ( DialogResult.OK != dlg.ShowDialog( this ) )
				return;

			string				newcat;
			int					newmax;
			newcat				= dlg.Category;
			newmax				= dlg.MaxWords;

			li.Text				= newcat;
			li.SubItems[1].Text	= newmax.ToString();

			UpdateCategoryCategoriesList();
			UpdateCategoryCategoriesButtons();

			ValidateChanges();
		}

		private void OnClickButtonCategoryDelete(object sender, System.EventArgs e)
		{
			if ( listViewCategoryCategories.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem		li;
			int					index				= 0;

			li					= listViewCategoryCategories.SelectedItems[0];
			index				= li.Index;

			listViewCategoryCategories.Items.Remove( li );
			// Same reselection rule as the pattern delete: the following row is selected if one
			// exists.
			if ( index < listViewCategoryCategories.Items.Count )
			{
				listViewCategoryCategories.Items[index].Selected		= true;
			}
			
			UpdateCategoryCategoriesList();
			UpdateCategoryCategoriesButtons();

			ValidateChanges();
		}

		private void OnClickButtonCategoryUp(object sender, System.EventArgs e)
		{
			if ( listViewCategoryCategories.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem		li;
			int					index;


			li					= listViewCategoryCategories.SelectedItems[0];

			// Same bounds as the pattern Up handler, since UpdateCategoryCategoriesButtons
			// disables Up on the first row.
			index				= li.Index - 1;

			listViewCategoryCategories.Items.Remove( li );

			listViewCategoryCategories.Items.Insert( index, li );

			li.Selected			= true;

			UpdateCategoryCategoriesList();
			UpdateCategoryCategoriesButtons();

			ValidateChanges();
		}

		private void OnClickButtonCategoryDown(object sender, System.EventArgs e)
		{
			if ( listViewCategoryCategories.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem		li;
			int					index;

			li					= listViewCategoryCategories.SelectedItems[0];

			// The index is taken before removal, as in the pattern Down handler, and Down is
			// disabled on the last row.
			index				= li.Index + 1;
			listViewCategoryCategories.Items.Remove( li );
			listViewCategoryCategories.Items.Insert( index, li );

			li.Selected			= true;

			UpdateCategoryCategoriesList();
			UpdateCategoryCategoriesButtons();

			ValidateChanges();
		}

		private void OnDoubleClickCategoryCategories(object sender, System.EventArgs e)
		{
			if ( listViewCategoryCategories.SelectedItems.Count == 0 )
			{
				buttonCategoryAdd.PerformClick();
				return;
			}

			buttonCategoryEdit.PerformClick();
		}

		private void OnKeyDownCategoryCategories(object sender, KeyEventArgs e)
		{
			if ( e.KeyCode == Keys.Return )
			{
				if ( listViewCategoryCategories.SelectedItems.Count == 0 )
				{
					buttonCategoryAdd.PerformClick();
				}
				else
				{
					buttonCategoryEdit.PerformClick();
				}
			}
			else if ( e.KeyCode == Keys.Delete )
			{
				if ( listViewCategoryCategories.SelectedItems.Count != 0 )
				{
					buttonCategoryDelete.PerformClick();
				}
			}
		}

		/// <summary>
		/// Same enabling rules as UpdatePatternCategoriesButtons, applied to the default tab's
		/// category list.
		/// </summary>
		private void UpdateCategoryCategoriesButtons()
		{
			if ( listViewCategoryCategories.SelectedItems.Count == 0 )
			{
				buttonCategoryEdit.Enabled	= false;
				buttonCategoryDelete.Enabled	= false;
				buttonCategoryDown.Enabled	= false;
				buttonCategoryUp.Enabled		= false;

				return;
			}

			int				lastindex;
			System.Windows.Forms.ListViewItem			li;

			li					= listViewCategoryCategories.SelectedItems[0];
			buttonCategoryEdit.Enabled		= true;
			buttonCategoryDelete.Enabled	= true;

			if ( li.Index == 0 )
			{
				buttonCategoryUp.Enabled		= false;
			}
			else
			{
				buttonCategoryUp.Enabled		= true;
			}

			lastindex			= listViewCategoryCategories.Items.Count - 1;

			if ( li.Index == lastindex )
			{
				buttonCategoryDown.Enabled	= false;
			}
			else
			{
				buttonCategoryDown.Enabled	= true;
			}
		}

		/// <summary>
		/// Rebuilds the selected token's List&lt;CategoryMaxWords&gt; in place from the visible
		/// rows, in display order.
		/// </summary>
		private void UpdateCategoryCategoriesList()
		{
			List<CategoryMaxWords>				categories;
			if ( listViewCategoryTokens.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem	li;
			li					= listViewCategoryTokens.SelectedItems[0];

			categories			= (List<CategoryMaxWords>)li.Tag;
			categories.Clear();

			foreach( System.Windows.Forms.ListViewItem li2 in listViewCategoryCategories.Items )
			{
				string				cat;
				uint				max;
				CategoryMaxWords	categorymax;

				cat					= li2.Text;
				// The max-words column is parsed as an unsigned number to build each
				// CategoryMaxWords; for example, the text 5 becomes 5u.
				max					= Convert.ToUInt32( li2.SubItems[1].Text );
				categorymax			= new CategoryMaxWords( cat, max );

				categories.Add( categorymax );
			}
		}

		private void OnSelectedIndexChangedComboBoxDefaultToken(object sender, System.EventArgs e)
		{
			// Changing the default token can satisfy or break the default-token rule, so
			// validation runs again.
			ValidateChanges();
		}


		private void UpdateExcludedCategoryButtons()
		{
			// Del and Del All are enabled only while an excluded item is selected, and Add and Add
			// All only while an available item is selected.
			if ( listBoxExcluded.SelectedItems.Count == 0 )
			{
				buttonDel.Enabled			= false;
				buttonDelAll.Enabled		= false;
			}
			else
			{
				buttonDel.Enabled			= true;
				buttonDelAll.Enabled		= true;
			}

			if ( listBoxAvailable.SelectedItems.Count == 0 )
			{
				buttonAdd.Enabled			= false;
				buttonAddAll.Enabled		= false;
			}
			else
			{
				buttonAdd.Enabled			= true;
				buttonAddAll.Enabled		= true;
			}
		}

		private void OnSelectedIndexChangedAvailable(object sender, System.EventArgs e)
		{
			UpdateExcludedCategoryButtons();	
		}

		private void OnSelectedIndexChangedExcluded(object sender, System.EventArgs e)
		{
			UpdateExcludedCategoryButtons();		
		}

		private void OnClickButtonAdd(object sender, System.EventArgs e)
		{
			if ( listBoxAvailable.SelectedItems.Count == 0 )
				return;

			StringCollection		items;
			// Selected items are copied into items and removed in a second pass, so the selected
			// collection is not changed while it is being enumerated.
			items						= new StringCollection();
			foreach( string item in listBoxAvailable.SelectedItems )
			{
				listBoxExcluded.Items.Add( item );
				items.Add( item );
			}

			foreach( string item in items )
			{
				listBoxAvailable.Items.Remove( item );
			}

			UpdateExcludedCategoryButtons();	
			ValidateChanges();
			
			listBoxAvailable.Select();
		}

		private void OnClickButtonAddAll(object sender, System.EventArgs e)
		{
			StringCollection		items;
			items						= new StringCollection();
			// Moves every available category to the excluded list, using the same two-pass
			// removal.
			foreach( string item in listBoxAvailable.Items )
			{
				listBoxExcluded.Items.Add( item );
				items.Add( item );
			}

			foreach( string item in items )
			{
				listBoxAvailable.Items.Remove( item );
			}

			UpdateExcludedCategoryButtons();	
			ValidateChanges();

			listBoxExcluded.Select();
		}

		private void OnClickButtonDel(object sender, System.EventArgs e)
		{
			if ( listBoxExcluded.SelectedItems.Count == 0 )
				return;

			StringCollection		items;
			items						= new StringCollection();
			foreach( string item in listBoxExcluded.SelectedItems )
			{
				// Moves the selected excluded categories back to the available list, again
				// removing them in a second pass.
				listBoxAvailable.Items.Add( item );
				items.Add( item );
			}

			foreach( string item in items )
			{
				listBoxExcluded.Items.Remove( item );
			}

			UpdateExcludedCategoryButtons();	
			ValidateChanges();
			
			listBoxExcluded.Select();
		}

		private void OnClickButtonDelAll(object sender, System.EventArgs e)
		{
			StringCollection		items;
			items						= new StringCollection();
			foreach( string item in listBoxExcluded.Items )
			{
				listBoxAvailable.Items.Add( item );
				items.Add( item );
			}

			foreach( string item in items )
			{
				listBoxExcluded.Items.Remove( item );
			}

			UpdateExcludedCategoryButtons();	
			ValidateChanges();

			listBoxAvailable.Select();
		}

		private void OnItemMouseHoverListBoxAvailable(object item)
		{
			// The hovered item is a category string; its description is shown 20 pixels right of
			// the cursor for 5000 ms.
			string category						= (string)item;

			string desc							= catabbrevdescmapping.GetAbbreviationDescription( category );

			Point p								= Cursor.Position;
			Point p2							= listBoxAvailable.PointToClient( p );
			p2.Offset( new Point( 20, 0 ) );
			toolTip1.Show( desc, listBoxAvailable, p2, 5000 );			
		}

		private void OnItemMouseHoverListBoxExcluded(object item)
		{
			string category						= (string)item;

			string desc							= catabbrevdescmapping.GetAbbreviationDescription( category );

			Point p								= Cursor.Position;
			Point p2							= listBoxExcluded.PointToClient( p );
			p2.Offset( new Point( 20, 0 ) );
			toolTip1.Show( desc, listBoxExcluded, p2, 5000 );	
		}

		private void UpdateSeparatorButtons()
		{
			if ( listViewTokens.SelectedItems.Count == 0 )
			{
				buttonTokenEdit.Enabled			= false;
				return;
			}

			buttonTokenEdit.Enabled				= true;
		}

		private void OnSelectedIndexChangedListViewTokens(object sender, System.EventArgs e)
		{
			UpdateSeparatorButtons();
		}

		private void OnClickButtonEditToken(object sender, System.EventArgs e)
		{
			if ( listViewTokens.SelectedItems.Count == 0 )
				return;

			System.Windows.Forms.ListViewItem		li;

			li					= listViewTokens.SelectedItems[0];

			string				sep;
			sep					= li.SubItems[2].Text;
			// The None display text is handed to the dialog as an empty string, so the user edits
			// the real separator.
			if ( sep == Properties.Resources.TreeItem_None )
			{
				sep				= string.Empty;
			}

			// Entry length is capped at Constants.MAX_CHARS_SEPARATOR.
			GenericEntryForm	dlg		= new GenericEntryForm( Properties.Resources.GenericEntryPrompt_Separator, 
																sep,
																Constants.MAX_CHARS_SEPARATOR, true );
			if ( DialogResult.OK != dlg.ShowDialog( this ) )
				return;

			// An empty entry is stored as the None display text, matching how LoadProperties shows
			// empty separators.
			if ( dlg.Entry.Length == 0 )
			{
				li.SubItems[2].Text		= Properties.Resources.TreeItem_None;
			}
			else
			{
				li.SubItems[2].Text		= dlg.Entry;
			}

			ValidateChanges();
		}

		private void OnItemCheckChangedTokens(object sender, ItemCheckedEventArgs e)
		{
			// Checking a box on an unselected row selects that row first, because ValidateChanges
			// checks separators only while a row is selected.
			if ( listViewTokens.SelectedItems.Count == 0 
				 || listViewTokens.SelectedIndices[0] != e.Item.Index 
				 )
			{
				e.Item.Selected					= true;
			}

			ValidateChanges();
		}

		private void OnDoubleClickTokens(object sender, System.EventArgs e)
		{
			// Double-click only edits the selected row's separator; this list never gains or loses
			// rows.
			if ( listViewTokens.SelectedItems.Count == 0 )
				return;

			buttonTokenEdit.PerformClick();
		}

		private void OnKeyDownTokens(object sender, KeyEventArgs e)
		{
			// Enter edits the selected row's separator; other keys are ignored.
			if ( e.KeyCode == Keys.Return )
			{
				if ( listViewTokens.SelectedItems.Count == 0 )
					return;

				buttonTokenEdit.PerformClick();
			}
		}
	}
}
