/*
 * Edits a DefNodeDefinitionGuessLanguage node through a bookends check box, a window-size spinner
 * and a seven-step scoring-bias slider. The constructor stores the node, and LoadProperties copies
 * its values into the controls. Each control change calls ValidateChanges, which always reports
 * success because nothing here can be invalid. ApplyProperties writes the values back and raises
 * OnObjectChanged. Slider positions 0 to 6 map to the ScoringBias values in order, from regex only
 * to scheme only, and the same order is used in loading, applying and labelling.
 */
using System;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan.Properties;

namespace FendeVel.CustMan
{
	public partial class PropertiesFormNodeDefinitionGuessLanguage : PropertiesFormBase
	{

		#region Declares

		DefNodeDefinitionGuessLanguage node;

		#endregion
		#region Public methods

		public override object GetObject()
		{ return node; }

		public PropertiesFormNodeDefinitionGuessLanguage(DefNodeDefinitionGuessLanguage n)
		{
			InitializeComponent();

			node = n;
		}

		public override void LoadProperties(bool isreadonly)
		{
			// The node type's window-size limits replace the designer defaults before the stored
			// value is assigned, so that value is set against the correct range.
			numericUpDownWindow.Maximum = DefNodeDefinitionGuessLanguage.MAX_WINDOW_SIZE;
			numericUpDownWindow.Minimum = DefNodeDefinitionGuessLanguage.MIN_WINDOW_SIZE;

			checkBoxBookends.Checked = node.GetUseBookendsFlag();
			numericUpDownWindow.SafeValue = node.GetWindowSize();
			// Changing the slider's Value raises OnScoringBiasValueChanged, which refreshes the
			// caption label and validates.
			LoadScoringBiasSlider();
		}

		public override void SetReadOnly()
		{
			// Clearing AutoCheck keeps the current tick visible but ignores clicks, so the box
			// does not look disabled.
			checkBoxBookends.AutoCheck = false;
			numericUpDownWindow.ReadOnlyEx = true;
			trackBarScoringBias.Enabled = false;
		}

		public override void ValidateChanges()
		{
			OnValidationSuccess();
		}

		public override void ApplyProperties()
		{
			node.SetUseBookendsFlag(checkBoxBookends.Checked);
			node.SetWindowSize(numericUpDownWindow.SafeValue);
			// Must stay the mirror of LoadScoringBiasSlider; for example, position 3 stores
			// SCORING_BIAS_EQUAL and position 6 stores SCORING_BIAS_SCHEME_ONLY.
			if (trackBarScoringBias.Value == 0)
			{ node.SetScoringBias(ScoringBias.SCORING_BIAS_REGEX_ONLY); }
			if (trackBarScoringBias.Value == 1)
			{ node.SetScoringBias(ScoringBias.SCORING_BIAS_REGEX_MOST); }
			if (trackBarScoringBias.Value == 2)
			{ node.SetScoringBias(ScoringBias.SCORING_BIAS_REGEX_SLIGHT); }
			if (trackBarScoringBias.Value == 3)
			{ node.SetScoringBias(ScoringBias.SCORING_BIAS_EQUAL); }
			if (trackBarScoringBias.Value == 4)
			{ node.SetScoringBias(ScoringBias.SCORING_BIAS_SCHEME_SLIGHT); }
			if (trackBarScoringBias.Value == 5)
			{ node.SetScoringBias(ScoringBias.SCORING_BIAS_SCHEME_MOST); }
			if (trackBarScoringBias.Value == 6)
			{ node.SetScoringBias(ScoringBias.SCORING_BIAS_SCHEME_ONLY); }
			// Raised only after all three setters have run, so listeners see the complete new
			// state.
			OnObjectChanged(node);
		}

		#endregion
		#region Private methods

		private void LoadScoringBiasSlider()
		{
			// A bias that matches none of the seven cases leaves the slider where it was.
			ScoringBias bias = node.GetScoringBias();
			if (bias == ScoringBias.SCORING_BIAS_REGEX_ONLY) { trackBarScoringBias.Value = 0; }
			if (bias == ScoringBias.SCORING_BIAS_REGEX_MOST) { trackBarScoringBias.Value = 1; }
			if (bias == ScoringBias.SCORING_BIAS_REGEX_SLIGHT) { trackBarScoringBias.Value = 2; }
			if (bias == ScoringBias.SCORING_BIAS_EQUAL) { trackBarScoringBias.Value = 3; }
			if (bias == ScoringBias.SCORING_BIAS_SCHEME_SLIGHT) { trackBarScoringBias.Value = 4; }
			if (bias == ScoringBias.SCORING_BIAS_SCHEME_MOST) { trackBarScoringBias.Value = 5; }
			if (bias == ScoringBias.SCORING_BIAS_SCHEME_ONLY) { trackBarScoringBias.Value = 6; }
		}

		#endregion
		#region Control Events

		/// <summary>
		/// Picks the localized caption for the current position from Resources, then reports
		/// validation so the owner sees the edit.
		/// </summary>
		private void OnScoringBiasValueChanged(object sender, EventArgs e)
		{
			if (trackBarScoringBias.Value == 0)
			{ labelScoringBias.Text = Resources.ScoringBias_RegexOnly; }
			if (trackBarScoringBias.Value == 1)
			{ labelScoringBias.Text = Resources.ScoringBias_RegexMostly; }
			if (trackBarScoringBias.Value == 2)
			{ labelScoringBias.Text = Resources.ScoringBias_RegexSlightly; }
			if (trackBarScoringBias.Value == 3)
			{ labelScoringBias.Text = Resources.ScoringBias_Equal; }
			if (trackBarScoringBias.Value == 4)
			{ labelScoringBias.Text = Resources.ScoringBias_SchemeSlightly; }
			if (trackBarScoringBias.Value == 5)
			{ labelScoringBias.Text = Resources.ScoringBias_SchemeMostly; }
			if (trackBarScoringBias.Value == 6)
			{ labelScoringBias.Text = Resources.ScoringBias_SchemeOnly; }
			ValidateChanges();
		}

		private void OnCheckChangedBookends(object sender, EventArgs e)
		{ ValidateChanges(); }

		private void OnValueChangedWindowSize(object sender, EventArgs e)
		{ ValidateChanges(); }

		#endregion
	}
}
