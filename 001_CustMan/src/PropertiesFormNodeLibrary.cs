/*
 * Base editor for nodes bound to one library file: a combo of libraries for the node's definition
 * locale and an Edit... button that opens the selected file in an external tool. The constructor
 * stores the node, vault file type and tool; the type indexes kinds to word the label and the
 * validation message. LoadProperties and RefreshFiles fill the combo through LoadLibs. Validation
 * requires a selection, and ApplyProperties checks the locale, stores the short file name and
 * raises OnObjectChanged. Subclasses add controls and hook the protected OnSettingChanged.
 */
using System;
using System.Windows.Forms;

namespace FendeVel.CustMan {
    // The editor of a node that takes one library file: the library combo and Edit...; subclasses add the node's settings.
    public class PropertiesFormNodeLibrary : PropertiesFormBase {
        /// <summary>
        /// Indexed by (int)type here and in ValidateChanges, so the entries must stay in the order
        /// of the VaultFileType values; a value past the sixth entry would throw
        /// IndexOutOfRangeException.
        /// </summary>
        private static readonly string[] kinds = { "Chop table", "Grammar", "Phonetics library", "Regex library", "Scheme", "Vocabulary" };
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        protected FendeVel.Controls.ComboBoxEx comboBoxLibrary;
        private System.Windows.Forms.Button buttonOpen;
        private BlueFusionPP.DefNode node;
        private PropertiesFormBase.VaultFileType type;
        private ExternalTools.ToolApplication tool;
        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxLibrary = new FendeVel.Controls.ComboBoxEx();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Library:";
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
            // buttonOpen
            // 
            this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOpen.Location = new System.Drawing.Point(145, 54);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(70, 23);
            this.buttonOpen.TabIndex = 2;
            this.buttonOpen.Text = "Edit...";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.OnClickButtonOpen);
            // 
            // PropertiesFormNodeLibrary
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(203, 90);
            this.ClientSize = new System.Drawing.Size(227, 284);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.comboBoxLibrary);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeLibrary";
            this.Text = "Library";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public override object GetObject() {
            return node;
        }

        public PropertiesFormNodeLibrary(BlueFusionPP.DefNode n, PropertiesFormBase.VaultFileType type, ExternalTools.ToolApplication tool, string title) {
            InitializeComponent();
            this.node = n;
            this.type = type;
            this.tool = tool;
            this.Text = title;
            // The label names the library kind, so a scheme form reads "Scheme:".
            this.label1.Text = kinds[(int)type] + ":";
        }
        public override void LoadProperties(bool isreadonly) {
            LoadLibs(node.GetDefinition().GetLocale(), comboBoxLibrary, node.GetLibrary(), type, isreadonly);
        }

        public override void SetReadOnly() {
            this.buttonOpen.Enabled = false;
        }

        public override void ValidateChanges() {
            if(GetSelectedLibShortFile(comboBoxLibrary) == string.Empty) {
                // The kind is lowercased into the sentence, e.g. "Scheme" gives "A scheme is
                // required".
                OnValidationFailed("A " + kinds[(int)type].ToLower() + " is required");
            }
            else {
                OnValidationSuccess();
            }
        }
        // Subclasses write their settings first, then call this.
        public override void ApplyProperties() {
            // Runs before SetLibrary, so it receives the node's previous library alongside the
            // combo's new selection.
            CheckSelectedLibLocale(comboBoxLibrary, node, node.GetLibrary());
            node.SetLibrary(GetSelectedLibShortFile(comboBoxLibrary));
            OnObjectChanged(node);
        }
        private void OnSelectedIndexChangedLibrary(object sender, EventArgs e) {
            ValidateChanges();
        }

        protected void OnSettingChanged(object sender, EventArgs e) {
            ValidateChanges();
        }

        private void OnClickButtonOpen(object sender, EventArgs e) {
            // A fresh ExternalTools is created on each click; the tool is launched on the selected
            // library's full path.
            ExternalTools tools = new ExternalTools();
            tools.LaunchToolApplication(tool, GetSelectedLibPath(comboBoxLibrary));
        }

        public override void RefreshFiles() {
            // Passes the combo's current selection rather than the node's stored library, so an
            // unapplied choice survives a refresh, and reuses the combo's own read-only state.
            LoadLibs(node.GetDefinition().GetLocale(), comboBoxLibrary, GetSelectedLibShortFile(comboBoxLibrary), type, comboBoxLibrary.ReadOnly);
        }

    }
}
