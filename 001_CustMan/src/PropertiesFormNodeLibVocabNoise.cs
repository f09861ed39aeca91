/*
 * Edits a DefNodeLibVocabNoise node: it selects a vocabulary library for the definition's locale
 * and a sensitivity range. LoadProperties fills the drop-down through LoadLibs, bounds the range
 * bar by Constants.SENSITIVITY_MIN and SENSITIVITY_MAX, then selects the node's stored range.
 * ValidateChanges fails when no vocabulary is selected. ApplyProperties writes the library and the
 * range back together. The Edit button opens the selected vocabulary in an external editor, and
 * RefreshFiles reloads the list while keeping the current choice.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan;

namespace FendeVel.CustMan
{
	public partial class PropertiesFormNodeLibVocabNoise : PropertiesFormBase
	{

		#region Declares

		DefNodeLibVocabNoise node;

		#endregion
		#region Public methods

		public override object GetObject()
		{ return node; }

		public PropertiesFormNodeLibVocabNoise(DefNodeLibVocabNoise n)
		{
			InitializeComponent();

			node = n;
		}

		public override void LoadProperties(bool isreadonly)
		{
			string fileshort = node.GetLibrary();
			LoadLibs(node.GetDefinition().GetLocale(), comboBoxVocab, fileshort, VaultFileType.Vocab, isreadonly);

			// These locals first serve as the outer limits and are then overwritten with the
			// node's own range.
			int sensitivitylow = Constants.SENSITIVITY_MIN,
				sensitivityhigh = Constants.SENSITIVITY_MAX;

			// The chained assignments make the selected range and the total range equal to the
			// full limits before SetRangeLimit and SelectRange run.
			rangeBarSensitivity.RangeMinimum = rangeBarSensitivity.TotalMinimum = sensitivitylow;
			rangeBarSensitivity.RangeMaximum = rangeBarSensitivity.TotalMaximum = sensitivityhigh;
			rangeBarSensitivity.SetRangeLimit(sensitivitylow, sensitivityhigh);

			// GetSensitivity fills both locals through ref, and SelectRange then highlights that
			// stored range.
			node.GetSensitivity(ref sensitivitylow, ref sensitivityhigh);
			rangeBarSensitivity.SelectRange(sensitivitylow, sensitivityhigh);
		}

		public override void SetReadOnly()
		{
			comboBoxVocab.ReadOnly = true;
			rangeBarSensitivity.Enabled = false;
			buttonOpen.Enabled = false;
		}

		public override void ValidateChanges()
		{
			string fileshort = GetSelectedLibShortFile(comboBoxVocab);
			// An empty short name means nothing is selected, so failure is reported and success is
			// skipped.
			if (fileshort == string.Empty)
			{
				OnValidationFailed("A vocabulary is required");
				return;
			}

			OnValidationSuccess();
		}

		public override void ApplyProperties()
		{
			// Runs before node.Set, while the node still holds its previous library name.
			CheckSelectedLibLocale(comboBoxVocab, node, node.GetLibrary());

			int sensitivitylow = rangeBarSensitivity.RangeMinimum,
				sensitivityhigh = rangeBarSensitivity.RangeMaximum;

			string fileshort = GetSelectedLibShortFile(comboBoxVocab);
			node.Set(fileshort, sensitivitylow, sensitivityhigh);
			OnObjectChanged(node);
		}

		#endregion
		#region Control Events

		private void OnSelectedIndexChangedComboBoxVocab(object sender, EventArgs e)
		{ ValidateChanges(); }

		private void OnClickButtonOpen(object sender, EventArgs e)
		{
			// Launch vocabulary to edit.
			string vocab = GetSelectedLibPath(comboBoxVocab);

			ExternalTools et = new ExternalTools();
			et.LaunchToolApplication(ExternalTools.ToolApplication.VocabularyEditor, vocab);
		}

		private void OnRangeChanged(object sender, EventArgs e)
		{ ValidateChanges(); }

		public override void RefreshFiles()
		{
			// Reload drop-down list and select previously selected file.
			string fileshort = GetSelectedLibShortFile(comboBoxVocab);
			// Passing the combo's ReadOnly flag keeps a read-only panel read-only after the
			// reload.
			LoadLibs(node.GetDefinition().GetLocale(), comboBoxVocab, fileshort, VaultFileType.Vocab, comboBoxVocab.ReadOnly);
		}

		#endregion

	}

}
