/*
 * Grammar pattern editor: the library form fixed to the grammar type, plus a root category combo
 * filled from the selected grammar's categories. Root access and the category lookup come in as
 * delegates from subclasses. Changing the grammar reloads the categories through a second handler
 * on the inherited library combo; with no grammar the root combo is cleared and disabled.
 * Validation demands a root whenever a grammar is chosen, then defers to the base check, and apply
 * writes the root before the base writes the library.
 */
using System;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    // The editor of a grammar pattern node: the grammar, Edit... and the grammar's root category.
    public class PropertiesFormNodePattern : PropertiesFormNodeLibrary
    {
        private System.Windows.Forms.Label label2;
        private FendeVel.Controls.ComboBoxEx comboBoxRoot;
        private Func<string> getRoot;
        private Action<string> setRoot;
        private Func<string, AbbrevDescDictionary> categories;

        /// <summary>
        /// Besides its own controls, this also adds OnSelectedIndexChangedGrammar to the inherited
        /// library combo, next to the base's validation handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxRoot = new FendeVel.Controls.ComboBoxEx();
            this.SuspendLayout();
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(10, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Root category:";
            this.comboBoxRoot.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxRoot.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxRoot.FormattingEnabled = true;
            this.comboBoxRoot.Location = new System.Drawing.Point(10, 104);
            this.comboBoxRoot.Name = "comboBoxRoot";
            this.comboBoxRoot.Size = new System.Drawing.Size(207, 21);
            this.comboBoxRoot.Sorted = true;
            this.comboBoxRoot.TabIndex = 4;
            this.comboBoxRoot.SelectedIndexChanged += new System.EventHandler(this.OnSettingChanged);
            this.comboBoxLibrary.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedGrammar);
            this.AutoScrollMinSize = new System.Drawing.Size(203, 135);
            this.Controls.Add(this.comboBoxRoot);
            this.Controls.Add(this.label2);
            this.Name = "PropertiesFormNodePattern";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public PropertiesFormNodePattern(DefNode n, string title, Func<string> getRoot, Action<string> setRoot, Func<string, AbbrevDescDictionary> categories)
            : base(n, VaultFileType.Grammar, ExternalTools.ToolApplication.GrammarEditor, title)
        {
            InitializeComponent();
            this.getRoot = getRoot;
            this.setRoot = setRoot;
            this.categories = categories;
        }
        public override void LoadProperties(bool isreadonly)
        {
            base.LoadProperties(isreadonly);
            LoadCategoriesByGrammar();
        }
        public override void SetReadOnly()
        {
            base.SetReadOnly();
            this.comboBoxRoot.ReadOnly = true;
        }
        public override void ValidateChanges()
        {
            // With a grammar but no root this fails here; with no grammar the base check reports
            // the missing grammar instead.
            if (GetSelectedLibShortFile(comboBoxLibrary) != String.Empty && GetSelectedDictionaryCombo(comboBoxRoot) == null)
            {
                OnValidationFailed("A root category is required");
                return;
            }
            base.ValidateChanges();
        }
        public override void ApplyProperties()
        {
            AbbrevDesc root = GetSelectedDictionaryCombo(comboBoxRoot);
            // No selection is stored as an empty string, which can only happen when no grammar is
            // chosen, since validation blocks it otherwise.
            setRoot(root == null ? String.Empty : root.Abbreviation);
            base.ApplyProperties();
        }

        private void OnSelectedIndexChangedGrammar(object sender, EventArgs e)
        {
            LoadCategoriesByGrammar();
        }

        // The root category is chosen among the categories of the selected grammar.
        private void LoadCategoriesByGrammar()
        {
            string grammar = GetSelectedLibShortFile(comboBoxLibrary);
            if (grammar != String.Empty)
            {
                // The preselection is the node's stored root, not the combo's current choice, so
                // switching grammars does not carry a newly picked root across.
                LoadDictionaryCombo(comboBoxRoot, getRoot(), categories(grammar), false);
                comboBoxRoot.Enabled = true;
                // The new category list may not contain the stored root, so validation is rerun
                // after each reload.
                ValidateChanges();
            }
            else
            {
                // No validation is called on this path; the base handler on the library combo
                // reports the missing grammar.
                comboBoxRoot.Items.Clear();
                comboBoxRoot.Enabled = false;
            }
        }
    }
}
