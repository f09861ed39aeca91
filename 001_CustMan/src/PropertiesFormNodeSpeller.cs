/*
 * Edits a DefNodeSpeller's known-words scheme, sensitivity range, two flags and advanced preset
 * settings. LoadProperties copies node values into the controls and into private state: one
 * preset-parameter entry per SpellerPreset, the selected preset, whether a custom preset exists,
 * and the phonetic library. The advanced dialog works on that state, and the node is written only
 * by ApplyProperties, through one Set call plus per-preset SetPresetValues, followed by
 * OnObjectChanged. LoadProperties must run before ApplyProperties or the advanced dialog, because
 * the preset dictionary is filled only there. Every control change re-runs ValidateChanges, which
 * fails only when no known-words scheme is selected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;
using FendeVel.CustMan.Properties;

namespace FendeVel.CustMan
{
	public class PropertiesFormNodeSpeller : PropertiesFormBase
	{
		#region Fields (8) 

		/// <summary>
		/// Set by LoadProperties and SetReadOnly; buttonEditOpt_Click uses it to open the advanced
		/// dialog read-only.
		/// </summary>
		private bool mReadOnly;
		/// <summary>
		/// When false, ApplyProperties skips writing the custom preset back to the node.
		/// </summary>
		private bool mCustomExists;
		private IContainer components;
		private CheckBox checkBoxCaseInsensitive;
		private Label label4;
		private CheckBox checkBoxDisablePhonetics;
		private Label label2;
		private RangeBar rangeBarSensitivity;
		private ComboBoxEx comboBoxSchemeKnown;
		private Button buttonOpenSchemeKnown;
		private DefNodeSpeller node;

		#endregion Fields 

		#region Public Methods

		/// <summary>Gets the internal node via <see cref="PropertiesFormBase.GetObject"/>.</summary>
		/// <returns>The <c>DefNodeSpeller</c> object</returns>
		public override object GetObject()
		{
			return node;
		}

		#endregion Public Methods

		#region Constructors (1) 

		/// <summary>Initializes a new instance of the <see cref="PropertiesFormNodeSpeller">PropertiesForms</see> class.</summary>
		/// <param name="n">The DefNodeSpeller defitionition node</param>
		public PropertiesFormNodeSpeller(DefNodeSpeller n)
			: base()
		{
			InitializeComponent();

			node = n;
		}

		#endregion Constructors 

		#region Public Methods

		/// <summary>Loads the properties form.</summary>
		/// <param name="isreadonly">if set to <c>true</c> [isreadonly].</param>
		public override void LoadProperties(bool isreadonly)
		{
			/* save off readonly setting */
			mReadOnly = isreadonly;

			/* list of known libs */
			string libKnown = node.LibraryKnownList();
			LoadLibs(node.GetDefinition().GetLocale(), comboBoxSchemeKnown, libKnown, VaultFileType.Scheme, isreadonly, false);

			/* sensitivity */
			int low = Constants.SENSITIVITY_MIN;
			int high = Constants.SENSITIVITY_MAX;
			// The scale and the selection are first reset to the constant limits; then the node
			// overwrites low and high through ref. For example, a node range of 30..70 is shown
			// selected inside the full min..max scale.
			rangeBarSensitivity.RangeMinimum = rangeBarSensitivity.TotalMinimum = low;
			rangeBarSensitivity.RangeMaximum = rangeBarSensitivity.TotalMaximum = high;
			rangeBarSensitivity.SetRangeLimit(low, high);
			node.Sensitivity(ref low, ref high);
			rangeBarSensitivity.SelectRange(low, high);

			/* phonetics */
			checkBoxDisablePhonetics.Checked = node.DisablePhonetics();

			/* case */
			checkBoxCaseInsensitive.Checked = node.CaseInsensitive();

			/* ADVANCED --------------------------------------------------------------------------------------------------------*/

			/* GUI */
			textBoxOpt_SetValue(node.SelectedPreset());
			// When the form loads read-only the button is disabled, but SetReadOnly re-enables it
			// as a View button.
			buttonEditOpt.Enabled = (isreadonly == false);

			/* load in settings */

			NodeSpellerPresetParams p;
			// Each preset gets its own fresh parameter object filled by the node. Assigning by key
			// overwrites earlier entries, so reloading does not fail on duplicates.
			foreach (SpellerPreset l in Enum.GetValues(typeof(SpellerPreset)))
			{
				p = new NodeSpellerPresetParams();
				node.GetPresetValues(l, ref p);
				mPresetValues[l] = p;
			}
			mSelectedPreset = node.SelectedPreset();
			mCustomExists = node.PresetIsDefined(SpellerPreset.SPELLER_PRESET_CUSTOM);
			mLibPhon = node.LibraryPhoneticModel();
		}

		/// <summary>Sets all the form's controls to read-only.</summary>
		public override void SetReadOnly()
		{
			buttonOpenSchemeKnown.Enabled = false;
			checkBoxDisablePhonetics.Enabled = false;
			checkBoxCaseInsensitive.Enabled = false;
			rangeBarSensitivity.Enabled = false;

			textBoxOpt.Enabled = false;
			// The button stays usable so the advanced settings can still be viewed; mReadOnly
			// makes that dialog read-only.
			buttonEditOpt.Text = Resources.ButtonView;
			buttonEditOpt.Enabled = true;

			mReadOnly = true;
		}

		/// <summary>Validates all changes to the form.</summary>
		public override void ValidateChanges()
		{
			string libKnown = GetSelectedLibShortFile(comboBoxSchemeKnown);
			// An empty short file name means no scheme is selected, which is the only failing
			// case.
			if (libKnown == string.Empty)
			{
				this.OnValidationFailed(Resources.Speller_MissingKnownList);
				return;
			}

			this.OnValidationSuccess();
		}

		/// <summary>Applies all changes to the form.</summary>
		public override void ApplyProperties()
		{
			/* libraries */
			CheckSelectedLibLocale(comboBoxSchemeKnown, node, node.LibraryKnownList());
			string libKnown = GetSelectedLibShortFile(comboBoxSchemeKnown);
			/* sensitivity */
			int low = rangeBarSensitivity.RangeMinimum;
			// These are the selected range ends, not the scale limits.
			int high = rangeBarSensitivity.RangeMaximum;

			bool disablephon = checkBoxDisablePhonetics.Checked;
			bool iscaseinsens = checkBoxCaseInsensitive.Checked;

			node.Set(mLibPhon, libKnown, mSelectedPreset, low, high, disablephon, iscaseinsens);

			foreach (SpellerPreset presetType in Enum.GetValues(typeof(SpellerPreset)))
			{
				// The custom preset is written only if it existed at load or was created in the
				// advanced dialog.
				if (presetType == SpellerPreset.SPELLER_PRESET_CUSTOM && mCustomExists == false) { continue; }

				node.SetPresetValues(presetType, mPresetValues[presetType]);
			}

			this.OnObjectChanged(node);
		}

		/// <summary>Refreshes the files.</summary>
		public override void RefreshFiles()
		{
			/* save off reference files */
			string schemePath = GetSelectedLibShortFile(comboBoxSchemeKnown);

			/* load new reference files */
			LoadLibs(node.GetDefinition().GetLocale(), comboBoxSchemeKnown, schemePath, VaultFileType.Scheme, comboBoxSchemeKnown.ReadOnly, false);
		}

		#endregion Public Methods 

		#region Control Event Handlers 

		/// <summary>On change of range bar</summary>
		/// <param name="sender">Parameter not used</param>
		/// <param name="e">Parameter not used</param>
		private void OnRangeChanged(object sender, EventArgs e)
		{
			this.ValidateChanges();
		}

		/// <summary>
		/// Uses the full library path, whereas validation and apply use the short file name.
		/// </summary>
		private void buttonOpenSchemeKnown_Click(object sender, EventArgs e)
		{
			string path = GetSelectedLibPath(comboBoxSchemeKnown);

			ExternalTools xt = new FendeVel.CustMan.ExternalTools();
			xt.LaunchToolApplication(ExternalTools.ToolApplication.SchemeBuilderEditor, path);
		}

		private void comboBoxSchemeKnown_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ValidateChanges();
		}

		private void checkBoxCaseInsensitive_CheckedChanged(object sender, EventArgs e)
		{
			this.ValidateChanges();
		}

		private void checkBoxDisablePhonetics_CheckedChanged(object sender, EventArgs e)
		{
			this.ValidateChanges();
		}

		#endregion


		#region Advanced Code
		/// <summary>
		/// Stays at the medium preset until LoadProperties reads the node's preset.
		/// </summary>
		private SpellerPreset mSelectedPreset = SpellerPreset.SPELLER_PRESET_MEDIUM;
		/// <summary>
		/// The phonetic model library, read at load, possibly replaced by the advanced dialog, and
		/// passed as the first argument of node.Set.
		/// </summary>
		private string mLibPhon = string.Empty;

		///<summary>
		/// Preset parameters for each speller preset.
		///</summary>
		private Dictionary<SpellerPreset, NodeSpellerPresetParams> mPresetValues = new Dictionary<SpellerPreset, NodeSpellerPresetParams>();

		private void buttonEditOpt_Click(object sender, EventArgs e)
		{
			/* create dialog */
			SpellerParamsAdvancedForm optform = new SpellerParamsAdvancedForm(node, mPresetValues, mCustomExists, mSelectedPreset, mLibPhon, (checkBoxCaseInsensitive.Checked == false));
			// The dialog is given the current preset state and the inverse of the case-insensitive
			// box. Its results are adopted only on OK; on any other result the form state stays as
			// it was.
			if (mReadOnly) { optform.SetReadOnly(); }
			PropertiesPopupForm propform = new PropertiesPopupForm(optform, false);

			DialogResult result = propform.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				mPresetValues = optform.PresetValues;
				mCustomExists = optform.CustomExists;
				mSelectedPreset = optform.SelectedPreset;
				mLibPhon = optform.LibPhon;

				// Refreshes the preset label so it matches the preset chosen in the dialog.
				textBoxOpt_SetValue(mSelectedPreset);

				this.ValidateChanges();
			}
		}

		/// <summary>sets the text of the textbox for speller advanced options dialog based on the preset</summary>
		/// <param name="level">spelling preset level</param>
		private void textBoxOpt_SetValue(SpellerPreset level)
		{
			if (level == SpellerPreset.SPELLER_PRESET_HIGH) { textBoxOpt.Text = Resources.SpellerPreset_High; return; }
			if (level == SpellerPreset.SPELLER_PRESET_MEDIUM) { textBoxOpt.Text = Resources.SpellerPreset_Medium; return; }
			if (level == SpellerPreset.SPELLER_PRESET_LOW) { textBoxOpt.Text = Resources.SpellerPreset_Low; return; }

			// Any preset other than high, medium or low is shown as custom.
			textBoxOpt.Text = Resources.SpellerPreset_Custom;
		}
		#endregion

		private Label label1;
		private LineUserControl lineUserControl1;
		private Button buttonEditOpt;
		private LineUserControl lineUserControl3;
		private TextBox textBoxOpt;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The designer defaults are temporary: both boxes checked, a 10..10 range on a 0..100
		/// scale, and the scheme list disabled. LoadProperties replaces the boxes and range with
		/// node values.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBoxCaseInsensitive = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.checkBoxDisablePhonetics = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.buttonOpenSchemeKnown = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonEditOpt = new System.Windows.Forms.Button();
			this.textBoxOpt = new System.Windows.Forms.TextBox();
			this.lineUserControl3 = new FendeVel.Controls.LineUserControl();
			this.lineUserControl1 = new FendeVel.Controls.LineUserControl();
			this.rangeBarSensitivity = new FendeVel.Controls.RangeBar();
			this.comboBoxSchemeKnown = new FendeVel.Controls.ComboBoxEx();
			this.SuspendLayout();
			// 
			// checkBoxCaseInsensitive
			// 
			this.checkBoxCaseInsensitive.AutoSize = true;
			this.checkBoxCaseInsensitive.Checked = true;
			this.checkBoxCaseInsensitive.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxCaseInsensitive.Location = new System.Drawing.Point(22, 295);
			this.checkBoxCaseInsensitive.Name = "checkBoxCaseInsensitive";
			this.checkBoxCaseInsensitive.Size = new System.Drawing.Size(180, 17);
			this.checkBoxCaseInsensitive.TabIndex = 5;
			this.checkBoxCaseInsensitive.Text = "Suggestions are case insensitive";
			this.checkBoxCaseInsensitive.UseVisualStyleBackColor = true;
			this.checkBoxCaseInsensitive.CheckedChanged += new System.EventHandler(this.checkBoxCaseInsensitive_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(19, 211);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(57, 13);
			this.label4.TabIndex = 38;
			this.label4.Text = "Sensitivity:";
			// 
			// checkBoxDisablePhonetics
			// 
			this.checkBoxDisablePhonetics.AutoSize = true;
			this.checkBoxDisablePhonetics.Checked = true;
			this.checkBoxDisablePhonetics.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBoxDisablePhonetics.Location = new System.Drawing.Point(22, 318);
			this.checkBoxDisablePhonetics.Name = "checkBoxDisablePhonetics";
			this.checkBoxDisablePhonetics.Size = new System.Drawing.Size(207, 17);
			this.checkBoxDisablePhonetics.TabIndex = 6;
			this.checkBoxDisablePhonetics.Text = "Disable phonetics if suggestions found";
			this.checkBoxDisablePhonetics.UseVisualStyleBackColor = true;
			this.checkBoxDisablePhonetics.CheckedChanged += new System.EventHandler(this.checkBoxDisablePhonetics_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(19, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(114, 13);
			this.label2.TabIndex = 35;
			this.label2.Text = "Known words scheme:";
			// 
			// buttonOpenSchemeKnown
			// 
			this.buttonOpenSchemeKnown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOpenSchemeKnown.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOpenSchemeKnown.Location = new System.Drawing.Point(230, 77);
			this.buttonOpenSchemeKnown.Name = "buttonOpenSchemeKnown";
			this.buttonOpenSchemeKnown.Size = new System.Drawing.Size(70, 23);
			this.buttonOpenSchemeKnown.TabIndex = 1;
			this.buttonOpenSchemeKnown.Text = "Edit...";
			this.buttonOpenSchemeKnown.UseVisualStyleBackColor = true;
			this.buttonOpenSchemeKnown.Click += new System.EventHandler(this.buttonOpenSchemeKnown_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(20, 126);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 13);
			this.label1.TabIndex = 40;
			this.label1.Text = "Fuzziness:";
			// 
			// buttonEditOpt
			// 
			this.buttonEditOpt.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonEditOpt.Location = new System.Drawing.Point(82, 143);
			this.buttonEditOpt.Name = "buttonEditOpt";
			this.buttonEditOpt.Size = new System.Drawing.Size(70, 23);
			this.buttonEditOpt.TabIndex = 3;
			this.buttonEditOpt.Text = "Edit...";
			this.buttonEditOpt.UseVisualStyleBackColor = true;
			this.buttonEditOpt.Click += new System.EventHandler(this.buttonEditOpt_Click);
			// 
			// textBoxOpt
			// 
			this.textBoxOpt.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxOpt.Location = new System.Drawing.Point(23, 144);
			this.textBoxOpt.Margin = new System.Windows.Forms.Padding(5, 3, 3, 5);
			this.textBoxOpt.Name = "textBoxOpt";
			this.textBoxOpt.ReadOnly = true;
			this.textBoxOpt.Size = new System.Drawing.Size(53, 20);
			this.textBoxOpt.TabIndex = 45;
			this.textBoxOpt.TabStop = false;
			// 
			// lineUserControl3
			// 
			this.lineUserControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lineUserControl3.Location = new System.Drawing.Point(22, 113);
			this.lineUserControl3.Name = "lineUserControl3";
			this.lineUserControl3.Size = new System.Drawing.Size(278, 10);
			this.lineUserControl3.TabIndex = 44;
			// 
			// lineUserControl1
			// 
			this.lineUserControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.lineUserControl1.Location = new System.Drawing.Point(22, 194);
			this.lineUserControl1.Name = "lineUserControl1";
			this.lineUserControl1.Size = new System.Drawing.Size(278, 10);
			this.lineUserControl1.TabIndex = 39;
			// 
			// rangeBarSensitivity
			// 
			this.rangeBarSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.rangeBarSensitivity.DivisionNum = 10;
			this.rangeBarSensitivity.DoSpacing = true;
			this.rangeBarSensitivity.HeightOfBar = 7;
			this.rangeBarSensitivity.HeightOfMark = 10;
			this.rangeBarSensitivity.HeightOfTick = 3;
			this.rangeBarSensitivity.InnerColor = System.Drawing.Color.Gray;
			this.rangeBarSensitivity.Location = new System.Drawing.Point(22, 227);
			this.rangeBarSensitivity.Name = "rangeBarSensitivity";
			this.rangeBarSensitivity.Orientation = FendeVel.Controls.RangeBar.RangeBarOrientation.Horizontal;
			this.rangeBarSensitivity.RangeMaximum = 10;
			this.rangeBarSensitivity.RangeMinimum = 10;
			this.rangeBarSensitivity.ReadOnly = false;
			this.rangeBarSensitivity.ScaleOrientation = FendeVel.Controls.RangeBar.TopBottomOrientation.Bottom;
			this.rangeBarSensitivity.Size = new System.Drawing.Size(155, 44);
			this.rangeBarSensitivity.TabIndex = 4;
			this.rangeBarSensitivity.TotalMaximum = 100;
			this.rangeBarSensitivity.TotalMinimum = 0;
			this.rangeBarSensitivity.RangeChanged += new FendeVel.Controls.RangeBar.RangeChangedEventHandler(this.OnRangeChanged);
			// 
			// comboBoxSchemeKnown
			// 
			this.comboBoxSchemeKnown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxSchemeKnown.AutoShowTooltip = true;
			this.comboBoxSchemeKnown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSchemeKnown.Enabled = false;
			this.comboBoxSchemeKnown.FormattingEnabled = true;
			this.comboBoxSchemeKnown.Location = new System.Drawing.Point(22, 50);
			this.comboBoxSchemeKnown.Name = "comboBoxSchemeKnown";
			this.comboBoxSchemeKnown.ReadOnly = false;
			this.comboBoxSchemeKnown.Size = new System.Drawing.Size(278, 21);
			this.comboBoxSchemeKnown.Sorted = true;
			this.comboBoxSchemeKnown.TabIndex = 0;
			this.comboBoxSchemeKnown.SelectedIndexChanged += new System.EventHandler(this.comboBoxSchemeKnown_SelectedIndexChanged);
			// 
			// PropertiesFormNodeSpeller
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(336, 378);
			this.Controls.Add(this.textBoxOpt);
			this.Controls.Add(this.lineUserControl3);
			this.Controls.Add(this.buttonEditOpt);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lineUserControl1);
			this.Controls.Add(this.checkBoxCaseInsensitive);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.checkBoxDisablePhonetics);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.rangeBarSensitivity);
			this.Controls.Add(this.comboBoxSchemeKnown);
			this.Controls.Add(this.buttonOpenSchemeKnown);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeSpeller";
			this.Text = "Speller";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
