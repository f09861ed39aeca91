// Stands in for the field pages of the FendeVel.Controls library (data-import wizard: one input field, or fields mapped to destinations);
// written for this program (CustMan).
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.Platform;

namespace FendeVel.Controls.Wizard
{
	// One field of the chosen source and the most rows to read (0: all).
	public class WizardInputFieldPage : WizardPageBase
	{
		protected readonly ArchitectEngine Engine;
		readonly ComboBox fieldBox;
		readonly NumericUpDown maxRows;

		public WizardInputFieldPage(WizardInfo info, ArchitectEngine engine) : base(info)
		{
			Engine = engine;
			Title = "Input field";
			Description = "Choose the field to read and how many rows to read.";
			fieldBox = AddRow("Field:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			maxRows = AddRow("Most rows (0: all):", Number(0, int.MaxValue, 1000));
		}

		string fieldName = "";
		int rows = 1000;

		// What the page held when the wizard left it.
		public string FieldName { get { return fieldName; } }
		public int MaxRows { get { return rows; } }

		public override void EnterPage()
		{
			string message = "";
			string old = fieldName;
			fieldBox.Items.Clear();
			fieldBox.Items.AddRange(Info.GetSourceFields(Engine, ref message));
			if (fieldBox.Items.Count == 0 && message.Length > 0) FendeVel.Windows.Forms.PopupMessageBox.Warning(message);
			fieldBox.SelectedIndex = fieldBox.Items.IndexOf(old) >= 0 ? fieldBox.Items.IndexOf(old) : fieldBox.Items.Count > 0 ? 0 : -1;
		}

		public override bool LeavePage(out string error)
		{
			fieldName = fieldBox.SelectedItem as string ?? "";
			rows = (int)maxRows.Value;
			error = fieldName.Length == 0 ? "Choose a field." : null;
			return error == null;
		}
	}

	// For each destination field, the source field that fills it (or none).
	public class WizardMultipleInputFieldPage : WizardPageBase
	{
		readonly ArchitectEngine engine;
		readonly StringCollection destinations;
		readonly DataGridView grid;
		readonly NumericUpDown maxRows;
		readonly StringDictionary mappings = new StringDictionary();
		const string None = "";

		public WizardMultipleInputFieldPage(WizardInfo info, ArchitectEngine engine, StringCollection destinationFields) : base(info)
		{
			this.engine = engine;
			destinations = destinationFields ?? new StringCollection();
			Title = "Input fields";
			Description = "Choose the source field for each token; leave it empty to skip the token.";
			grid = AddRow(null, new DataGridView { AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill }, 180);
			grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "Token", ReadOnly = true });
			grid.Columns.Add(new DataGridViewComboBoxColumn { HeaderText = "Source field" });
			maxRows = AddRow("Most rows (0: all):", Number(0, int.MaxValue, 1000));
		}

		// The source field mapped to a destination field; null when it has none.
		public StringDictionary Mappings { get { return mappings; } }
		public int MaxRows { get { return rows; } }
		int rows = 1000;

		public override void EnterPage()
		{
			string message = "";
			string[] sources = Info.GetSourceFields(engine, ref message);
			if (sources.Length == 0 && message.Length > 0) FendeVel.Windows.Forms.PopupMessageBox.Warning(message);
			DataGridViewComboBoxColumn col = (DataGridViewComboBoxColumn)grid.Columns[1];
			col.Items.Clear();
			col.Items.Add(None);
			col.Items.AddRange(sources);
			grid.Rows.Clear();
			foreach (string d in destinations)
			{
				string chosen = mappings[d];
				if (chosen == null) chosen = Array.Find(sources, s => string.Equals(s, d, StringComparison.OrdinalIgnoreCase)) ?? None;
				if (!col.Items.Contains(chosen)) chosen = None;
				grid.Rows.Add(d, chosen);
			}
		}

		public override bool LeavePage(out string error)
		{
			grid.EndEdit();
			rows = (int)maxRows.Value;
			mappings.Clear();
			foreach (DataGridViewRow row in grid.Rows)
			{
				string source = row.Cells[1].Value as string;
				if (!string.IsNullOrEmpty(source)) mappings[(string)row.Cells[0].Value] = source;
			}
			error = mappings.Count == 0 ? "Choose a source field for at least one token." : null;
			return error == null;
		}
	}
}
