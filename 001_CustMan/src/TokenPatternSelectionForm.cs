using System;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    /// <summary>
    /// A dialog that lets the user build a pattern: categories separated by spaces.
    /// </summary>
    public partial class TokenPatternSelectionForm : Form
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="categories">The categories the pattern is built from.</param>
        /// <param name="pattern">The pattern at first ("" for none).</param>
        public TokenPatternSelectionForm(AbbrevDescDictionary categories, string pattern)
        {
            InitializeComponent();

            this.Text = Properties.Resources.TokenPatternSelectionForm_Title;

            this.listBoxCategories.BeginUpdate();
            foreach (AbbrevDesc c in categories)
            {
                this.listBoxCategories.Items.Add(c);
            }
            this.listBoxCategories.EndUpdate();

            this.textBoxPattern.Text = pattern;

            UpdateButtons();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The pattern: the categories separated by single spaces.
        /// </summary>
        public string Category
        {
            get
            {
                // Blanks and tabs split the text and empty pieces are dropped, so " A\t\tB " gives
                // "A B". Every reader of the pattern sees this normalized form.
                return string.Join(" ", this.textBoxPattern.Text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
            }
        }

        #endregion

        #region Methods: Private

        /// <summary>
        /// Enables Add while a category is selected and OK while the pattern is not empty.
        /// </summary>
        private void UpdateButtons()
        {
            this.buttonAdd.Enabled = this.listBoxCategories.SelectedItem != null;
            // Text made only of blanks or tabs counts as empty and keeps OK disabled.
            this.buttonOK.Enabled = this.Category.Length > 0;
        }

        /// <summary>
        /// Appends the selected category to the pattern.
        /// </summary>
        private void AddSelectedCategory()
        {
            AbbrevDesc c = (AbbrevDesc)this.listBoxCategories.SelectedItem;
            if (c == null)
            {
                return;
            }

            // The new text is built from the normalized pattern, so extra spaces typed by the user
            // are dropped: "A  " plus B gives "A B".
            string pattern = this.Category;
            this.textBoxPattern.Text = pattern.Length == 0 ? c.Abbreviation : pattern + " " + c.Abbreviation;
            // Setting Text raises TextChanged, which refreshes the buttons; the caret is then put
            // at the end so typing continues after the added category.
            this.textBoxPattern.SelectionStart = this.textBoxPattern.Text.Length;
        }

        #endregion

        #region Event handlers

        private void OnSelectedIndexChangedCategories(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void OnDoubleClickCategories(object sender, EventArgs e)
        {
            AddSelectedCategory();
        }

        private void OnClickButtonAdd(object sender, EventArgs e)
        {
            AddSelectedCategory();
        }

        private void OnTextChangedPattern(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        #endregion
    }
}
