/*
 * Edits a preprocessing-scheme node in a property panel. The constructor keeps the node,
 * LoadProperties copies the node's library, element flag, case flag and, when used, output case
 * into the controls, and ApplyProperties writes them back and raises OnObjectChanged. Every
 * control change runs ValidateChanges, which fails only when no scheme is selected. The Edit
 * button opens the selected scheme in the scheme editor, and RefreshFiles reloads the scheme list
 * while keeping the current selection.
 */
using System;
using System.Windows.Forms;

namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibSchemePreprocessing : PropertiesFormBase {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox checkBoxCaseSens;
        private System.Windows.Forms.Label label1;
        private FendeVel.Controls.ComboBoxEx comboBoxLibrary;
        private System.Windows.Forms.RadioButton radioButtonElement;
        private System.Windows.Forms.RadioButton radioButtonPhrase;
        private FendeVel.Controls.ComboBoxEx comboBoxOutputCase;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonOpen;
        private FendeVel.Controls.TwoLineGroupBox groupBox1;
        private BlueFusionPP.DefNodeLibSchemePreprocessing node;
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.checkBoxCaseSens = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxLibrary = new FendeVel.Controls.ComboBoxEx();
            this.radioButtonElement = new System.Windows.Forms.RadioButton();
            this.radioButtonPhrase = new System.Windows.Forms.RadioButton();
            this.comboBoxOutputCase = new FendeVel.Controls.ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.groupBox1 = new FendeVel.Controls.TwoLineGroupBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxCaseSens
            // 
            this.checkBoxCaseSens.AutoSize = true;
            this.checkBoxCaseSens.Location = new System.Drawing.Point(10, 168);
            this.checkBoxCaseSens.Name = "checkBoxCaseSens";
            this.checkBoxCaseSens.Size = new System.Drawing.Size(172, 17);
            this.checkBoxCaseSens.TabIndex = 4;
            this.checkBoxCaseSens.Text = "Case  sensitive scheme lookup";
            this.checkBoxCaseSens.UseVisualStyleBackColor = true;
            this.checkBoxCaseSens.CheckedChanged += new System.EventHandler(this.OnCheckChangedCheckboxCaseSensitive);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Scheme:";
            // 
            // comboBoxLibrary
            // 
            this.comboBoxLibrary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxLibrary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLibrary.FormattingEnabled = true;
            this.comboBoxLibrary.Location = new System.Drawing.Point(10, 27);
            this.comboBoxLibrary.Name = "comboBoxLibrary";
            this.comboBoxLibrary.Size = new System.Drawing.Size(207, 21);
            this.comboBoxLibrary.Sorted = true;
            this.comboBoxLibrary.TabIndex = 1;
            this.comboBoxLibrary.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedLibrary);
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
            this.radioButtonElement.CheckedChanged += new System.EventHandler(this.OnCheckChangedRadioElement);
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
            this.radioButtonPhrase.CheckedChanged += new System.EventHandler(this.OnCheckChangedRadioPhrase);
            // 
            // comboBoxOutputCase
            // 
            this.comboBoxOutputCase.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxOutputCase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputCase.FormattingEnabled = true;
            this.comboBoxOutputCase.Location = new System.Drawing.Point(10, 217);
            this.comboBoxOutputCase.Name = "comboBoxOutputCase";
            this.comboBoxOutputCase.Size = new System.Drawing.Size(207, 21);
            this.comboBoxOutputCase.Sorted = true;
            this.comboBoxOutputCase.TabIndex = 6;
            this.comboBoxOutputCase.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboOutputCase);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(10, 201);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Output case:";
            // 
            // buttonOpen
            // 
            this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonOpen.Location = new System.Drawing.Point(145, 54);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(70, 23);
            this.buttonOpen.TabIndex = 2;
            this.buttonOpen.Text = "Edit...";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.OnClickButtonOpen);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.radioButtonElement);
            this.groupBox1.Controls.Add(this.radioButtonPhrase);
            this.groupBox1.GroupText = "Apply scheme";
            this.groupBox1.Location = new System.Drawing.Point(10, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(207, 70);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // PropertiesFormNodeLibSchemePreprocessing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(203, 200);
            this.ClientSize = new System.Drawing.Size(227, 284);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.comboBoxOutputCase);
            this.Controls.Add(this.checkBoxCaseSens);
            this.Controls.Add(this.comboBoxLibrary);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeLibSchemePreprocessing";
            this.Text = "Preprocessing Scheme";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public override object GetObject() {
            return node;
        }

        public PropertiesFormNodeLibSchemePreprocessing(BlueFusionPP.DefNodeLibSchemePreprocessing n) {
            InitializeComponent();
            this.node = n;
        }
        public override void LoadProperties(bool isreadonly) {
            string file = node.GetLibrary();
            // Fills the scheme list from files for the node definition's locale and selects the
            // node's current library file.
            LoadLibs(node.GetDefinition().GetLocale(), comboBoxLibrary, file, PropertiesFormBase.VaultFileType.Scheme, isreadonly);

            this.radioButtonElement.Checked = node.GetElementFlag();
            // Both radio buttons come from one flag, so exactly one of them is checked;
            // ApplyProperties stores only the Element button's state.
            this.radioButtonPhrase.Checked = !node.GetElementFlag();
            this.checkBoxCaseSens.Checked = node.GetCaseSensFlag();

            // Nodes without an output case hide the label and the combo, and ApplyProperties then
            // leaves the output case untouched.
            if(node.UseOutputCase()) {
                BlueFusionPP.CaseType ct = node.GetOutputCase();
                LoadCaseTypeCombo(comboBoxOutputCase, ct);
            }
            else {
                label3.Visible = false;
                comboBoxOutputCase.Visible = false;
            }
        }

        public override void SetReadOnly() {
            this.buttonOpen.Enabled = false;
            // With AutoCheck false, the buttons and check box still show their values but do not
            // change state when clicked; the Edit button is disabled outright.
            this.radioButtonElement.AutoCheck = false;
            this.radioButtonPhrase.AutoCheck = false;
            this.checkBoxCaseSens.AutoCheck = false;
            this.comboBoxOutputCase.ReadOnly = true;
        }

        public override void ValidateChanges() {
            // An empty short file name means nothing is selected in the list.
            string newfile = GetSelectedLibShortFile(comboBoxLibrary);
            if(newfile == string.Empty) {
                OnValidationFailed("A scheme is required");
            }
            else {
                OnValidationSuccess();
            }
        }
        public override void ApplyProperties() {
            // The locale check runs against the node's stored library before SetLibrary below
            // overwrites it.
            CheckSelectedLibLocale(comboBoxLibrary, node, node.GetLibrary());

            String file = GetSelectedLibShortFile(comboBoxLibrary);
            node.SetLibrary(file);
            node.SetElementFlag(this.radioButtonElement.Checked);
            node.SetCaseSensFlag(this.checkBoxCaseSens.Checked);
            if(node.UseOutputCase()) {
                BlueFusionPP.CaseType ct = GetSelectedCaseTypeCombo(comboBoxOutputCase);
                this.node.SetOutputCase(ct);
            }
            OnObjectChanged(node);
        }
        private void OnSelectedIndexChangedLibrary(object sender, EventArgs e) {
            // Each control's change handler revalidates, so the panel's validity follows every
            // edit.
            ValidateChanges();
        }

        private void OnCheckChangedRadioElement(object sender, EventArgs e) {
            ValidateChanges();
        }

        private void OnCheckChangedRadioPhrase(object sender, EventArgs e) {
            ValidateChanges();
        }

        private void OnCheckChangedCheckboxCaseSensitive(object sender, EventArgs e) {
            ValidateChanges();
        }

        private void OnSelectedIndexChangedComboOutputCase(object sender, EventArgs e) {
            ValidateChanges();
        }

        private void OnClickButtonOpen(object sender, EventArgs e) {
            String file = GetSelectedLibPath(comboBoxLibrary);
            ExternalTools tools = new ExternalTools();
            // Passes the full path rather than the short name that ApplyProperties stores in the
            // node.
            tools.LaunchToolApplication(ExternalTools.ToolApplication.SchemeBuilderEditor, file);
        }

        public override void RefreshFiles() {
            String sel = GetSelectedLibShortFile(comboBoxLibrary);
            // Keeps the current short file as the selection and passes the combo's current
            // ReadOnly state as the read-only argument, where LoadProperties passed isreadonly.
            LoadLibs(node.GetDefinition().GetLocale(), comboBoxLibrary, sel, PropertiesFormBase.VaultFileType.Scheme, comboBoxLibrary.ReadOnly);
        }

    }
}
