/*
 * Provides a properties panel for an embedded tokenize node, where the user picks the named
 * definition it embeds, the kind of that definition (extraction or parse), and whether parsed
 * input is allowed. The constructor caches whether the node permits extraction definitions. That
 * flag drives SetControlVisibility, which hides the type combo and moves the lower controls up
 * when extraction is not permitted. The same flag drives UpdateEmbeddedDefnNameControl, which
 * fills the definition-name combo. CheckBeforeApplyProperties asks the user to confirm a change of
 * name or kind. ApplyProperties then either replaces the definition and raises OnDefinitionReload,
 * or updates only the parsed-input flag.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Controls;
using FendeVel.Foundation;
using FendeVel.Scripting;
using Message = FendeVel.Windows.Forms.PopupMessageBox;

namespace FendeVel.CustMan
{
	/// <summary>
	/// Summary description for PropertiesFormNodeEmbedDefinitionTokenize.
	/// </summary>
	public class PropertiesFormNodeEmbedDefinitionTokenize : PropertiesFormBase
	{
        /// <summary>
        /// LoadProperties binds the type combo to these values. None means no definition is
        /// embedded.
        /// </summary>
        private enum EmbedType { None, Parse, Extraction };

        private System.ComponentModel.IContainer components;
		#region W.B. properties
		private System.Windows.Forms.CheckBox checkBoxAllowParsed;
		private System.Windows.Forms.Label labelDefn;
		private ComboBoxEx comboBoxDefinition;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Label labelEmbeddedDefnType;
        private ComboBoxEx comboBoxEmbedDefnType;
        #endregion
	
		// Instance
		private DefNodeEmbedDefinitionTokenize node;
        /// <summary>
        /// Read once in the constructor. When false, the type combo is hidden and its selection
        /// does not affect which definitions are listed.
        /// </summary>
        bool allowExtractionDef;

        #region PropertiesFormBase
		public override object GetObject()
		{
			return node;
		}


		/// <summary>
		/// Constructor.
		/// </summary>
		public PropertiesFormNodeEmbedDefinitionTokenize(DefNodeEmbedDefinitionTokenize n)
		{
			InitializeComponent();
			
			node = n;
            allowExtractionDef = n.AllowExtractionAsTokenizeDefinition();
        }

        public override void LoadProperties(bool isreadonly)
        {
            // Must run before the combos are filled, because it also sets the label and check box
            // texts for the chosen mode.
            SetControlVisibility();

            string defn = string.Empty;
            // Fills defn with the stored definition name through the ref parameter, and returns
            // whether that definition is an extraction definition.
            bool isExtractionDefn = node.GetTokenizeDefinition(ref defn);
            // Binding the enum replaces the designer's string items. Sorted is cleared so the list
            // keeps the enum's declared order.
            comboBoxEmbedDefnType.DataSource = Enum.GetValues(typeof(EmbedType));
            comboBoxEmbedDefnType.Sorted = false;
            
            if (allowExtractionDef)
            {
                // An empty stored name maps to None. Otherwise the stored kind picks Extraction or
                // Parse.
                if (defn.Length == 0)
                    comboBoxEmbedDefnType.SelectedItem = EmbedType.None;
                else if (isExtractionDefn)
                    comboBoxEmbedDefnType.SelectedItem = EmbedType.Extraction;
                else
                    comboBoxEmbedDefnType.SelectedItem = EmbedType.Parse;
            }
            // Runs after the type is selected so the name combo lists the right kind and
            // preselects the stored name. The type-change handler passes null instead.
            UpdateEmbeddedDefnNameControl(defn);
			
            // read properties
			this.checkBoxAllowParsed.Checked = node.GetAllowParsedInput();
        }

        public override void SetReadOnly()
        {
            checkBoxAllowParsed.AutoCheck = false;
            comboBoxDefinition.ReadOnly = true;
            // Editing opens another definition, so the button is disabled rather than merely
            // ignored.
            this.btnEdit.Enabled = false;
        }

        public override void ValidateChanges()
        {
            string definitionName = GetSelectedStringsCombo(comboBoxDefinition);
            // An empty name fails validation only when the node does not allow being empty.
            if (definitionName == string.Empty && !node.GetCanBeEmpty())
            {
                OnValidationFailed(Properties.Resources.EmbedDefnNameRequired);
                return;
            }
            OnValidationSuccess();
        }

        /// <summary>
        /// Pre-checks to see the apply is OK.
        /// </summary>
        public override bool CheckBeforeApplyProperties()
        {
            // assume to be valid
            bool result = true;

            string definitionName = GetSelectedStringsCombo(comboBoxDefinition);
            // The kind comes from the combo, so switching between Parse and Extraction counts as a
            // change even if the name stays the same.
            bool isExtractionDefn = ((EmbedType)comboBoxEmbedDefnType.SelectedItem) == EmbedType.Extraction;
            
            string origDefnName = string.Empty;
            bool origIsExtractionDefn = node.GetTokenizeDefinition(ref origDefnName);

            // check if change definitions
            if (origDefnName != definitionName || origIsExtractionDefn != isExtractionDefn)
            {
                // Answering No returns false so the caller skips ApplyProperties.
                DialogResult answer = Message.YesNoQuestion(Properties.Resources.ChangeEmbedTokenizeDefn);
                if (answer == DialogResult.No)
                {
                    result = false;
                }
            }

            return result;
        }

		public override void ApplyProperties()
		{
			
            string definitionName = GetSelectedStringsCombo(comboBoxDefinition);
            bool isExtractionDefn = ((EmbedType)comboBoxEmbedDefnType.SelectedItem) == EmbedType.Extraction;
            string origDefnName = string.Empty;
            bool origIsExtractionDefn = node.GetTokenizeDefinition(ref origDefnName);
            
            // changing defn
			if (origDefnName != definitionName || origIsExtractionDefn != isExtractionDefn)
			{
                // The new definition carries the current allow-parsed flag. The early return skips
                // the separate flag update and OnObjectChanged, leaving notification to
                // OnDefinitionReload.
                node.SetTokenizeDefinition(isExtractionDefn, definitionName, checkBoxAllowParsed.Checked);
                OnDefinitionReload(node.GetDefinition());
                return;
            }

            // change allow parsed input
            if (node.GetAllowParsedInput() != checkBoxAllowParsed.Checked)
            {
                node.SetAllowParsedInput(checkBoxAllowParsed.Checked);
                // Raised before OnObjectChanged so listeners see the flag change first.
                OnAllowParsedInputChanged(this, new EventArgs());
            }
			OnObjectChanged(node);
		}

        #endregion

        private void OnSelectedIndexChangedComboBoxDefinition(object sender, System.EventArgs e)
        {
            ComboBox combo = (ComboBox) sender;
            // With the none entry selected there is no definition to parse with, so parsed input
            // is cleared and locked.
            if ((string)combo.SelectedItem == Properties.Resources.TreeItem_None)
            {
                checkBoxAllowParsed.Enabled = false;
                checkBoxAllowParsed.Checked = false;
            }
            else
            {
                checkBoxAllowParsed.Enabled = true;
            }
            ValidateChanges();
        }

        private void OnCheckChangedCheckBoxAllowParsed(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

        private void btnEdit_Click(object sender, System.EventArgs e)
        {
            string defName = GetSelectedStringsCombo(comboBoxDefinition);
            // Does nothing when no definition is selected.
            if (!string.IsNullOrEmpty(defName))
            {
                EditDefinitionArgs args = new EditDefinitionArgs();

                args.DefinitionName = defName;
                bool isExtractionDefn = ((EmbedType)comboBoxEmbedDefnType.SelectedItem) == EmbedType.Extraction;
                // The kind is taken from the combo rather than the node, so the editor opens the
                // definition the user has currently chosen.
                args.DefinitionType = isExtractionDefn ? DefinitionType.DEFINITION_EXTRACTION : DefinitionType.DEFINITION_PARSE;
                // The locale comes from the definition that owns this node.
                args.BaseLocale = node.GetDefinition().GetLocale();

                OnEditDefinition(args);
            }
        }

        private void comboBoxEmbedDefnType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Passing null reloads the name list for the new kind with no name preselected.
            UpdateEmbeddedDefnNameControl(null);
        }

        private void UpdateEmbeddedDefnNameControl(string definition)
        {
            // Ensures a selection exists so the casts below do not fail.
            if (comboBoxEmbedDefnType.SelectedItem == null)
                comboBoxEmbedDefnType.SelectedItem = EmbedType.None;

            bool allowEmpty = true;
            bool isExtractionType = false;
            // OK we don't always the current def node definition type, so better look at the combo box
            if (allowExtractionDef)
            {
                // allowEmpty here means "show a list". It is always true when extraction is not
                // allowed. Otherwise it is false only for None: Parse lists parse definitions,
                // Extraction lists extraction definitions, and None leaves the combo empty and
                // disabled.
                allowEmpty = (EmbedType)comboBoxEmbedDefnType.SelectedItem != EmbedType.None;
                isExtractionType = (EmbedType)comboBoxEmbedDefnType.SelectedItem == EmbedType.Extraction;
            }
            StringCollection list;
            if (allowEmpty)
                list = node.AllDefinitions(isExtractionType);
            else
                list = new StringCollection();
            if (definition == null)
                definition = "";
            if (allowEmpty)
            {
                comboBoxDefinition.Enabled = true;
                // The node's can-be-empty setting is forwarded to the base helper along with the
                // list and the name to select.
                LoadStringsCombo(comboBoxDefinition, definition, list, node.GetCanBeEmpty());
            }
            else
                comboBoxDefinition.Enabled = false;
        }
        private void SetControlVisibility()
        {
            if (allowExtractionDef)
            {
                comboBoxEmbedDefnType.Visible = true;
                labelEmbeddedDefnType.Visible = true;
                labelDefn.Text = Properties.Resources.LabelEmbeddedTokenizeDefnDropdown;
                checkBoxAllowParsed.Text = Properties.Resources.LabelAllowTokenizedCheckbox;
                this.Text = Properties.Resources.LabelPropertiesFormEmbeddedTokenizeNode;
            }
            else
            {
                comboBoxEmbedDefnType.Visible = false;
                labelEmbeddedDefnType.Visible = false;
                labelDefn.Text = Properties.Resources.LabelEmbeddedParseDefnDropdown;
                checkBoxAllowParsed.Text = Properties.Resources.LabelAllowParsedCheckbox;
                this.Text = Properties.Resources.LabelPropertiesFormEmbeddedParseNode;
                // With the designer positions, the name combo is at 107 and the type combo at 46,
                // so shiftUp is 61 and the name combo moves up to 46. A later call computes 0, so
                // repeated loads do not shift the controls again.
                int shiftUp = comboBoxDefinition.Top - comboBoxEmbedDefnType.Top;
                comboBoxDefinition.Top -= shiftUp;
                labelDefn.Top -= shiftUp;
                btnEdit.Top -= shiftUp;
                checkBoxAllowParsed.Top -= shiftUp;
            }
        }

		#region Windows Form Designer generated code


        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit dispose, not from a finalizer.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.comboBoxDefinition = new ComboBoxEx();
            this.labelDefn = new System.Windows.Forms.Label();
            this.checkBoxAllowParsed = new System.Windows.Forms.CheckBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.comboBoxEmbedDefnType = new ComboBoxEx();
            this.labelEmbeddedDefnType = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBoxDefinition
            // 
            this.comboBoxDefinition.AutoShowTooltip = true;
            this.comboBoxDefinition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefinition.FormattingEnabled = true;
            this.comboBoxDefinition.Location = new System.Drawing.Point(12, 107);
            this.comboBoxDefinition.Name = "comboBoxDefinition";
            this.comboBoxDefinition.ReadOnly = false;
            this.comboBoxDefinition.Size = new System.Drawing.Size(221, 21);
            this.comboBoxDefinition.Sorted = true;
            this.comboBoxDefinition.TabIndex = 1;
            this.comboBoxDefinition.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboBoxDefinition);
            this.comboBoxDefinition.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // labelDefn
            // 
            this.labelDefn.AutoSize = true;
            this.labelDefn.Location = new System.Drawing.Point(9, 91);
            this.labelDefn.Name = "labelDefn";
            this.labelDefn.Size = new System.Drawing.Size(54, 13);
            this.labelDefn.TabIndex = 0;
            this.labelDefn.Text = "Definition:";
            // 
            // checkBoxAllowParsed
            // 
            this.checkBoxAllowParsed.AutoSize = true;
            this.checkBoxAllowParsed.Location = new System.Drawing.Point(12, 172);
            this.checkBoxAllowParsed.Name = "checkBoxAllowParsed";
            this.checkBoxAllowParsed.Size = new System.Drawing.Size(140, 17);
            this.checkBoxAllowParsed.TabIndex = 3;
            this.checkBoxAllowParsed.Text = "Allow \"Tokenized\" input";
            this.checkBoxAllowParsed.UseVisualStyleBackColor = true;
            this.checkBoxAllowParsed.CheckedChanged += new System.EventHandler(this.OnCheckChangedCheckBoxAllowParsed);
            // 
            // btnEdit
            // 
            this.btnEdit.Anchor = ((AnchorStyles)(AnchorStyles.Top | AnchorStyles.Right));
            this.btnEdit.Location = new System.Drawing.Point(163, 134);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(70, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "Edit...";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // comboBoxEmbedDefnType
            // 
            this.comboBoxEmbedDefnType.AutoShowTooltip = true;
            this.comboBoxEmbedDefnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEmbedDefnType.FormattingEnabled = true;
            this.comboBoxEmbedDefnType.Items.AddRange(new object[] {
            "Extraction",
            "None",
            "Parse"});
            this.comboBoxEmbedDefnType.Location = new System.Drawing.Point(12, 46);
            this.comboBoxEmbedDefnType.Name = "comboBoxEmbedDefnType";
            this.comboBoxEmbedDefnType.ReadOnly = false;
            this.comboBoxEmbedDefnType.Size = new System.Drawing.Size(221, 21);
            this.comboBoxEmbedDefnType.Sorted = true;
            this.comboBoxEmbedDefnType.TabIndex = 4;
            this.comboBoxEmbedDefnType.SelectedIndexChanged += new System.EventHandler(this.comboBoxEmbedDefnType_SelectedIndexChanged);
            this.comboBoxEmbedDefnType.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // 
            // labelEmbeddedDefnType
            // 
            this.labelEmbeddedDefnType.AutoSize = true;
            this.labelEmbeddedDefnType.Location = new System.Drawing.Point(9, 28);
            this.labelEmbeddedDefnType.Name = "labelEmbeddedDefnType";
            this.labelEmbeddedDefnType.Size = new System.Drawing.Size(77, 13);
            this.labelEmbeddedDefnType.TabIndex = 5;
            this.labelEmbeddedDefnType.Text = "Definition type:";
            // 
            // PropertiesFormNodeEmbedDefinitionTokenize
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(152, 95);
            this.ClientSize = new System.Drawing.Size(241, 201);
            this.Controls.Add(this.labelEmbeddedDefnType);
            this.Controls.Add(this.comboBoxEmbedDefnType);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.checkBoxAllowParsed);
            this.Controls.Add(this.comboBoxDefinition);
            this.Controls.Add(this.labelDefn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeEmbedDefinitionTokenize";
            this.Text = "Tokenization";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
