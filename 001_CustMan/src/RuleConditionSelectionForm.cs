using System;
using System.Collections.Generic;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    /// <summary>
    /// A dialog that lets the user choose one condition of a token combination rule:
    /// a token, a category, a likelihood and whether the condition is negated.
    /// </summary>
    public partial class RuleConditionSelectionForm : Form
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="categories">The categories to choose from.</param>
        /// <param name="tokens">The tokens to choose from.</param>
        /// <param name="token">The token selected at first ("" for none).</param>
        /// <param name="category">The category selected at first ("" for none).</param>
        /// <param name="likelihood">The likelihood selected at first.</param>
        /// <param name="negate">True if the condition is negated at first.</param>
        /// <remarks>
        /// The token comes before the category: the caller that edits a condition
        /// (PropertiesFormNodeTokenCombRule.buttonConditionEdit_Click) passes them in that order.
        /// </remarks>
        public RuleConditionSelectionForm(AbbrevDescDictionary categories, List<string> tokens, string token, string category, Likelihood likelihood, bool negate)
        {
            InitializeComponent();

            this.Text = Properties.Resources.RuleConditionSelectionForm_Title;

            // tokens
            this.comboBoxToken.BeginUpdate();
            foreach (string t in tokens)
            {
                this.comboBoxToken.Items.Add(t);
            }
            // A token that is not in the list is still added, so an existing condition can be
            // shown and returned unchanged; Contains keeps it from being listed twice.
            if (token.Length > 0 && !this.comboBoxToken.Items.Contains(token))
            {
                this.comboBoxToken.Items.Add(token);
            }
            this.comboBoxToken.EndUpdate();
            // With an empty token nothing is selected, so OK stays disabled until the user picks
            // one.
            if (token.Length > 0)
            {
                this.comboBoxToken.SelectedItem = token;
            }

            // categories
            this.comboBoxCategory.BeginUpdate();
            foreach (AbbrevDesc c in categories)
            {
                this.comboBoxCategory.Items.Add(c);
            }
            if (category.Length > 0)
            {
                AbbrevDesc selectedcategory = categories.GetAbbreviation(category);
                if (selectedcategory == null)
                {
                    // A category that is not among the known ones gets an entry with an empty
                    // description, so the condition's current abbreviation can still be selected
                    // and kept.
                    selectedcategory = new AbbrevDesc(category, string.Empty);
                    this.comboBoxCategory.Items.Add(selectedcategory);
                }
                this.comboBoxCategory.SelectedItem = selectedcategory;
            }
            this.comboBoxCategory.EndUpdate();

            // likelihoods; "none" only when the condition has no likelihood yet
            this.comboBoxLikelihood.BeginUpdate();
            foreach (Likelihood l in Enum.GetValues(typeof(Likelihood)))
            {
                // Once a condition has a likelihood, LIKELIHOOD_NONE is left out and cannot be
                // chosen again.
                if (l != Likelihood.LIKELIHOOD_NONE || likelihood == Likelihood.LIKELIHOOD_NONE)
                {
                    this.comboBoxLikelihood.Items.Add(Program.GetEnumDescription(l));
                }
            }
            this.comboBoxLikelihood.EndUpdate();
            // Items are description strings, and the Likelihood property maps them back, so each
            // likelihood value needs its own description.
            this.comboBoxLikelihood.SelectedItem = Program.GetEnumDescription(likelihood);

            this.checkBoxNegate.Checked = negate;

            // The combo handlers were attached in InitializeComponent; this call covers the case
            // where no selection was made, so no change event fired.
            UpdateButtons();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The selected token.
        /// </summary>
        public string Token
        {
            get { return (string)this.comboBoxToken.SelectedItem ?? string.Empty; }
        }

        /// <summary>
        /// The abbreviation of the selected category.
        /// </summary>
        public string Category
        {
            get
            {
                AbbrevDesc c = (AbbrevDesc)this.comboBoxCategory.SelectedItem;
                // For a category that was added above, this gives back the abbreviation that was
                // passed in.
                return c == null ? string.Empty : c.Abbreviation;
            }
        }

        /// <summary>
        /// The selected likelihood.
        /// </summary>
        public Likelihood Likelihood
        {
            get
            {
                if (this.comboBoxLikelihood.SelectedItem == null)
                {
                    return Likelihood.LIKELIHOOD_NONE;
                }
                return (Likelihood)Program.GetDescriptionEnum((string)this.comboBoxLikelihood.SelectedItem, typeof(Likelihood));
            }
        }

        /// <summary>
        /// True if the condition is negated.
        /// </summary>
        public bool Negate
        {
            get { return this.checkBoxNegate.Checked; }
        }

        #endregion

        #region Methods: Private

        /// <summary>
        /// Enables OK once a token and a category are selected.
        /// </summary>
        private void UpdateButtons()
        {
            // The likelihood is not required, because that combo always has a value to fall back
            // on.
            this.buttonOK.Enabled = this.comboBoxToken.SelectedItem != null
                                    && this.comboBoxCategory.SelectedItem != null;
        }

        #endregion

        #region Event handlers

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        #endregion
    }
}
