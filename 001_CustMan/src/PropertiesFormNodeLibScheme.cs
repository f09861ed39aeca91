/*
 * Edits a scheme node's two flags on top of the library choice it inherits from
 * PropertiesFormNodeLibrary. The flags are reached only through getter and setter delegates handed
 * in by subclasses, so one form serves every scheme kind. LoadProperties fills the base library
 * combo first, then the radio pair and the check box. ApplyProperties writes the flags before the
 * base stores the library and raises the change, and every control change re-runs validation
 * through OnSettingChanged.
 */
using System;
using System.Windows.Forms;

namespace FendeVel.CustMan {
    // The editor of a scheme node: the scheme, how it is applied (substrings or full phrase) and case-sensitive lookup.
    public class PropertiesFormNodeLibScheme : PropertiesFormNodeLibrary {
        private System.Windows.Forms.CheckBox checkBoxCaseSens;
        private System.Windows.Forms.RadioButton radioButtonElement;
        private System.Windows.Forms.RadioButton radioButtonPhrase;
        private FendeVel.Controls.TwoLineGroupBox groupBox1;
        /// <summary>
        /// Supplied by the subclass constructor and bound to its typed node, so this form never
        /// touches the node's flags directly.
        /// </summary>
        private Func<bool> getElement, getCaseSens;
        private Action<bool> setElement, setCaseSens;

        private void InitializeComponent() {
            this.checkBoxCaseSens = new System.Windows.Forms.CheckBox();
            this.radioButtonElement = new System.Windows.Forms.RadioButton();
            this.radioButtonPhrase = new System.Windows.Forms.RadioButton();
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
            this.checkBoxCaseSens.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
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
            this.radioButtonElement.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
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
            this.radioButtonPhrase.CheckedChanged += new System.EventHandler(this.OnSettingChanged);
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
            // PropertiesFormNodeLibScheme
            // 
            this.AutoScrollMinSize = new System.Drawing.Size(203, 200);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxCaseSens);
            this.Name = "PropertiesFormNodeLibScheme";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public PropertiesFormNodeLibScheme(BlueFusionPP.DefNode n, string title, Func<bool> getElement, Action<bool> setElement, Func<bool> getCaseSens, Action<bool> setCaseSens)
            : base(n, PropertiesFormBase.VaultFileType.Scheme, ExternalTools.ToolApplication.SchemeBuilderEditor, title) {
            InitializeComponent();
            this.getElement = getElement;
            this.setElement = setElement;
            this.getCaseSens = getCaseSens;
            this.setCaseSens = setCaseSens;
        }
        public override void LoadProperties(bool isreadonly) {
            base.LoadProperties(isreadonly);
            this.radioButtonElement.Checked = getElement();
            // Set as the inverse of the same getter so exactly one radio of the pair ends up
            // checked.
            this.radioButtonPhrase.Checked = !getElement();
            this.checkBoxCaseSens.Checked = getCaseSens();
        }

        public override void SetReadOnly() {
            base.SetReadOnly();
            // AutoCheck false makes clicks leave the state unchanged while the controls stay
            // enabled and readable.
            this.radioButtonElement.AutoCheck = false;
            this.radioButtonPhrase.AutoCheck = false;
            this.checkBoxCaseSens.AutoCheck = false;
        }

        public override void ApplyProperties() {
            // Only the substring radio is stored; false stands for the full-phrase choice.
            setElement(this.radioButtonElement.Checked);
            setCaseSens(this.checkBoxCaseSens.Checked);
            base.ApplyProperties();
        }
    }
}
