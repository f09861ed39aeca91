/*
 * An options dialog that loads application settings through SettingDictionary into controls on two
 * tabs and writes them back when OK is clicked. The constructor builds the controls and sets the
 * title. When the form loads, OnFormLoad reads each stored value and clamps numbers to their
 * spinner's range. OnClickButtonOK writes each value, shows one warning for each failed write, and
 * closes with DialogResult.OK. Every close, including Cancel, runs SaveState. The restore-warnings
 * button writes its flags at once and does not wait for OK.
 */
using System;
using System.Windows.Forms;

using FendeVel.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan.Properties;

namespace FendeVel.CustMan
{
	public class OptionsForm : FormEx
	{
		private System.ComponentModel.IContainer components;
		private Crownwood.DotNetMagic.Controls.TabControl tabControl1;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageStartup;
		private FendeVel.Controls.LineUserControl horizontalLineUserControl1;
		private FendeVel.Controls.TwoLineGroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButtonLoadActive;
		private System.Windows.Forms.RadioButton radioButtonLoadLast;
		private System.Windows.Forms.RadioButton radioButtonLoadNone;
		private Crownwood.DotNetMagic.Controls.TabPage tabPageDisplay;
		private System.Windows.Forms.Button buttonRestoreWarnings;
		private System.Windows.Forms.CheckBox checkBoxShowDescriptions;
		private FendeVel.Controls.TwoLineGroupBox groupBox1;
		private System.Windows.Forms.CheckBox checkBoxDisplayNumeric;
		private System.Windows.Forms.NumericUpDown numericUpDown1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numericUpDownMaxSolutions;
		private FendeVel.Controls.TwoLineGroupBox twoLineGroupBox1;
		private FendeVel.Controls.TwoLineGroupBox twoLineGroupBox2;
		private System.Windows.Forms.RadioButton radioButtonAll;
		private System.Windows.Forms.RadioButton radioButtonLocaleUp;
		private System.Windows.Forms.RadioButton radioButtonLocaleOnly;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.NumericUpDown numericUpDown2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.NumericUpDown numericUpDown3;
		private System.Windows.Forms.CheckBox checkBoxLimited;
		private System.Windows.Forms.CheckBox checkBoxUnlimited;

		/// <summary>
		/// Supplies the help page used by FormEx for this dialog.
		/// </summary>
		protected override string HelpFile()
		{
			return "dfU_Cstm_11000.html";
		}

		/// <summary>
		/// LoadState runs here, before the Load event. Setting values are only put into the
		/// controls later, in OnFormLoad.
		/// </summary>
		public OptionsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Title to include this program name
			this.Text = Properties.Resources.OptionsForm_Title + Application.ProductName;

			LoadState();
		}

		/// <summary>
		/// Disposes the designer container only on an explicit dispose, and only if it was created.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Spinner ranges set here are what the load and save code relies on: numericUpDown1 is 1
		/// to 255, numericUpDown2 and numericUpDown3 are 200 to 1000, and numericUpDownMaxSolutions
		/// sets only a minimum of 1, so it keeps the NumericUpDown default maximum of 100.
		/// checkBoxLimited has no text and sits beside the max-solutions spinner.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsForm));
			this.tabControl1 = new Crownwood.DotNetMagic.Controls.TabControl();
			this.tabPageStartup = new Crownwood.DotNetMagic.Controls.TabPage();
			this.groupBox2 = new FendeVel.Controls.TwoLineGroupBox();
			this.radioButtonLoadActive = new System.Windows.Forms.RadioButton();
			this.radioButtonLoadLast = new System.Windows.Forms.RadioButton();
			this.radioButtonLoadNone = new System.Windows.Forms.RadioButton();
			this.tabPageDisplay = new Crownwood.DotNetMagic.Controls.TabPage();
			this.twoLineGroupBox2 = new FendeVel.Controls.TwoLineGroupBox();
			this.radioButtonAll = new System.Windows.Forms.RadioButton();
			this.radioButtonLocaleUp = new System.Windows.Forms.RadioButton();
			this.radioButtonLocaleOnly = new System.Windows.Forms.RadioButton();
			this.twoLineGroupBox1 = new FendeVel.Controls.TwoLineGroupBox();
			this.checkBoxLimited = new System.Windows.Forms.CheckBox();
			this.checkBoxUnlimited = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.numericUpDown2 = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownMaxSolutions = new System.Windows.Forms.NumericUpDown();
			this.buttonRestoreWarnings = new System.Windows.Forms.Button();
			this.checkBoxShowDescriptions = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new FendeVel.Controls.TwoLineGroupBox();
			this.checkBoxDisplayNumeric = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.horizontalLineUserControl1 = new FendeVel.Controls.LineUserControl();
			this.tabControl1.SuspendLayout();
			this.tabPageStartup.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabPageDisplay.SuspendLayout();
			this.twoLineGroupBox2.SuspendLayout();
			this.twoLineGroupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxSolutions)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl1
			// 
			this.tabControl1.AllowDragReorder = false;
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.IDE2005Style = Crownwood.DotNetMagic.Controls.IDE2005Style.OfficeSystem_Colors;
			this.tabControl1.Location = new System.Drawing.Point(12, 12);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.OfficeDockSides = false;
			this.tabControl1.PositionTop = true;
			this.tabControl1.SelectedIndex = 1;
			this.tabControl1.ShowDropSelect = false;
			this.tabControl1.Size = new System.Drawing.Size(430, 540);
			this.tabControl1.Style = Crownwood.DotNetMagic.Common.VisualStyle.IDE2005;
			this.tabControl1.TabIndex = 0;
			this.tabControl1.TabPages.AddRange(new Crownwood.DotNetMagic.Controls.TabPage[] {
            this.tabPageStartup,
            this.tabPageDisplay});
			this.tabControl1.TextTips = true;
			// 
			// tabPageStartup
			// 
			this.tabPageStartup.AutoScroll = true;
			this.tabPageStartup.Controls.Add(this.groupBox2);
			this.tabPageStartup.InactiveBackColor = System.Drawing.Color.Empty;
			this.tabPageStartup.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.tabPageStartup.InactiveTextColor = System.Drawing.Color.Empty;
			this.tabPageStartup.Location = new System.Drawing.Point(1, 24);
			this.tabPageStartup.Name = "tabPageStartup";
			this.tabPageStartup.SelectBackColor = System.Drawing.Color.Empty;
			this.tabPageStartup.Selected = false;
			this.tabPageStartup.SelectTextBackColor = System.Drawing.Color.Empty;
			this.tabPageStartup.SelectTextColor = System.Drawing.Color.Empty;
			this.tabPageStartup.Size = new System.Drawing.Size(428, 515);
			this.tabPageStartup.TabIndex = 0;
			this.tabPageStartup.Title = "Startup";
			this.tabPageStartup.ToolTip = "Startup options";
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.radioButtonLoadActive);
			this.groupBox2.Controls.Add(this.radioButtonLoadLast);
			this.groupBox2.Controls.Add(this.radioButtonLoadNone);
			this.groupBox2.GroupText = "QKB startup mode";
			this.groupBox2.Location = new System.Drawing.Point(16, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.ShowBottomLine = true;
			this.groupBox2.Size = new System.Drawing.Size(397, 100);
			this.groupBox2.TabIndex = 0;
			this.groupBox2.TabStop = false;
			// 
			// radioButtonLoadActive
			// 
			this.radioButtonLoadActive.AutoSize = true;
			this.radioButtonLoadActive.Location = new System.Drawing.Point(17, 77);
			this.radioButtonLoadActive.Name = "radioButtonLoadActive";
			this.radioButtonLoadActive.Size = new System.Drawing.Size(222, 19);
			this.radioButtonLoadActive.TabIndex = 2;
			this.radioButtonLoadActive.TabStop = true;
			this.radioButtonLoadActive.Text = "Data Management Studio Active QKB";
			this.radioButtonLoadActive.UseVisualStyleBackColor = true;
			// 
			// radioButtonLoadLast
			// 
			this.radioButtonLoadLast.AutoSize = true;
			this.radioButtonLoadLast.Location = new System.Drawing.Point(17, 51);
			this.radioButtonLoadLast.Name = "radioButtonLoadLast";
			this.radioButtonLoadLast.Size = new System.Drawing.Size(115, 19);
			this.radioButtonLoadLast.TabIndex = 1;
			this.radioButtonLoadLast.TabStop = true;
			this.radioButtonLoadLast.Text = "Last opened QKB";
			this.radioButtonLoadLast.UseVisualStyleBackColor = true;
			// 
			// radioButtonLoadNone
			// 
			this.radioButtonLoadNone.AutoSize = true;
			this.radioButtonLoadNone.Location = new System.Drawing.Point(17, 24);
			this.radioButtonLoadNone.Name = "radioButtonLoadNone";
			this.radioButtonLoadNone.Size = new System.Drawing.Size(54, 19);
			this.radioButtonLoadNone.TabIndex = 0;
			this.radioButtonLoadNone.TabStop = true;
			this.radioButtonLoadNone.Text = "None";
			this.radioButtonLoadNone.UseVisualStyleBackColor = true;
			// 
			// tabPageDisplay
			// 
			this.tabPageDisplay.AutoScroll = true;
			this.tabPageDisplay.Controls.Add(this.twoLineGroupBox2);
			this.tabPageDisplay.Controls.Add(this.twoLineGroupBox1);
			this.tabPageDisplay.Controls.Add(this.buttonRestoreWarnings);
			this.tabPageDisplay.Controls.Add(this.checkBoxShowDescriptions);
			this.tabPageDisplay.Controls.Add(this.groupBox1);
			this.tabPageDisplay.InactiveBackColor = System.Drawing.Color.Empty;
			this.tabPageDisplay.InactiveTextBackColor = System.Drawing.Color.Empty;
			this.tabPageDisplay.InactiveTextColor = System.Drawing.Color.Empty;
			this.tabPageDisplay.Location = new System.Drawing.Point(1, 24);
			this.tabPageDisplay.Name = "tabPageDisplay";
			this.tabPageDisplay.SelectBackColor = System.Drawing.Color.Empty;
			this.tabPageDisplay.SelectTextBackColor = System.Drawing.Color.Empty;
			this.tabPageDisplay.SelectTextColor = System.Drawing.Color.Empty;
			this.tabPageDisplay.Size = new System.Drawing.Size(428, 515);
			this.tabPageDisplay.TabIndex = 0;
			this.tabPageDisplay.Title = "Display";
			this.tabPageDisplay.ToolTip = "Display options";
			// 
			// twoLineGroupBox2
			// 
			this.twoLineGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.twoLineGroupBox2.Controls.Add(this.radioButtonAll);
			this.twoLineGroupBox2.Controls.Add(this.radioButtonLocaleUp);
			this.twoLineGroupBox2.Controls.Add(this.radioButtonLocaleOnly);
			this.twoLineGroupBox2.GroupText = "Library file selection drop-down lists";
			this.twoLineGroupBox2.Location = new System.Drawing.Point(14, 44);
			this.twoLineGroupBox2.Name = "twoLineGroupBox2";
			this.twoLineGroupBox2.ShowBottomLine = true;
			this.twoLineGroupBox2.Size = new System.Drawing.Size(398, 107);
			this.twoLineGroupBox2.TabIndex = 1;
			this.twoLineGroupBox2.TabStop = false;
			// 
			// radioButtonAll
			// 
			this.radioButtonAll.AutoSize = true;
			this.radioButtonAll.Location = new System.Drawing.Point(19, 80);
			this.radioButtonAll.Name = "radioButtonAll";
			this.radioButtonAll.Size = new System.Drawing.Size(260, 19);
			this.radioButtonAll.TabIndex = 2;
			this.radioButtonAll.TabStop = true;
			this.radioButtonAll.Text = "Show files for all locales (not recommended)";
			this.radioButtonAll.UseVisualStyleBackColor = true;
			// 
			// radioButtonLocaleUp
			// 
			this.radioButtonLocaleUp.AutoSize = true;
			this.radioButtonLocaleUp.Location = new System.Drawing.Point(19, 53);
			this.radioButtonLocaleUp.Name = "radioButtonLocaleUp";
			this.radioButtonLocaleUp.Size = new System.Drawing.Size(277, 19);
			this.radioButtonLocaleUp.TabIndex = 1;
			this.radioButtonLocaleUp.TabStop = true;
			this.radioButtonLocaleUp.Text = "Show files for the definition\'s locale and parents";
			this.radioButtonLocaleUp.UseVisualStyleBackColor = true;
			// 
			// radioButtonLocaleOnly
			// 
			this.radioButtonLocaleOnly.AutoSize = true;
			this.radioButtonLocaleOnly.Location = new System.Drawing.Point(19, 27);
			this.radioButtonLocaleOnly.Name = "radioButtonLocaleOnly";
			this.radioButtonLocaleOnly.Size = new System.Drawing.Size(238, 19);
			this.radioButtonLocaleOnly.TabIndex = 0;
			this.radioButtonLocaleOnly.TabStop = true;
			this.radioButtonLocaleOnly.Text = "Show files for the definition\'s locale only";
			this.radioButtonLocaleOnly.UseVisualStyleBackColor = true;
			// 
			// twoLineGroupBox1
			// 
			this.twoLineGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.twoLineGroupBox1.Controls.Add(this.checkBoxLimited);
			this.twoLineGroupBox1.Controls.Add(this.checkBoxUnlimited);
			this.twoLineGroupBox1.Controls.Add(this.label4);
			this.twoLineGroupBox1.Controls.Add(this.numericUpDown3);
			this.twoLineGroupBox1.Controls.Add(this.label3);
			this.twoLineGroupBox1.Controls.Add(this.numericUpDown2);
			this.twoLineGroupBox1.Controls.Add(this.label1);
			this.twoLineGroupBox1.Controls.Add(this.numericUpDownMaxSolutions);
			this.twoLineGroupBox1.GroupText = "Pattern output";
			this.twoLineGroupBox1.Location = new System.Drawing.Point(14, 250);
			this.twoLineGroupBox1.Name = "twoLineGroupBox1";
			this.twoLineGroupBox1.ShowBottomLine = true;
			this.twoLineGroupBox1.Size = new System.Drawing.Size(398, 172);
			this.twoLineGroupBox1.TabIndex = 3;
			this.twoLineGroupBox1.TabStop = false;
			// 
			// checkBoxLimited
			// 
			this.checkBoxLimited.AutoSize = true;
			this.checkBoxLimited.Location = new System.Drawing.Point(52, 78);
			this.checkBoxLimited.Name = "checkBoxLimited";
			this.checkBoxLimited.Size = new System.Drawing.Size(15, 14);
			this.checkBoxLimited.TabIndex = 2;
			this.checkBoxLimited.UseVisualStyleBackColor = true;
			this.checkBoxLimited.CheckedChanged += new System.EventHandler(this.checkBoxLimited_CheckedChanged);
			// 
			// checkBoxUnlimited
			// 
			this.checkBoxUnlimited.AutoSize = true;
			this.checkBoxUnlimited.Location = new System.Drawing.Point(52, 51);
			this.checkBoxUnlimited.Name = "checkBoxUnlimited";
			this.checkBoxUnlimited.Size = new System.Drawing.Size(78, 19);
			this.checkBoxUnlimited.TabIndex = 1;
			this.checkBoxUnlimited.Text = "Unlimited";
			this.checkBoxUnlimited.UseVisualStyleBackColor = true;
			this.checkBoxUnlimited.CheckedChanged += new System.EventHandler(this.checkBoxUnlimited_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(15, 140);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(155, 15);
			this.label4.TabIndex = 6;
			this.label4.Text = "Solutions tree width (pixels):";
			// 
			// numericUpDown3
			// 
			this.numericUpDown3.Location = new System.Drawing.Point(250, 135);
			this.numericUpDown3.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDown3.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.numericUpDown3.Name = "numericUpDown3";
			this.numericUpDown3.Size = new System.Drawing.Size(70, 23);
			this.numericUpDown3.TabIndex = 7;
			this.numericUpDown3.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(15, 108);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(159, 15);
			this.label3.TabIndex = 4;
			this.label3.Text = "Solutions tree height (pixels):";
			// 
			// numericUpDown2
			// 
			this.numericUpDown2.Location = new System.Drawing.Point(250, 104);
			this.numericUpDown2.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this.numericUpDown2.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
			this.numericUpDown2.Name = "numericUpDown2";
			this.numericUpDown2.Size = new System.Drawing.Size(70, 23);
			this.numericUpDown2.TabIndex = 5;
			this.numericUpDown2.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(19, 30);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(257, 15);
			this.label1.TabIndex = 0;
			this.label1.Text = "Maximum number of solutions to be displayed:";
			// 
			// numericUpDownMaxSolutions
			// 
			this.numericUpDownMaxSolutions.Location = new System.Drawing.Point(73, 74);
			this.numericUpDownMaxSolutions.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownMaxSolutions.Name = "numericUpDownMaxSolutions";
			this.numericUpDownMaxSolutions.Size = new System.Drawing.Size(50, 23);
			this.numericUpDownMaxSolutions.TabIndex = 3;
			this.numericUpDownMaxSolutions.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			// 
			// buttonRestoreWarnings
			// 
			this.buttonRestoreWarnings.Location = new System.Drawing.Point(14, 428);
			this.buttonRestoreWarnings.Name = "buttonRestoreWarnings";
			this.buttonRestoreWarnings.Size = new System.Drawing.Size(193, 23);
			this.buttonRestoreWarnings.TabIndex = 4;
			this.buttonRestoreWarnings.Text = "Restore all warning popups";
			this.buttonRestoreWarnings.UseVisualStyleBackColor = true;
			this.buttonRestoreWarnings.Click += new System.EventHandler(this.OnClickButtonRestoreWarnings);
			// 
			// checkBoxShowDescriptions
			// 
			this.checkBoxShowDescriptions.AutoSize = true;
			this.checkBoxShowDescriptions.Location = new System.Drawing.Point(14, 12);
			this.checkBoxShowDescriptions.Name = "checkBoxShowDescriptions";
			this.checkBoxShowDescriptions.Size = new System.Drawing.Size(406, 19);
			this.checkBoxShowDescriptions.TabIndex = 0;
			this.checkBoxShowDescriptions.Text = "Show full descriptions in Category and Gender selection drop-down lists";
			this.checkBoxShowDescriptions.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.checkBoxDisplayNumeric);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.numericUpDown1);
			this.groupBox1.GroupText = "Matchcode output";
			this.groupBox1.Location = new System.Drawing.Point(14, 157);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.ShowBottomLine = true;
			this.groupBox1.Size = new System.Drawing.Size(398, 81);
			this.groupBox1.TabIndex = 2;
			this.groupBox1.TabStop = false;
			// 
			// checkBoxDisplayNumeric
			// 
			this.checkBoxDisplayNumeric.AutoSize = true;
			this.checkBoxDisplayNumeric.Location = new System.Drawing.Point(19, 27);
			this.checkBoxDisplayNumeric.Name = "checkBoxDisplayNumeric";
			this.checkBoxDisplayNumeric.Size = new System.Drawing.Size(174, 19);
			this.checkBoxDisplayNumeric.TabIndex = 0;
			this.checkBoxDisplayNumeric.Text = "Display numeric entry boxes";
			this.checkBoxDisplayNumeric.UseVisualStyleBackColor = true;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 58);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 15);
			this.label2.TabIndex = 1;
			this.label2.Text = "Range display length:";
			// 
			// numericUpDown1
			// 
			this.numericUpDown1.Location = new System.Drawing.Point(250, 53);
			this.numericUpDown1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
			this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown1.Name = "numericUpDown1";
			this.numericUpDown1.Size = new System.Drawing.Size(69, 23);
			this.numericUpDown1.TabIndex = 2;
			this.numericUpDown1.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(367, 574);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.OnClickButtonCancel);
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.Location = new System.Drawing.Point(286, 574);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OnClickButtonOK);
			// 
			// horizontalLineUserControl1
			// 
			this.horizontalLineUserControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.horizontalLineUserControl1.Location = new System.Drawing.Point(12, 558);
			this.horizontalLineUserControl1.Name = "horizontalLineUserControl1";
			this.horizontalLineUserControl1.Size = new System.Drawing.Size(430, 10);
			this.horizontalLineUserControl1.TabIndex = 1;
			this.horizontalLineUserControl1.TabStop = false;
			// 
			// OptionsForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(454, 616);
			this.Controls.Add(this.horizontalLineUserControl1);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.tabControl1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(450, 570);
			this.Name = "OptionsForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			this.tabControl1.ResumeLayout(false);
			this.tabPageStartup.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.tabPageDisplay.ResumeLayout(false);
			this.tabPageDisplay.PerformLayout();
			this.twoLineGroupBox2.ResumeLayout(false);
			this.twoLineGroupBox2.PerformLayout();
			this.twoLineGroupBox1.ResumeLayout(false);
			this.twoLineGroupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxSolutions)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
			this.ResumeLayout(false);
		}

		private void OnFormLoad(object sender, System.EventArgs e)
		{
			// Startup mode
			string loadSetting = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LoadOnStartup);
			// An empty value selects "last". Any other unrecognised value leaves all three startup
			// buttons unchecked, so OK then writes nothing for this setting.
			if (loadSetting == SettingDictionary.StartupMode.none.ToString())
				radioButtonLoadNone.Checked = true;
			else if (loadSetting == SettingDictionary.StartupMode.last.ToString() || loadSetting.Length == 0)
				radioButtonLoadLast.Checked = true;
			else if (loadSetting == SettingDictionary.StartupMode.active.ToString())
				radioButtonLoadActive.Checked = true;

			// File filter
			int filterSetting = SettingDictionary.ReadRegistryInt(SettingDictionary.Section.Application, SettingDictionary.SettingKey.QKBFilesFilter);
			// Values outside the three handled filters, such as 7, fall to the default and show
			// LocaleOnly.
			VaultFileFilter vfFilterSetting = (VaultFileFilter)filterSetting;
			switch (vfFilterSetting)
			{
				case VaultFileFilter.LocaleUp:
					radioButtonLocaleUp.Checked = true;
					break;
				case VaultFileFilter.LocaleOnly:
					radioButtonLocaleOnly.Checked = true;
					break;
				case VaultFileFilter.NoFilter:
					radioButtonAll.Checked = true;
					break;
				default:
					radioButtonLocaleOnly.Checked = true;
					break;
			}

			// Matchcode length
			string matchcodeDisplayLength = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MatchcodeDisplayLength);
			// An empty value shows the maximum length of 255. Text that does not parse, such as
			// "abc", also falls back to 255. Numbers are clamped, so "0" becomes 1 and "300"
			// becomes 255.
			if (matchcodeDisplayLength == String.Empty)
				numericUpDown1.Value = 255;
			else
			{
				int length = 0;
				try
				{
					length = Convert.ToInt32(matchcodeDisplayLength);
				}
				catch
				{
					length = (int)numericUpDown1.Maximum;
				}
				if (length < numericUpDown1.Minimum)
					length = (int)numericUpDown1.Minimum;
				if (length > numericUpDown1.Maximum)
					length = (int)numericUpDown1.Maximum;
				numericUpDown1.Value = length;
			}

			// Display of matchcode numerics
			bool numerics = SettingDictionary.ReadRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MatchcodeShowNumeric);
			checkBoxDisplayNumeric.Checked = numerics;

			// Max # of solutions
			int max = SettingDictionary.ReadRegistryInt(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MaxSolutions);
			// A stored 0 means unlimited. Checking checkBoxUnlimited fires its handler, which
			// clears checkBoxLimited and disables the spinner, and the spinner is parked at its
			// minimum of 1. Other values are clamped, so 150 shows as 100 and a negative value
			// shows as 1.
			if (max == 0)
			{
				checkBoxUnlimited.Checked = true;
				numericUpDownMaxSolutions.Value = 1;
			}
			else
			{
				if (max < numericUpDownMaxSolutions.Minimum)
					max = (int)numericUpDownMaxSolutions.Minimum;
				if (max > numericUpDownMaxSolutions.Maximum)
					max = (int)numericUpDownMaxSolutions.Maximum;
				checkBoxLimited.Checked = true;
				numericUpDownMaxSolutions.Value = max;
			}

			// Height of solitions tree
			int height = SettingDictionary.ReadRegistryInt(SettingDictionary.Section.Application, SettingDictionary.SettingKey.SolutionHeight);
			// Tree sizes are clamped to 200 to 1000. For example, a stored 0 shows as 200 and 1500
			// shows as 1000.
			if (height < numericUpDown2.Minimum)
				height = (int)numericUpDown2.Minimum;
			if (height > numericUpDown2.Maximum)
				height = (int)numericUpDown2.Maximum;
			numericUpDown2.Value = height;

			// Width of solitions tree
			int width = SettingDictionary.ReadRegistryInt(SettingDictionary.Section.Application, SettingDictionary.SettingKey.SolutionWidth);
			if (width < numericUpDown3.Minimum)
				width = (int)numericUpDown3.Minimum;
			if (width > numericUpDown3.Maximum)
				width = (int)numericUpDown3.Maximum;
			numericUpDown3.Value = width;

			// Abbreviation output
			string outputSetting = SettingDictionary.ReadRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.AbbrevDisplay);
			// Only the exact text "LongFormat" checks the box. Empty or any other text leaves it
			// clear.
			if (outputSetting == "LongFormat")
				checkBoxShowDescriptions.Checked = true;
			else
				checkBoxShowDescriptions.Checked = false;

			// The designer leaves the Display tab selected, so the dialog always opens on the
			// Startup tab.
			tabControl1.SelectedIndex = 0;
		}

		/// <summary>
		/// Settings are written one after another. A failed write shows a warning naming the
		/// setting key and does not stop the rest. The startup-mode write is the one whose result
		/// is not checked.
		/// </summary>
		private void OnClickButtonOK(object sender, System.EventArgs e)
		{
			// Startup mode
			if (radioButtonLoadNone.Checked)
				SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LoadOnStartup, SettingDictionary.StartupMode.none.ToString());
			else if (radioButtonLoadLast.Checked)
				SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LoadOnStartup, SettingDictionary.StartupMode.last.ToString());
			else if (radioButtonLoadActive.Checked)
				SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.LoadOnStartup, SettingDictionary.StartupMode.active.ToString());

			// File filter
			VaultFileFilter vfFilterSetting = VaultFileFilter.LocaleOnly;
			// The checks are independent, so if several were checked the last one wins. If none is
			// checked, LocaleOnly is written.
			if (radioButtonLocaleUp.Checked)
				vfFilterSetting = VaultFileFilter.LocaleUp;
			if (radioButtonLocaleOnly.Checked)
				vfFilterSetting = VaultFileFilter.LocaleOnly;
			if (radioButtonAll.Checked)
				vfFilterSetting = VaultFileFilter.NoFilter;
			// The filter is stored as the enum's integer in text form; OnFormLoad reads it back
			// with ReadRegistryInt.
			if (!SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.QKBFilesFilter, ((int)vfFilterSetting).ToString()))
				PopupMessageBox.Warning(String.Format(Resources.OptionsForm_FailedSave, SettingDictionary.SettingKey.QKBFilesFilter.ToString()));

			// Matchcode length
			if (!SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MatchcodeDisplayLength, numericUpDown1.Value.ToString()))
				PopupMessageBox.Warning(String.Format(Resources.OptionsForm_FailedSave, SettingDictionary.SettingKey.MatchcodeDisplayLength.ToString()));

			// Display of matchcode numerics
			if (!SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MatchcodeShowNumeric, checkBoxDisplayNumeric.Checked.ToString()))
				PopupMessageBox.Warning(String.Format(Resources.OptionsForm_FailedSave, SettingDictionary.SettingKey.MatchcodeShowNumeric.ToString()));

			// Max # of solutions
			if (checkBoxUnlimited.Checked)
			{
				// 0 stands for unlimited, matching the max == 0 test in OnFormLoad.
				if (!SettingDictionary.WriteRegistryInt(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MaxSolutions, 0))
					PopupMessageBox.Warning(String.Format(Resources.OptionsForm_FailedSave, SettingDictionary.SettingKey.MaxSolutions.ToString()));
			}
			else
			{
				// The spinner value is saved whenever Unlimited is clear, including when the user
				// has unchecked both boxes.
				if (!SettingDictionary.WriteRegistryInt(SettingDictionary.Section.Application, SettingDictionary.SettingKey.MaxSolutions, (int)numericUpDownMaxSolutions.Value))
					PopupMessageBox.Warning(String.Format(Resources.OptionsForm_FailedSave, SettingDictionary.SettingKey.MaxSolutions.ToString()));
			}

			// Height of solutions tree
			if (!SettingDictionary.WriteRegistryInt(SettingDictionary.Section.Application, SettingDictionary.SettingKey.SolutionHeight, (int)numericUpDown2.Value))
				PopupMessageBox.Warning(String.Format(Resources.OptionsForm_FailedSave, SettingDictionary.SettingKey.SolutionHeight.ToString()));

			// Width of solutions tree
			if (!SettingDictionary.WriteRegistryInt(SettingDictionary.Section.Application, SettingDictionary.SettingKey.SolutionWidth, (int)numericUpDown3.Value))
				PopupMessageBox.Warning(String.Format(Resources.OptionsForm_FailedSave, SettingDictionary.SettingKey.SolutionWidth.ToString()));

			// Abbreviation output
			string outputSetting = string.Empty;
			// The unchecked state is stored as "Description". On load it reads back as unchecked,
			// because only "LongFormat" counts.
			if (checkBoxShowDescriptions.Checked)
				outputSetting = "LongFormat";
			else
				outputSetting = "Description";
			if (!SettingDictionary.WriteRegistry(SettingDictionary.Section.Application, SettingDictionary.SettingKey.AbbrevDisplay, outputSetting))
				PopupMessageBox.Warning(String.Format(Resources.OptionsForm_FailedSave, SettingDictionary.SettingKey.AbbrevDisplay.ToString()));

			// Close
			this.DialogResult = DialogResult.OK;
			// Closing raises FormClosing, so SaveState runs after the settings have been written.
			this.Close();
		}

		/// <summary>
		/// No settings are written here. buttonCancel is also the form's CancelButton, so Escape
		/// ends up here too.
		/// </summary>
		private void OnClickButtonCancel(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Runs on every close path: OK, Cancel, Escape or the window's close box.
		/// </summary>
		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			SaveState();
		}

		/// <summary>
		/// Clears four don't-warn flags right away. Cancel does not undo this, and the write
		/// results are ignored.
		/// </summary>
		private void OnClickButtonRestoreWarnings(object sender, EventArgs e)
		{
			SettingDictionary.WriteRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.DontWarnReturnToDefaultLayout, false);
			SettingDictionary.WriteRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.DontWarnLibFromOtherLocale, false);
			SettingDictionary.WriteRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.DontWarnOverlappingMatchcodes, false);
			SettingDictionary.WriteRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.DontWarnEditingSpellerPhonModel, false);
		}

		/// <summary>
		/// Together with checkBoxLimited_CheckedChanged, this makes the two boxes act as a pair:
		/// checking one clears the other. Unchecking a box by hand does not check its partner, so
		/// both can end up clear, and the spinner keeps its last enabled state.
		/// </summary>
		private void checkBoxUnlimited_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxUnlimited.Checked)
			{
				checkBoxLimited.Checked = false;
				numericUpDownMaxSolutions.Enabled = false;
			}
		}

		/// <summary>
		/// Checking Limited clears Unlimited and enables the spinner so a count can be entered.
		/// </summary>
		private void checkBoxLimited_CheckedChanged(object sender, EventArgs e)
		{
			if (checkBoxLimited.Checked)
			{
				checkBoxUnlimited.Checked = false;
				numericUpDownMaxSolutions.Enabled = true;
			}
		}
	}
}
