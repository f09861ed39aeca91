using System;
using System.Windows.Forms;

namespace FendeVel.CustMan
{
    /// <summary>
    /// A dialog that asks the user for one line of text.
    /// </summary>
    public partial class GenericEntryForm : Form
    {
        #region Fields

        /// <summary>
        /// True if the entry may be left empty.
        /// </summary>
        private bool allowEmpty;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="prompt">The text shown above the entry.</param>
        /// <param name="initial">The text the entry starts with.</param>
        /// <param name="maxLength">The most characters the entry takes.</param>
        /// <param name="allowEmpty">True if the entry may be left empty; if false, OK stays disabled while it is empty.</param>
        public GenericEntryForm(string prompt, string initial, int maxLength, bool allowEmpty)
        {
            InitializeComponent();

            this.Text = Properties.Resources.GenericEntryForm_Title;
            // Set before Text so the TextChanged raised by assigning initial already sees the
            // right value.
            this.allowEmpty = allowEmpty;
            this.labelPrompt.Text = prompt;
            this.textBoxEntry.MaxLength = maxLength;
            this.textBoxEntry.Text = initial;
            // Selected so that typing replaces the initial text instead of adding to it.
            this.textBoxEntry.SelectAll();
            // Still needed: an empty initial raises no TextChanged, and the designer leaves OK
            // enabled.
            UpdateButtons();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The text the user entered.
        /// </summary>
        public string Entry
        {
            get { return this.textBoxEntry.Text; }
        }

        #endregion

        #region Methods: Private

        /// <summary>
        /// Enables OK unless the entry is required and empty.
        /// </summary>
        private void UpdateButtons()
        {
            // With allowEmpty the button never disables, whatever the entry holds.
            this.buttonOK.Enabled = this.allowEmpty || this.textBoxEntry.Text.Length > 0;
        }

        #endregion

        #region Event handlers

        private void OnTextChangedEntry(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        #endregion
    }
}
