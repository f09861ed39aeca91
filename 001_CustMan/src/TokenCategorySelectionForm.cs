using System;
using System.Globalization;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    /// <summary>
    /// A dialog that lets the user choose a category and the most words it may take.
    /// </summary>
    public partial class TokenCategorySelectionForm : Form
    {
        #region Fields

        /// <summary>
        /// The most words, as read when OK was pressed.
        /// </summary>
        private int maxWords;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="categories">The categories to choose from.</param>
        /// <param name="category">The category selected at first ("" for none).</param>
        /// <param name="maxWords">The most words at first.</param>
        public TokenCategorySelectionForm(AbbrevDescDictionary categories, string category, int maxWords)
        {
            // Designer values are set first; the title below replaces the designer text with the
            // resource string.
            InitializeComponent();

            this.Text = Properties.Resources.TokenCategorySelectionForm_Title;
            this.maxWords = maxWords;

            this.comboBoxCategory.BeginUpdate();
            foreach (AbbrevDesc c in categories)
            {
                this.comboBoxCategory.Items.Add(c);
            }
            // An empty category leaves nothing selected, so OK starts disabled until the user
            // picks one.
            if (category.Length > 0)
            {
                AbbrevDesc selectedcategory = categories.GetAbbreviation(category);
                // An abbreviation missing from the dictionary is added with an empty description,
                // so the preset value still shows and Category returns it if kept.
                if (selectedcategory == null)
                {
                    selectedcategory = new AbbrevDesc(category, string.Empty);
                    this.comboBoxCategory.Items.Add(selectedcategory);
                }
                this.comboBoxCategory.SelectedItem = selectedcategory;
            }
            this.comboBoxCategory.EndUpdate();

            this.textBoxMaxWords.Text = maxWords.ToString();

            UpdateButtons();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The abbreviation of the selected category.
        /// </summary>
        public string Category
        {
            get
            {
                AbbrevDesc c = (AbbrevDesc)this.comboBoxCategory.SelectedItem;
                return c == null ? string.Empty : c.Abbreviation;
            }
        }

        /// <summary>
        /// The most words the category may take.
        /// </summary>
        public int MaxWords
        {
            get { return this.maxWords; }
        }

        #endregion

        #region Methods: Private

        /// <summary>
        /// Enables OK once a category is selected.
        /// </summary>
        private void UpdateButtons()
        {
            this.buttonOK.Enabled = this.comboBoxCategory.SelectedItem != null;
        }

        #endregion

        #region Event handlers

        private void OnSelectedIndexChangedCategory(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        private void OnClickButtonOK(object sender, EventArgs e)
        {
            int max;
            // NumberStyles.None accepts digits only: no sign, no separators and no surrounding
            // blanks, hence the Trim. Negative values cannot pass. With MaxLength 9 the largest
            // entry is 999999999, below int.MaxValue (2147483647), so a parse failure here means
            // non-digits or empty text.
            if (!int.TryParse(this.textBoxMaxWords.Text.Trim(), NumberStyles.None, CultureInfo.CurrentCulture, out max))
            {
                FendeVel.Windows.Forms.PopupMessageBox.Warning(Properties.Resources.TokenCategorySelectionForm_MustBeNum);
                this.textBoxMaxWords.Focus();
                this.textBoxMaxWords.SelectAll();
                // OK carries DialogResult.OK, so without resetting it to None the dialog would
                // close on invalid input.
                this.DialogResult = DialogResult.None;
                return;
            }
            // Stored only when OK succeeds; after Cancel, MaxWords returns the value passed in.
            this.maxWords = max;
        }

        #endregion
    }
}
