/*
 * Edits a pattern-extraction node in a property panel: the grammar, root category, ordered
 * sought-category/token mappings, weight, match limit, search mode and parse-optimization
 * parameters. The constructor stores the node, LoadProperties copies its values into the controls,
 * and most control handlers then call ValidateChanges, which reports success or the first failure
 * through the base class. ApplyProperties writes the control values back into the node and into
 * the parameter object, then raises OnObjectChanged. The parameter object is only fetched in
 * LoadProperties, so ApplyProperties must run after it or the ppo calls throw
 * NullReferenceException.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Windows.Forms;


namespace FendeVel.CustMan
{
	public class PropertiesFormNodePatternExtraction : FendeVel.CustMan.PropertiesFormBase
	{
		private System.Windows.Forms.Label label5;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private FendeVel.Controls.ComboBoxEx comboBoxSought;
		private System.Windows.Forms.Label label2;
		private FendeVel.Controls.ComboBoxEx comboBoxRoot;
		private System.Windows.Forms.Label label1;
		private FendeVel.Controls.ComboBoxEx comboBoxLibrary;
		private System.Windows.Forms.Button buttonOpen;
		private FendeVel.Controls.NumericUpDownEx numericUpDownWeight;
		private FendeVel.Controls.TwoLineGroupBox groupBox1;
		private System.Windows.Forms.Label labelResourceLimit;
		private System.Windows.Forms.Label labelScoreLevel;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TrackBar trackBarScoreLevel;
		private System.Windows.Forms.TrackBar trackBarResourceLimit;
		private FendeVel.Controls.ComboBoxEx comboBoxTokens;
		private System.Windows.Forms.ToolTip toolTip1;
		private FendeVel.Controls.TwoLineGroupBox groupBox2;
		private System.Windows.Forms.RadioButton radioButtonElement;
		private System.Windows.Forms.RadioButton radioButtonPhrase;
		private System.Windows.Forms.Label labelInputLength;
		private FendeVel.Controls.ComboBoxEx comboBoxInputLength;
		private FendeVel.Controls.NumericUpDownEx numericUpDownExMaxMatches;
		private System.Windows.Forms.ListView listViewMapping;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private FendeVel.Controls.TwoLineGroupBox twoLineGroupBox1;
		private System.Windows.Forms.Button buttonRemove;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.Button buttonUp;
		private FendeVel.Controls.TwoLineGroupBox twoLineGroupBox2;
		private System.Windows.Forms.RadioButton radioButtonUnlimitedMatches;
		private System.Windows.Forms.RadioButton radioButtonLimitedMatches;

		/// <summary>
		/// Parameter object taken from the node by LoadProperties; it stays null until then, and
		/// ApplyProperties writes the track bar and input-length values into it.
		/// </summary>
		private FendeVel.BlueFusionPP.ParameterParseOptimization ppo = null;
		/// <summary>
		/// The node being edited; GetObject returns it, and ApplyProperties overwrites its settings
		/// through Set.
		/// </summary>
		DefNodePatternExtraction node = null;


		public override object GetObject()
		{
			return node;
		}


		/// <summary>
		/// Only builds the controls and keeps the node; nothing is shown until LoadProperties fills
		/// the controls.
		/// </summary>
		public PropertiesFormNodePatternExtraction(DefNodePatternExtraction n)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			node = n;
		}

		public override void LoadProperties(bool isreadonly)
		{
			// The library combo must be filled and the node's grammar selected first, because
			// LoadCategoriesByGrammar reads the selected library to build the category lists and
			// mappings.
			string grammar = node.GetGrammar();
			LoadLibs(node.GetDefinition().GetLocale(), comboBoxLibrary, grammar, PropertiesFormBase.VaultFileType.Grammar, isreadonly);
			LoadCategoriesByGrammar();

			numericUpDownWeight.SafeValue = node.GetWeight();
			// UNLIMITED is shown as the Unlimited radio with a disabled spinner parked at 1, its
			// minimum. ApplyProperties reads the spinner's Enabled flag, not the radio, to decide
			// whether to store UNLIMITED or the spinner value.
			if (node.GetMaxMatches() == Constants.UNLIMITED)
			{
				radioButtonUnlimitedMatches.Checked = true;
				numericUpDownExMaxMatches.SafeValue = 1;
				numericUpDownExMaxMatches.Enabled = false;
			}
			else
			{
				radioButtonLimitedMatches.Checked = true;
				numericUpDownExMaxMatches.SafeValue = node.GetMaxMatches();
				numericUpDownExMaxMatches.Enabled = true;
			}

			StringCollection allTokens = node.AllTokens();
			LoadStringsCombo(comboBoxTokens, string.Empty, allTokens, false);
			
			// Both radios are set from the same flag, so exactly one is checked whatever the node
			// holds.
			radioButtonElement.Checked = node.GetElementFlag();
			radioButtonPhrase.Checked = !node.GetElementFlag();

			ppo = node.GetParameters();

			// Minimum and Maximum are set before Value because a TrackBar throws
			// ArgumentOutOfRangeException for a Value outside its current range.
			trackBarResourceLimit.Minimum = (int)ResourceLimit.PARSE_RESOURCE_LIMIT_VERY_LOW;
			trackBarResourceLimit.Maximum = (int)ResourceLimit.PARSE_RESOURCE_LIMIT_INTENSIVE;
			trackBarResourceLimit.Value = (int)ppo.GetResources();
			labelResourceLimit.Text = Program.GetEnumDescription(ppo.GetResources());
			// A stored level outside MIN_LEVELS..MAX_LEVELS is reported and replaced by
			// MIN_LEVELS, so the Value assignment below stays in range. The node keeps the old
			// level until ApplyProperties stores the track bar value.
			int levelVal = (int)ppo.GetLevels();
			if (levelVal < (int)ParameterParseOptimization.MIN_LEVELS ||
				levelVal > (int)ParameterParseOptimization.MAX_LEVELS)
			{
				PopupMessageBox.Warning(string.Format(Properties.Resources.PropertiesView_InvalidLevel, levelVal, (int)ParameterParseOptimization.MIN_LEVELS));
				levelVal = (int)ParameterParseOptimization.MIN_LEVELS;
			}
			trackBarScoreLevel.Minimum = (int)ParameterParseOptimization.MIN_LEVELS;
			trackBarScoreLevel.Maximum = (int)ParameterParseOptimization.MAX_LEVELS;
			trackBarScoreLevel.Value = levelVal;
			labelScoreLevel.Text = levelVal.ToString();

			LoadInputLengthCombo(comboBoxInputLength, ppo.GetInputLength());
		}

		/// <summary>
		/// Radios get AutoCheck false rather than Enabled false, so they stay readable but clicks
		/// no longer change them. The library combo's ReadOnly state is not changed here.
		/// </summary>
		public override void SetReadOnly()
		{
			buttonOpen.Enabled = false;
			comboBoxRoot.ReadOnly = true;
			numericUpDownWeight.ReadOnlyEx = true;
			numericUpDownExMaxMatches.ReadOnlyEx = true;
			radioButtonLimitedMatches.AutoCheck = false;
			radioButtonUnlimitedMatches.AutoCheck = false;
			comboBoxSought.ReadOnly = true;
			comboBoxTokens.ReadOnly = true;
			buttonAdd.Enabled = false;
			buttonRemove.Enabled = false;
			radioButtonElement.AutoCheck = false;
			radioButtonPhrase.AutoCheck = false;
			trackBarResourceLimit.Enabled = false;
			trackBarScoreLevel.Enabled = false;
			comboBoxInputLength.ReadOnly = true;
		}

		/// <summary>
		/// Checks run in order and stop at the first failure, so only one message is reported.
		/// Success needs a selected grammar, a selected root category and at least one row in the
		/// mapping list.
		/// </summary>
		public override void ValidateChanges()
		{			
			string library = GetSelectedLibShortFile(comboBoxLibrary);
			if (library == string.Empty)
			{
				OnValidationFailed("A grammar is required");
				return;
			}

			AbbrevDesc root = GetSelectedDictionaryCombo(comboBoxRoot);
			if (root == null)
			{
				OnValidationFailed("A root category is required");
				return;
			}

			if (listViewMapping.Items.Count <= 0)
			{
				OnValidationFailed("A sought category-token mapping is required");
				return;
			}

			OnValidationSuccess();
		}

		/// <summary>
		/// Relies on ValidateChanges having succeeded, since root is dereferenced without a null
		/// check. The list's row order becomes the order of the mappings passed to the node.
		/// </summary>
		public override void ApplyProperties()
		{
			// Check library locale
			CheckSelectedLibLocale(comboBoxLibrary, node, node.GetGrammar());

			// Load mappings
			List<SoughtCategoryTokenStruct> mappings = new List<SoughtCategoryTokenStruct>();
			foreach (ListViewItem item in listViewMapping.Items)
			{
				mappings.Add(
					new SoughtCategoryTokenStruct(item.Text, item.SubItems[1].Text)
				);
			}

			string library = GetSelectedLibShortFile(comboBoxLibrary);
			AbbrevDesc root = GetSelectedDictionaryCombo(comboBoxRoot);
			
			uint weight = numericUpDownWeight.SafeValue;

			// A disabled spinner means Unlimited was chosen. For example, Limited with the spinner
			// at 3 stores 3, while Unlimited stores UNLIMITED whatever the spinner shows.
			uint max = Constants.UNLIMITED;
			if (numericUpDownExMaxMatches.Enabled)
				max = numericUpDownExMaxMatches.SafeValue;


			node.Set(
				library, root.Abbreviation, mappings,
				radioButtonElement.Checked, weight, max);

			// Parameter optimization
			ppo.SetResources((ResourceLimit)trackBarResourceLimit.Value);
			ppo.SetLevels((uint)trackBarScoreLevel.Value);
			ppo.SetInputLength(GetSelectedInputLengthCombo(comboBoxInputLength));
			
			OnObjectChanged(node);
		}

		/// <summary>
		/// Reloads the library list while keeping the current selection and the combo's current
		/// read-only state.
		/// </summary>
		public override void RefreshFiles()
		{			
			string library = GetSelectedLibShortFile(comboBoxLibrary);
			LoadLibs(node.GetDefinition().GetLocale(), comboBoxLibrary, library, PropertiesFormBase.VaultFileType.Grammar, comboBoxLibrary.ReadOnly);
		}

		/// <summary>
		/// Changing the grammar rebuilds the category combos and the mapping list from it.
		/// </summary>
		private void OnSelectedIndexChangedLibrary(object sender, System.EventArgs e)
		{
			ValidateChanges();
			LoadCategoriesByGrammar();
		}

		/// <summary>
		/// The root selection and the mappings come from the node, not from the current controls.
		/// As a result, switching grammar discards unsaved edits to the mapping list and reselects
		/// the node's stored root.
		/// </summary>
		private void LoadCategoriesByGrammar()
		{
			string library = GetSelectedLibShortFile(comboBoxLibrary);
			string root = node.GetRootCategory();
			listViewMapping.Items.Clear();
			
			if (library != string.Empty)
			{
				// Root
				AbbrevDescDictionary cats = node.AllCategoriesFromGrammar(library);
				LoadDictionaryCombo(comboBoxRoot, root, cats, false);
				comboBoxRoot.Enabled = true;

				// Sought
				LoadDictionaryCombo(comboBoxSought, string.Empty, cats, false);
				comboBoxSought.Enabled = true;

				// Mappings
				List<SoughtCategoryTokenStruct> mappings = node.GetSoughtCategories();
				// A non-empty description is used as the membership test: mappings whose sought
				// category is not in the selected grammar are dropped from the list.
				foreach (SoughtCategoryTokenStruct mapping in mappings)
				{
					if (cats.GetAbbreviationDescription(mapping.Sought).Length > 0)
					{
						// Validate category is in dictionary
						listViewMapping.Items.Add(mapping.Sought).SubItems.Add(mapping.Token);
					}
				}

				ValidateChanges();
			}
			else
			{
				// With no grammar selected, the stored root is shown as the only, disabled entry.
				// No sought categories are offered and the mapping list stays empty.
				comboBoxRoot.Items.Clear();
				comboBoxRoot.Items.Add(root);
				comboBoxRoot.SelectedIndex = 0;
				comboBoxRoot.Enabled = false;

				comboBoxSought.Items.Clear();
				comboBoxSought.Enabled = false;
			}
		}

		private void OnClickButtonOpen(object sender, System.EventArgs e)
		{
			// Passes the full path of the selected grammar, not the short name used elsewhere, to
			// the external grammar editor.
			string library = GetSelectedLibPath(comboBoxLibrary);

			FendeVel.CustMan.ExternalTools external = new FendeVel.CustMan.ExternalTools();
			external.LaunchToolApplication(ExternalTools.ToolApplication.GrammarEditor, library);
		}

		private void OnValueChangedMaxMatches(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

		private void OnKeyPressMaxMatches(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			ValidateChanges();
		}

		/// <summary>
		/// The spinner's Enabled flag is the state that ApplyProperties reads for the match limit.
		/// </summary>
		private void OnCheckedChangedRadioButtonUnlimitedMatches(object sender, EventArgs e)
		{
			numericUpDownExMaxMatches.Enabled = false;
			ValidateChanges();
		}

		private void OnCheckedChangedRadioButtonLimitedMatches(object sender, EventArgs e)
		{
			numericUpDownExMaxMatches.Enabled = true;
			ValidateChanges();
		}

		private void OnSelectedIndexChangedRoot(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

		private void OnMouseHoverComboBoxRoot(object sender, EventArgs e)
		{
			AbbrevDesc item = GetSelectedDictionaryCombo(comboBoxRoot);
			if (item == null) return;

			toolTip1.SetToolTip(comboBoxRoot, item.Description);
		}

		private void OnSelectedIndexChangedSought(object sender, System.EventArgs e)
		{			
			ValidateMappingChanges();
		}

		private void OnMouseHoverComboBoxSought(object sender, EventArgs e)
		{
			AbbrevDesc item = GetSelectedDictionaryCombo(comboBoxSought);
			if (item == null) return;

			toolTip1.SetToolTip(comboBoxSought, item.Description);
		}

		private void OnSelectedIndexChangedToken(object sender, System.EventArgs e)
		{
			ValidateMappingChanges();
		}

		private void OnMouseHoverComboBoxToken(object sender, EventArgs e)
		{
			// When no token is selected, the tooltip is set to an empty string.
			string item = string.Empty;
			if (comboBoxTokens.SelectedItem != null)
				item = comboBoxTokens.SelectedItem.ToString();

			toolTip1.SetToolTip(comboBoxTokens, item);
		}

		private void OnSelectedIndexChangedMappingList(object sender, System.EventArgs e)
		{
			ValidateMappingChanges();
		}

		private void OnClickButtonAddMapping(object sender, System.EventArgs e)
		{
			// Both a sought category and a token must be selected before a row is added.
			if (comboBoxSought.SelectedItem == null || comboBoxTokens.SelectedItem == null)
				return;
			
			string sought = comboBoxSought.SelectedItem.ToString();
			string token = comboBoxTokens.SelectedItem.ToString();

			listViewMapping.Items.Add(sought).SubItems.Add(token);
			
			ValidateMappingChanges();
			ValidateChanges();
		}

		private void OnClickButtonRemoveMapping(object sender, System.EventArgs e)
		{
			if (listViewMapping.SelectedIndices.Count == 0)
				return;

			// The list has MultiSelect off, so at most one index is selected.
			int i = listViewMapping.SelectedIndices[0];
			listViewMapping.Items.RemoveAt(i);
			
			ValidateMappingChanges();
			ValidateChanges();
		}

		private void OnKeyUpListViewMapping(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Delete goes through PerformClick, which does nothing while the Remove button is
			// disabled, so the key obeys the button's enabled state.
			if (e.KeyCode == Keys.Delete)
			{
				buttonRemove.PerformClick();
				e.Handled = true;
			}
		}

		private void OnClickButtonUpMapping(object sender, System.EventArgs e)
		{
			if (listViewMapping.SelectedIndices.Count == 0)
				return;

			// The row is moved by inserting a copy at i - 1 and removing the original, which is
			// now at i + 1. For example, with A,B,C and C selected (i = 2): the insert gives
			// A,C,B,C and RemoveAt(3) gives A,C,B. This depends on Up being disabled for the first
			// row. The copy is not selected, so the later validation disables Remove, Up and Down.
			int i = listViewMapping.SelectedIndices[0];
			string sought = listViewMapping.Items[i].Text;
			string token = listViewMapping.Items[i].SubItems[1].Text;
				
			listViewMapping.Items.Insert(i - 1, sought).SubItems.Add(token);
			listViewMapping.Items.RemoveAt(i + 1);

			ValidateMappingChanges();
			ValidateChanges();
		}

		private void OnClickButtonDownMapping(object sender, System.EventArgs e)
		{
			if (listViewMapping.SelectedIndices.Count == 0)
				return;

			// Down inserts a copy at i + 2 and removes the original at i. For example, with A,B,C
			// and A selected (i = 0): the insert gives A,B,A,C and RemoveAt(0) gives B,A,C. This
			// depends on Down being disabled for the last row, where i + 2 would exceed the item
			// count.
			int i = listViewMapping.SelectedIndices[0];
			string sought = listViewMapping.Items[i].Text;
			string token = listViewMapping.Items[i].SubItems[1].Text;
				
			listViewMapping.Items.Insert(i + 2, sought).SubItems.Add(token);
			listViewMapping.Items.RemoveAt(i);
			
			ValidateMappingChanges();
			ValidateChanges();
		}

		/// <summary>
		/// Add is enabled only when both combos hold a non-empty selection other than the
		/// TreeItem_None text. Up is disabled for the first row and Down for the last, so a
		/// single-row list allows only Remove.
		/// </summary>
		public void ValidateMappingChanges()
		{
			// Validate mapping buttons
			if (comboBoxSought.SelectedItem != null &&
				comboBoxSought.SelectedItem.ToString().Length > 0 &&
				comboBoxSought.SelectedItem.ToString() != Properties.Resources.TreeItem_None &&
				comboBoxTokens.SelectedItem != null &&
				comboBoxTokens.SelectedItem.ToString().Length > 0 &&
				comboBoxTokens.SelectedItem.ToString() != Properties.Resources.TreeItem_None)
			{
				buttonAdd.Enabled = true;
			}
			else
			{
				buttonAdd.Enabled = false;
			}

			if (listViewMapping.SelectedIndices.Count > 0)
			{
				buttonRemove.Enabled = true;
			
				if (listViewMapping.SelectedIndices[0] == 0)
				{
					buttonUp.Enabled = false;
				}
				else
				{
					buttonUp.Enabled = true;
				}

				if (listViewMapping.SelectedIndices[0] == listViewMapping.Items.Count - 1)
				{
					buttonDown.Enabled = false;
				}
				else
				{
					buttonDown.Enabled = true;
				}
			}
			else
			{
				buttonRemove.Enabled = false;
				buttonUp.Enabled = false;
				buttonDown.Enabled = false;
			}
		}

		private void OnCheckedChangedElement(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

		private void OnCheckedChangedPhrase(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

		private void OnValueChangedWeight(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

		private void OnKeyPressWeight(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			ValidateChanges();
		}

		private void OnScrollResourceLimit(object sender, System.EventArgs e)
		{
			// The Scroll event covers user changes only, so the label is refreshed here and in
			// LoadProperties.
			labelResourceLimit.Text = Program.GetEnumDescription((ResourceLimit)trackBarResourceLimit.Value);

			ValidateChanges();
		}

		private void OnScrollSolutionTreeDepth(object sender, System.EventArgs e)
		{
			// Shows the depth number next to the track bar.
			labelScoreLevel.Text = trackBarScoreLevel.Value.ToString();
			ValidateChanges();
		}

		private void OnSelectedIndexChangedInputLength(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components owns toolTip1, so disposing it releases the tooltip.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Ranges and label texts set here are placeholders that LoadProperties overwrites with the
		/// node's values and the enum and level limits.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxSought = new FendeVel.Controls.ComboBoxEx();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBoxRoot = new FendeVel.Controls.ComboBoxEx();
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxLibrary = new FendeVel.Controls.ComboBoxEx();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.numericUpDownWeight = new FendeVel.Controls.NumericUpDownEx();
			this.groupBox1 = new FendeVel.Controls.TwoLineGroupBox();
			this.comboBoxInputLength = new FendeVel.Controls.ComboBoxEx();
			this.labelInputLength = new System.Windows.Forms.Label();
			this.labelResourceLimit = new System.Windows.Forms.Label();
			this.labelScoreLevel = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.trackBarScoreLevel = new System.Windows.Forms.TrackBar();
			this.trackBarResourceLimit = new System.Windows.Forms.TrackBar();
			this.comboBoxTokens = new FendeVel.Controls.ComboBoxEx();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox2 = new FendeVel.Controls.TwoLineGroupBox();
			this.radioButtonElement = new System.Windows.Forms.RadioButton();
			this.radioButtonPhrase = new System.Windows.Forms.RadioButton();
			this.numericUpDownExMaxMatches = new FendeVel.Controls.NumericUpDownEx();
			this.listViewMapping = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.twoLineGroupBox1 = new FendeVel.Controls.TwoLineGroupBox();
			this.buttonDown = new System.Windows.Forms.Button();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonRemove = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.twoLineGroupBox2 = new FendeVel.Controls.TwoLineGroupBox();
			this.radioButtonUnlimitedMatches = new System.Windows.Forms.RadioButton();
			this.radioButtonLimitedMatches = new System.Windows.Forms.RadioButton();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeight)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarScoreLevel)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarResourceLimit)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExMaxMatches)).BeginInit();
			this.twoLineGroupBox1.SuspendLayout();
			this.twoLineGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(8, 128);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(44, 13);
			this.label5.TabIndex = 5;
			this.label5.Text = "Weight:";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(14, 66);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(41, 13);
			this.label4.TabIndex = 2;
			this.label4.Text = "Token:";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(14, 23);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 13);
			this.label3.TabIndex = 0;
			this.label3.Text = "Sought category:";
			// 
			// comboBoxSought
			// 
			this.comboBoxSought.AutoShowTooltip = true;
			this.comboBoxSought.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSought.FormattingEnabled = true;
			this.comboBoxSought.Location = new System.Drawing.Point(14, 39);
			this.comboBoxSought.Name = "comboBoxSought";
			this.comboBoxSought.ReadOnly = false;
			this.comboBoxSought.Size = new System.Drawing.Size(97, 21);
			this.comboBoxSought.Sorted = true;
			this.comboBoxSought.TabIndex = 1;
			this.comboBoxSought.MouseHover += new System.EventHandler(this.OnMouseHoverComboBoxSought);
			this.comboBoxSought.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedSought);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(10, 77);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Root category:";
			// 
			// comboBoxRoot
			// 
			this.comboBoxRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxRoot.AutoShowTooltip = true;
			this.comboBoxRoot.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRoot.FormattingEnabled = true;
			this.comboBoxRoot.Location = new System.Drawing.Point(10, 93);
			this.comboBoxRoot.Name = "comboBoxRoot";
			this.comboBoxRoot.ReadOnly = false;
			this.comboBoxRoot.Size = new System.Drawing.Size(311, 21);
			this.comboBoxRoot.Sorted = true;
			this.comboBoxRoot.TabIndex = 4;
			this.comboBoxRoot.MouseHover += new System.EventHandler(this.OnMouseHoverComboBoxRoot);
			this.comboBoxRoot.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedRoot);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(10, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(52, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Grammar:";
			// 
			// comboBoxLibrary
			// 
			this.comboBoxLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxLibrary.AutoShowTooltip = true;
			this.comboBoxLibrary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxLibrary.FormattingEnabled = true;
			this.comboBoxLibrary.Location = new System.Drawing.Point(10, 25);
			this.comboBoxLibrary.Name = "comboBoxLibrary";
			this.comboBoxLibrary.ReadOnly = false;
			this.comboBoxLibrary.Size = new System.Drawing.Size(311, 21);
			this.comboBoxLibrary.Sorted = true;
			this.comboBoxLibrary.TabIndex = 1;
			this.comboBoxLibrary.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedLibrary);
			// 
			// buttonOpen
			// 
			this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOpen.Location = new System.Drawing.Point(251, 52);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(70, 23);
			this.buttonOpen.TabIndex = 2;
			this.buttonOpen.Text = "Edit...";
			this.buttonOpen.UseVisualStyleBackColor = true;
			this.buttonOpen.Click += new System.EventHandler(this.OnClickButtonOpen);
			// 
			// numericUpDownWeight
			// 
			this.numericUpDownWeight.Location = new System.Drawing.Point(55, 125);
			this.numericUpDownWeight.Name = "numericUpDownWeight";
			this.numericUpDownWeight.SafeValue = ((uint)(0u));
			this.numericUpDownWeight.Size = new System.Drawing.Size(43, 20);
			this.numericUpDownWeight.TabIndex = 6;
			this.numericUpDownWeight.ValueChanged += new System.EventHandler(this.OnValueChangedWeight);
			this.numericUpDownWeight.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressWeight);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox1.Controls.Add(this.comboBoxInputLength);
			this.groupBox1.Controls.Add(this.labelInputLength);
			this.groupBox1.Controls.Add(this.labelResourceLimit);
			this.groupBox1.Controls.Add(this.labelScoreLevel);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.trackBarScoreLevel);
			this.groupBox1.Controls.Add(this.trackBarResourceLimit);
			this.groupBox1.GroupText = "Optimization parameters";
			this.groupBox1.Location = new System.Drawing.Point(10, 501);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.ShowBottomLine = true;
			this.groupBox1.Size = new System.Drawing.Size(311, 143);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			// 
			// comboBoxInputLength
			// 
			this.comboBoxInputLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxInputLength.AutoShowTooltip = true;
			this.comboBoxInputLength.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxInputLength.FormattingEnabled = true;
			this.comboBoxInputLength.Items.AddRange(new object[] {
            "Automatic",
            "Long",
            "Short"});
			this.comboBoxInputLength.Location = new System.Drawing.Point(78, 103);
			this.comboBoxInputLength.Name = "comboBoxInputLength";
			this.comboBoxInputLength.ReadOnly = false;
			this.comboBoxInputLength.Size = new System.Drawing.Size(225, 21);
			this.comboBoxInputLength.TabIndex = 8;
			this.comboBoxInputLength.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedInputLength);
			// 
			// labelInputLength
			// 
			this.labelInputLength.AutoSize = true;
			this.labelInputLength.Location = new System.Drawing.Point(7, 106);
			this.labelInputLength.Name = "labelInputLength";
			this.labelInputLength.Size = new System.Drawing.Size(66, 13);
			this.labelInputLength.TabIndex = 7;
			this.labelInputLength.Text = "Input length:";
			// 
			// labelResourceLimit
			// 
			this.labelResourceLimit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelResourceLimit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelResourceLimit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelResourceLimit.Location = new System.Drawing.Point(237, 35);
			this.labelResourceLimit.Name = "labelResourceLimit";
			this.labelResourceLimit.Size = new System.Drawing.Size(66, 18);
			this.labelResourceLimit.TabIndex = 3;
			this.labelResourceLimit.Text = "Intensive";
			this.labelResourceLimit.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// labelScoreLevel
			// 
			this.labelScoreLevel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelScoreLevel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelScoreLevel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelScoreLevel.Location = new System.Drawing.Point(237, 76);
			this.labelScoreLevel.Name = "labelScoreLevel";
			this.labelScoreLevel.Size = new System.Drawing.Size(66, 18);
			this.labelScoreLevel.TabIndex = 6;
			this.labelScoreLevel.Text = "5";
			this.labelScoreLevel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(7, 61);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(96, 13);
			this.label6.TabIndex = 4;
			this.label6.Text = "Solution tree depth";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(7, 20);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(101, 13);
			this.label7.TabIndex = 1;
			this.label7.Text = "Parse resource limit:";
			// 
			// trackBarScoreLevel
			// 
			this.trackBarScoreLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.trackBarScoreLevel.AutoSize = false;
			this.trackBarScoreLevel.LargeChange = 1;
			this.trackBarScoreLevel.Location = new System.Drawing.Point(7, 77);
			this.trackBarScoreLevel.Minimum = 5;
			this.trackBarScoreLevel.Name = "trackBarScoreLevel";
			this.trackBarScoreLevel.Size = new System.Drawing.Size(226, 18);
			this.trackBarScoreLevel.TabIndex = 5;
			this.trackBarScoreLevel.Value = 5;
			this.trackBarScoreLevel.Scroll += new System.EventHandler(this.OnScrollSolutionTreeDepth);
			// 
			// trackBarResourceLimit
			// 
			this.trackBarResourceLimit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.trackBarResourceLimit.AutoSize = false;
			this.trackBarResourceLimit.LargeChange = 1;
			this.trackBarResourceLimit.Location = new System.Drawing.Point(7, 36);
			this.trackBarResourceLimit.Maximum = 5;
			this.trackBarResourceLimit.Name = "trackBarResourceLimit";
			this.trackBarResourceLimit.Size = new System.Drawing.Size(226, 18);
			this.trackBarResourceLimit.TabIndex = 2;
			this.trackBarResourceLimit.Scroll += new System.EventHandler(this.OnScrollResourceLimit);
			// 
			// comboBoxTokens
			// 
			this.comboBoxTokens.AutoShowTooltip = true;
			this.comboBoxTokens.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTokens.FormattingEnabled = true;
			this.comboBoxTokens.Location = new System.Drawing.Point(14, 83);
			this.comboBoxTokens.Name = "comboBoxTokens";
			this.comboBoxTokens.ReadOnly = false;
			this.comboBoxTokens.Size = new System.Drawing.Size(97, 21);
			this.comboBoxTokens.Sorted = true;
			this.comboBoxTokens.TabIndex = 3;
			this.comboBoxTokens.MouseHover += new System.EventHandler(this.OnMouseHoverComboBoxToken);
			this.comboBoxTokens.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedToken);
			// 
			// groupBox2
			// 
			this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox2.Controls.Add(this.radioButtonElement);
			this.groupBox2.Controls.Add(this.radioButtonPhrase);
			this.groupBox2.GroupText = "Search for pattern";
			this.groupBox2.Location = new System.Drawing.Point(10, 416);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.ShowBottomLine = true;
			this.groupBox2.Size = new System.Drawing.Size(311, 70);
			this.groupBox2.TabIndex = 9;
			this.groupBox2.TabStop = false;
			// 
			// radioButtonElement
			// 
			this.radioButtonElement.AutoSize = true;
			this.radioButtonElement.Location = new System.Drawing.Point(14, 19);
			this.radioButtonElement.Name = "radioButtonElement";
			this.radioButtonElement.Size = new System.Drawing.Size(84, 17);
			this.radioButtonElement.TabIndex = 0;
			this.radioButtonElement.TabStop = true;
			this.radioButtonElement.Text = "In substrings";
			this.radioButtonElement.UseVisualStyleBackColor = true;
			this.radioButtonElement.CheckedChanged += new System.EventHandler(this.OnCheckedChangedElement);
			// 
			// radioButtonPhrase
			// 
			this.radioButtonPhrase.AutoSize = true;
			this.radioButtonPhrase.Location = new System.Drawing.Point(14, 42);
			this.radioButtonPhrase.Name = "radioButtonPhrase";
			this.radioButtonPhrase.Size = new System.Drawing.Size(121, 17);
			this.radioButtonPhrase.TabIndex = 1;
			this.radioButtonPhrase.TabStop = true;
			this.radioButtonPhrase.Text = "Using the full phrase";
			this.radioButtonPhrase.UseVisualStyleBackColor = true;
			this.radioButtonPhrase.CheckedChanged += new System.EventHandler(this.OnCheckedChangedPhrase);
			// 
			// numericUpDownExMaxMatches
			// 
			this.numericUpDownExMaxMatches.Location = new System.Drawing.Point(78, 40);
			this.numericUpDownExMaxMatches.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownExMaxMatches.Name = "numericUpDownExMaxMatches";
			this.numericUpDownExMaxMatches.SafeValue = ((uint)(1u));
			this.numericUpDownExMaxMatches.Size = new System.Drawing.Size(43, 20);
			this.numericUpDownExMaxMatches.TabIndex = 2;
			this.numericUpDownExMaxMatches.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDownExMaxMatches.ValueChanged += new System.EventHandler(this.OnValueChangedMaxMatches);
			this.numericUpDownExMaxMatches.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPressMaxMatches);
			// 
			// listViewMapping
			// 
			this.listViewMapping.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listViewMapping.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2});
			this.listViewMapping.FullRowSelect = true;
			this.listViewMapping.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewMapping.Location = new System.Drawing.Point(160, 23);
			this.listViewMapping.MultiSelect = false;
			this.listViewMapping.Name = "listViewMapping";
			this.listViewMapping.ShowItemToolTips = true;
			this.listViewMapping.Size = new System.Drawing.Size(143, 109);
			this.listViewMapping.TabIndex = 8;
			this.listViewMapping.UseCompatibleStateImageBehavior = false;
			this.listViewMapping.View = System.Windows.Forms.View.Details;
			this.listViewMapping.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedMappingList);
			this.listViewMapping.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnKeyUpListViewMapping);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Sought category";
			this.columnHeader1.Width = 103;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Token";
			this.columnHeader2.Width = 79;
			// 
			// twoLineGroupBox1
			// 
			this.twoLineGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.twoLineGroupBox1.Controls.Add(this.buttonDown);
			this.twoLineGroupBox1.Controls.Add(this.buttonUp);
			this.twoLineGroupBox1.Controls.Add(this.comboBoxSought);
			this.twoLineGroupBox1.Controls.Add(this.comboBoxTokens);
			this.twoLineGroupBox1.Controls.Add(this.buttonRemove);
			this.twoLineGroupBox1.Controls.Add(this.buttonAdd);
			this.twoLineGroupBox1.Controls.Add(this.listViewMapping);
			this.twoLineGroupBox1.Controls.Add(this.label3);
			this.twoLineGroupBox1.Controls.Add(this.label4);
			this.twoLineGroupBox1.GroupText = "Category token mappings";
			this.twoLineGroupBox1.Location = new System.Drawing.Point(10, 162);
			this.twoLineGroupBox1.Name = "twoLineGroupBox1";
			this.twoLineGroupBox1.ShowBottomLine = true;
			this.twoLineGroupBox1.Size = new System.Drawing.Size(311, 144);
			this.twoLineGroupBox1.TabIndex = 7;
			this.twoLineGroupBox1.TabStop = false;
			// 
			// buttonDown
			// 
			this.buttonDown.FlatAppearance.BorderSize = 0;
			this.buttonDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonDown.Image = global::FendeVel.CustMan.Properties.Resources.down_enable;
			this.buttonDown.Location = new System.Drawing.Point(122, 85);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(25, 25);
			this.buttonDown.TabIndex = 7;
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.OnClickButtonDownMapping);
			// 
			// buttonUp
			// 
			this.buttonUp.FlatAppearance.BorderSize = 0;
			this.buttonUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonUp.Image = global::FendeVel.CustMan.Properties.Resources.up_enable;
			this.buttonUp.Location = new System.Drawing.Point(122, 63);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(25, 25);
			this.buttonUp.TabIndex = 6;
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.OnClickButtonUpMapping);
			// 
			// buttonRemove
			// 
			this.buttonRemove.FlatAppearance.BorderSize = 0;
			this.buttonRemove.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRemove.Image = global::FendeVel.CustMan.Properties.Resources.delsel;
			this.buttonRemove.Location = new System.Drawing.Point(122, 41);
			this.buttonRemove.Name = "buttonRemove";
			this.buttonRemove.Size = new System.Drawing.Size(25, 25);
			this.buttonRemove.TabIndex = 5;
			this.buttonRemove.UseVisualStyleBackColor = true;
			this.buttonRemove.Click += new System.EventHandler(this.OnClickButtonRemoveMapping);
			// 
			// buttonAdd
			// 
			this.buttonAdd.FlatAppearance.BorderSize = 0;
			this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAdd.Image = global::FendeVel.CustMan.Properties.Resources.addsel;
			this.buttonAdd.Location = new System.Drawing.Point(122, 19);
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.Size = new System.Drawing.Size(25, 25);
			this.buttonAdd.TabIndex = 4;
			this.buttonAdd.UseVisualStyleBackColor = true;
			this.buttonAdd.Click += new System.EventHandler(this.OnClickButtonAddMapping);
			// 
			// twoLineGroupBox2
			// 
			this.twoLineGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.twoLineGroupBox2.Controls.Add(this.radioButtonUnlimitedMatches);
			this.twoLineGroupBox2.Controls.Add(this.numericUpDownExMaxMatches);
			this.twoLineGroupBox2.Controls.Add(this.radioButtonLimitedMatches);
			this.twoLineGroupBox2.GroupText = "Maximum matches per pattern";
			this.twoLineGroupBox2.Location = new System.Drawing.Point(10, 326);
			this.twoLineGroupBox2.Name = "twoLineGroupBox2";
			this.twoLineGroupBox2.ShowBottomLine = true;
			this.twoLineGroupBox2.Size = new System.Drawing.Size(311, 70);
			this.twoLineGroupBox2.TabIndex = 8;
			this.twoLineGroupBox2.TabStop = false;
			// 
			// radioButtonUnlimitedMatches
			// 
			this.radioButtonUnlimitedMatches.AutoSize = true;
			this.radioButtonUnlimitedMatches.Location = new System.Drawing.Point(14, 19);
			this.radioButtonUnlimitedMatches.Name = "radioButtonUnlimitedMatches";
			this.radioButtonUnlimitedMatches.Size = new System.Drawing.Size(68, 17);
			this.radioButtonUnlimitedMatches.TabIndex = 0;
			this.radioButtonUnlimitedMatches.TabStop = true;
			this.radioButtonUnlimitedMatches.Text = "Unlimited";
			this.radioButtonUnlimitedMatches.UseVisualStyleBackColor = true;
			this.radioButtonUnlimitedMatches.CheckedChanged += new System.EventHandler(this.OnCheckedChangedRadioButtonUnlimitedMatches);
			// 
			// radioButtonLimitedMatches
			// 
			this.radioButtonLimitedMatches.AutoSize = true;
			this.radioButtonLimitedMatches.Location = new System.Drawing.Point(14, 42);
			this.radioButtonLimitedMatches.Name = "radioButtonLimitedMatches";
			this.radioButtonLimitedMatches.Size = new System.Drawing.Size(58, 17);
			this.radioButtonLimitedMatches.TabIndex = 1;
			this.radioButtonLimitedMatches.TabStop = true;
			this.radioButtonLimitedMatches.Text = "Limited";
			this.radioButtonLimitedMatches.UseVisualStyleBackColor = true;
			this.radioButtonLimitedMatches.CheckedChanged += new System.EventHandler(this.OnCheckedChangedRadioButtonLimitedMatches);
			// 
			// PropertiesFormNodePatternExtraction
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(232, 659);
			this.ClientSize = new System.Drawing.Size(333, 667);
			this.Controls.Add(this.twoLineGroupBox2);
			this.Controls.Add(this.numericUpDownWeight);
			this.Controls.Add(this.comboBoxRoot);
			this.Controls.Add(this.comboBoxLibrary);
			this.Controls.Add(this.twoLineGroupBox1);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonOpen);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodePatternExtraction";
			this.Text = "Extraction Pattern";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeight)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarScoreLevel)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarResourceLimit)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownExMaxMatches)).EndInit();
			this.twoLineGroupBox1.ResumeLayout(false);
			this.twoLineGroupBox1.PerformLayout();
			this.twoLineGroupBox2.ResumeLayout(false);
			this.twoLineGroupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
