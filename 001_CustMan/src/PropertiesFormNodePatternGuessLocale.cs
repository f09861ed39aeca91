/*
 * Properties panel for a DefNodePatternGuessLocale, editing its grammar, root and sought
 * categories, substring versus full-phrase search, likelihood and stop flag. LoadProperties fills
 * the controls from the node, and each wired control change re-runs ValidateChanges.
 * ApplyProperties writes every value back through node.Set and then raises OnObjectChanged. A
 * grammar change reloads both category lists from that grammar, and with no grammar selected the
 * lists show only the node's stored values and are disabled.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;

namespace FendeVel.CustMan
{
    public class PropertiesFormNodePatternGuessLocale : PropertiesFormBase
    {
        #region Controls and Component

        /// <summary>
        /// Owns toolTip1, so disposing components also releases the tooltip.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonOpen;
        private FendeVel.Controls.ComboBoxEx comboBoxLibrary;
        private System.Windows.Forms.Label label1;
        private FendeVel.Controls.TwoLineGroupBox groupBox2;
        private System.Windows.Forms.RadioButton radioButtonElement;
        private System.Windows.Forms.RadioButton radioButtonPhrase;
        private System.Windows.Forms.Label label5;
        private FendeVel.Controls.ComboBoxEx comboBoxSought;
        private FendeVel.Controls.ComboBoxEx comboBoxRoot;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox checkBoxStopFlag;
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>
        /// Holds enum descriptions, not enum values; ApplyProperties converts the selected text
        /// back.
        /// </summary>
        private FendeVel.Controls.ComboBoxEx comboBoxLikelihood;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Creates and lays out the controls, registers the tooltip with components, and hooks each
        /// editable control's change event to a handler that re-validates.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.comboBoxLibrary = new FendeVel.Controls.ComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new FendeVel.Controls.TwoLineGroupBox();
            this.radioButtonElement = new System.Windows.Forms.RadioButton();
            this.radioButtonPhrase = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.comboBoxSought = new FendeVel.Controls.ComboBoxEx();
            this.comboBoxRoot = new FendeVel.Controls.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBoxStopFlag = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.comboBoxLikelihood = new FendeVel.Controls.ComboBoxEx();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            //
            // buttonOpen
            //
            this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOpen.Location = new System.Drawing.Point(162, 52);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(70, 23);
            this.buttonOpen.TabIndex = 2;
            this.buttonOpen.Text = "Edit...";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.OnClickButtonOpen);
            //
            // comboBoxLibrary
            //
            this.comboBoxLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLibrary.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLibrary.FormattingEnabled = true;
            this.comboBoxLibrary.Location = new System.Drawing.Point(12, 25);
            this.comboBoxLibrary.Name = "comboBoxLibrary";
            this.comboBoxLibrary.Size = new System.Drawing.Size(225, 21);
            this.comboBoxLibrary.Sorted = true;
            this.comboBoxLibrary.TabIndex = 1;
            this.comboBoxLibrary.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedLibrary);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(52, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Grammar:";
            //
            // groupBox2
            //
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.radioButtonElement);
            this.groupBox2.Controls.Add(this.radioButtonPhrase);
            this.groupBox2.GroupText = "Search for pattern";
            this.groupBox2.Location = new System.Drawing.Point(12, 243);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(225, 70);
            this.groupBox2.TabIndex = 10;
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
            // label5
            //
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 210);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(58, 13);
            this.label5.TabIndex = 8;
            this.label5.Text = "Likelihood:";
            //
            // comboBoxSought
            //
            this.comboBoxSought.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxSought.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxSought.FormattingEnabled = true;
            this.comboBoxSought.Location = new System.Drawing.Point(12, 139);
            this.comboBoxSought.Name = "comboBoxSought";
            this.comboBoxSought.Size = new System.Drawing.Size(225, 21);
            this.comboBoxSought.Sorted = true;
            this.comboBoxSought.TabIndex = 6;
            this.comboBoxSought.MouseHover += new System.EventHandler(this.OnMouseHoverComboBoxSought);
            this.comboBoxSought.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedSought);
            //
            // comboBoxRoot
            //
            this.comboBoxRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRoot.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRoot.FormattingEnabled = true;
            this.comboBoxRoot.Location = new System.Drawing.Point(12, 97);
            this.comboBoxRoot.Name = "comboBoxRoot";
            this.comboBoxRoot.Size = new System.Drawing.Size(225, 21);
            this.comboBoxRoot.Sorted = true;
            this.comboBoxRoot.TabIndex = 4;
            this.comboBoxRoot.MouseHover += new System.EventHandler(this.OnMouseHoverComboBoxRoot);
            this.comboBoxRoot.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedRoot);
            //
            // label3
            //
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Sought category:";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 81);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Root category:";
            //
            // checkBoxStopFlag
            //
            this.checkBoxStopFlag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBoxStopFlag.Location = new System.Drawing.Point(12, 167);
            this.checkBoxStopFlag.Name = "checkBoxStopFlag";
            this.checkBoxStopFlag.Size = new System.Drawing.Size(225, 35);
            this.checkBoxStopFlag.TabIndex = 7;
            this.checkBoxStopFlag.Text = "Stop searching if this pattern is found";
            this.checkBoxStopFlag.UseVisualStyleBackColor = true;
            this.checkBoxStopFlag.CheckedChanged += new System.EventHandler(this.OnCheckedChangedStopFlag);
            //
            // comboBoxLikelihood
            //
            this.comboBoxLikelihood.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLikelihood.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxLikelihood.FormattingEnabled = true;
            this.comboBoxLikelihood.Location = new System.Drawing.Point(76, 207);
            this.comboBoxLikelihood.Name = "comboBoxLikelihood";
            this.comboBoxLikelihood.Size = new System.Drawing.Size(161, 21);
            this.comboBoxLikelihood.TabIndex = 9;
            this.comboBoxLikelihood.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedLikelihood);
            //
            // PropertiesFormNodePatternGuessLocale
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(177, 322);
            this.ClientSize = new System.Drawing.Size(249, 383);
            this.Controls.Add(this.comboBoxLikelihood);
            this.Controls.Add(this.checkBoxStopFlag);
            this.Controls.Add(this.comboBoxSought);
            this.Controls.Add(this.comboBoxRoot);
            this.Controls.Add(this.comboBoxLibrary);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodePatternGuessLocale";
            this.Text = "PropertiesFormNodePatternGuessLocale";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        DefNodePatternGuessLocale node;

        public override object GetObject()
        {
            return node;
        }
        public PropertiesFormNodePatternGuessLocale(DefNodePatternGuessLocale n)
        {
            InitializeComponent();
            node = n;
        }
        /// <summary>
        /// The grammar list must be filled before LoadCategoriesByGrammar, which reads the selected
        /// grammar to fill the category lists.
        /// </summary>
        public override void LoadProperties(bool isreadonly)
        {
            string selectedlibrary = node.GetGrammar();
            LoadLibs(node.GetDefinition().GetLocale(), this.comboBoxLibrary, selectedlibrary, VaultFileType.Grammar, isreadonly);
            LoadCategoriesByGrammar();
            this.radioButtonElement.Checked = node.GetElementFlag();
            // Exactly one radio button is checked: the element flag true selects substrings, false
            // selects the full phrase.
            this.radioButtonPhrase.Checked = !node.GetElementFlag();

            // Items go in from ALWAYS to NEVER, and this combo is not sorted, so that order is
            // what the user sees.
            this.comboBoxLikelihood.Items.Add(Program.GetEnumDescription(LocalePatternLikelihood.LOCALE_PATTERN_LIKELIHOOD_ALWAYS));
            this.comboBoxLikelihood.Items.Add(Program.GetEnumDescription(LocalePatternLikelihood.LOCALE_PATTERN_LIKELIHOOD_VERY_HIGH));
            this.comboBoxLikelihood.Items.Add(Program.GetEnumDescription(LocalePatternLikelihood.LOCALE_PATTERN_LIKELIHOOD_HIGH));
            this.comboBoxLikelihood.Items.Add(Program.GetEnumDescription(LocalePatternLikelihood.LOCALE_PATTERN_LIKELIHOOD_MEDIUM));
            this.comboBoxLikelihood.Items.Add(Program.GetEnumDescription(LocalePatternLikelihood.LOCALE_PATTERN_LIKELIHOOD_LOW));
            this.comboBoxLikelihood.Items.Add(Program.GetEnumDescription(LocalePatternLikelihood.LOCALE_PATTERN_LIKELIHOOD_VERY_LOW));
            this.comboBoxLikelihood.Items.Add(Program.GetEnumDescription(LocalePatternLikelihood.LOCALE_PATTERN_LIKELIHOOD_NEVER));

            // Selection matches by text, so it works only because the same GetEnumDescription
            // produced the item strings.
            this.comboBoxLikelihood.SelectedItem = Program.GetEnumDescription(node.GetLikelihood());
            this.checkBoxStopFlag.Checked = node.GetStopFlag();

        }
        /// <summary>
        /// AutoCheck false keeps the check box and radio buttons showing their values while
        /// ignoring clicks; the grammar combo's read-only state is not changed here.
        /// </summary>
        public override void SetReadOnly()
        {
            this.buttonOpen.Enabled = false;
            this.comboBoxRoot.ReadOnly = true;
            this.comboBoxSought.ReadOnly = true;
            this.checkBoxStopFlag.AutoCheck = false;
            this.comboBoxLikelihood.ReadOnly = true;
            this.radioButtonElement.AutoCheck = false;
            this.radioButtonPhrase.AutoCheck = false;
        }
        /// <summary>
        /// Checks run in order grammar, root, sought and stop at the first failure, so only one
        /// message is reported; likelihood and flags are not checked.
        /// </summary>
        public override void ValidateChanges()
        {
            string si = this.GetSelectedLibShortFile(this.comboBoxLibrary);
            // An empty short file name means no grammar is selected.
            if (si == String.Empty)
            {
                this.OnValidationFailed("A grammar is required");
                return;
            }
            AbbrevDesc rootc = this.GetSelectedDictionaryCombo(this.comboBoxRoot);
            if (rootc == null)
            {
                this.OnValidationFailed("A root category is required");
                return;
            }
            AbbrevDesc soughtc = this.GetSelectedDictionaryCombo(this.comboBoxSought);
            if (soughtc == null)
            {
                this.OnValidationFailed("A sought category is required");
                return;
            }
            this.OnValidationSuccess();
        }
        /// <summary>
        /// Relies on a prior successful ValidateChanges, since the root and sought selections are
        /// dereferenced without null checks.
        /// </summary>
        public override void ApplyProperties()
        {
            CheckSelectedLibLocale(comboBoxLibrary, node, node.GetGrammar());
            string gram = this.GetSelectedLibShortFile(this.comboBoxLibrary);
            AbbrevDesc rootc = this.GetSelectedDictionaryCombo(this.comboBoxRoot);
            AbbrevDesc soughtc = this.GetSelectedDictionaryCombo(this.comboBoxSought);
            // Maps the selected description back to its LocalePatternLikelihood, reversing the
            // mapping used in LoadProperties.
            LocalePatternLikelihood lptl = (LocalePatternLikelihood)Program.GetDescriptionEnum((string)this.comboBoxLikelihood.SelectedItem, typeof(LocalePatternLikelihood));
            // Arguments are grammar file, root abbreviation, sought abbreviation, element flag,
            // likelihood and stop flag, in that order.
            this.node.Set(
                gram,
                rootc.Abbreviation,
                soughtc.Abbreviation,
                this.radioButtonElement.Checked,
                lptl,
                this.checkBoxStopFlag.Checked);
            // Raised after Set so listeners see the updated node.
            this.OnObjectChanged(this.node);
        }

        /// <summary>
        /// Both category lists come from the same grammar dictionary, each preselecting the node's
        /// stored abbreviation.
        /// </summary>
        private void LoadCategoriesByGrammar()
        {
            string grammar = this.GetSelectedLibShortFile(this.comboBoxLibrary);
            string r = this.node.GetRootCategory();
            string s = this.node.GetSoughtCategory();
            if (grammar != String.Empty)
            {
                AbbrevDescDictionary categories = node.AllCategoriesFromGrammar(grammar);
                this.LoadDictionaryCombo(this.comboBoxRoot, r, categories, false);
                this.comboBoxRoot.Enabled = true;
                this.LoadDictionaryCombo(this.comboBoxSought, s, categories, false);
                this.comboBoxSought.Enabled = true;
            }
            else
            {
                // With no grammar, each list holds just the stored value, selected and disabled,
                // so it stays visible but cannot be changed.
                this.comboBoxRoot.Items.Clear();
                this.comboBoxRoot.Items.Add(r);
                this.comboBoxRoot.SelectedIndex = 0;
                this.comboBoxRoot.Enabled = false;
                this.comboBoxSought.Items.Clear();
                this.comboBoxSought.Items.Add(s);
                this.comboBoxSought.SelectedIndex = 0;
                this.comboBoxSought.Enabled = false;
            }
        }

        private void OnSelectedIndexChangedLibrary(object sender, EventArgs e)
        {
            // Validation runs before the reload, so its category checks see the lists from the
            // previous grammar.
            this.ValidateChanges();
            this.LoadCategoriesByGrammar();
        }
        private void OnClickButtonOpen(object sender, EventArgs e)
        {
            // The selected grammar's path is handed to the grammar editor tool.
            string filepath = GetSelectedLibPath(this.comboBoxLibrary);
            ExternalTools et = new ExternalTools();
            et.LaunchToolApplication(ExternalTools.ToolApplication.GrammarEditor, filepath);
        }
        private void OnSelectedIndexChangedRoot(object sender, EventArgs e)
        {
            this.ValidateChanges();
        }
        private void OnSelectedIndexChangedSought(object sender, EventArgs e)
        {
            this.ValidateChanges();
        }
        private void OnCheckedChangedElement(object sender, EventArgs e)
        {
            this.ValidateChanges();
        }
        private void OnCheckedChangedPhrase(object sender, EventArgs e)
        {
            this.ValidateChanges();
        }
        private void OnValueChangedWeight(object sender, EventArgs e)
        {
            this.ValidateChanges();
        }
        private void OnKeyPressWeight(object sender, KeyPressEventArgs e)
        {
            this.ValidateChanges();
        }
        private void OnCheckedChangedStopFlag(object sender, EventArgs e)
        {
            this.ValidateChanges();
        }

        private void OnMouseHoverComboBoxRoot(object sender, EventArgs e)
        {
            AbbrevDesc a = this.GetSelectedDictionaryCombo(this.comboBoxRoot);
            if (a == null)
                return;
            // With no category selected the early return leaves any earlier tooltip text in place.
            this.toolTip1.SetToolTip(this.comboBoxRoot, a.Description);
        }

        private void OnMouseHoverComboBoxSought(object sender, EventArgs e)
        {
            AbbrevDesc a = this.GetSelectedDictionaryCombo(this.comboBoxSought);
            if (a == null)
                return;
            this.toolTip1.SetToolTip(this.comboBoxSought, a.Description);
        }

        private void OnSelectedIndexChangedLikelihood(object sender, EventArgs e)
        {
            this.ValidateChanges();
        }

        /// <summary>
        /// Reloads the grammar list, keeping the current selection and the combo's current
        /// read-only state.
        /// </summary>
        public override void RefreshFiles()
        {
            string selectedfile = this.GetSelectedLibShortFile(this.comboBoxLibrary);
            this.LoadLibs(node.GetDefinition().GetLocale(), this.comboBoxLibrary, selectedfile, VaultFileType.Grammar, this.comboBoxLibrary.ReadOnly);
        }
    }
}
