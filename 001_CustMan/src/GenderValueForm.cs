using System;
using System.Windows.Forms;

namespace FendeVel.CustMan
{
    /// <summary>
    /// A dialog that asks the user for a gender value: its name (an abbreviation) and its description.
    /// </summary>
    public partial class GenderValueForm : Form
    {
        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="maxChars">The most characters the value name takes.</param>
        /// <param name="description">The description the dialog starts with.</param>
        /// <param name="valueName">The value name the dialog starts with.</param>
        /// <remarks>
        /// The description comes before the value name: the caller that edits a value
        /// (PropertiesFormNodeDefinitionGender.OnClickButtonEditValue) passes them in that order.
        /// </remarks>
        public GenderValueForm(int maxChars, string description, string valueName)
        {
            InitializeComponent();

            this.Text = Properties.Resources.GenderValueForm_Title;
            // MaxLength only limits typing; an initial value name longer than maxChars is not cut
            // short.
            this.textBoxValuename.MaxLength = maxChars;
            this.textBoxValuename.Text = valueName;
            this.textBoxDescription.Text = description;
            // Needed because assigning an empty value name raises no TextChanged, so the handler
            // would not have set OK yet.
            UpdateButtons();
        }

        #endregion

        #region Properties

        /// <summary>
        /// The name of the gender value.
        /// </summary>
        public string Valuename
        {
            get { return this.textBoxValuename.Text; }
        }

        /// <summary>
        /// The description of the gender value.
        /// </summary>
        public string Description
        {
            get { return this.textBoxDescription.Text; }
        }

        #endregion

        #region Methods: Private

        /// <summary>
        /// Enables OK once the value has a name.
        /// </summary>
        private void UpdateButtons()
        {
            // A name of spaces still enables OK, and the description may stay empty.
            this.buttonOK.Enabled = this.textBoxValuename.Text.Length > 0;
        }

        #endregion

        #region Event handlers

        private void OnTextChangedValuename(object sender, EventArgs e)
        {
            UpdateButtons();
        }

        #endregion
    }
}
