// Stands in for the data-import wizard of the FendeVel.Controls library (WizardInfo, DataSourceType, the page base);
// written for this program (CustMan).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.Platform;

namespace FendeVel.Controls.Wizard
{
	public enum DataSourceType
	{
		ARCHITECT_DSN,
		ARCHITECT_QUERY,
		TEXT_FILE,
		FIXED_WIDTH_FILE,
		DATA_SERVICE,
		DATA_SERVICE_QUERY
	}

	// What the pages have chosen; read by the caller after the wizard closes with OK.
	public class WizardInfo
	{
		public DataSourceType InputType { get; set; }
		public string DSNName { get; set; }
		public string CatalogName { get; set; }
		public string SchemaName { get; set; }
		public string TableName { get; set; }
		public string ConnectString { get; set; }
		public string SQLQuery { get; set; }
		public ArchitectEngine.TextField[] FieldInfo { get; set; }

		public WizardInfo()
		{
			InputType = DataSourceType.TEXT_FILE;
			DSNName = CatalogName = SchemaName = TableName = ConnectString = SQLQuery = "";
			FieldInfo = new ArchitectEngine.TextField[0];
		}

		public bool IsDataService { get { return InputType == DataSourceType.DATA_SERVICE || InputType == DataSourceType.DATA_SERVICE_QUERY; } }
		public bool IsQuery { get { return InputType == DataSourceType.ARCHITECT_QUERY || InputType == DataSourceType.DATA_SERVICE_QUERY; } }
		public bool IsFile { get { return InputType == DataSourceType.TEXT_FILE || InputType == DataSourceType.FIXED_WIDTH_FILE; } }

		// The field names of the chosen source: the file layout, or the columns of the table or query.
		public string[] GetSourceFields(ArchitectEngine engine, ref string message)
		{
			if (IsFile)
			{
				List<string> names = new List<string>();
				foreach (ArchitectEngine.TextField f in FieldInfo ?? new ArchitectEngine.TextField[0]) names.Add(f.Name);
				return names.ToArray();
			}
			if (engine == null) { message = "No data engine is available."; return new string[0]; }
			return engine.GetFields(DSNName, ConnectString, CatalogName, SchemaName, TableName, IsQuery ? SQLQuery : null, IsDataService, ref message);
		}
	}

	// A page of the wizard: shown when IsApplicable, filled in EnterPage, checked and stored in LeavePage.
	public class WizardPageBase : UserControl
	{
		protected readonly WizardInfo Info;
		int nextTop = 8;

		public WizardPageBase() : this(new WizardInfo()) { }

		public WizardPageBase(WizardInfo info)
		{
			Info = info;
			Size = new Size(480, 280);
		}

		public string Title { get; protected set; }
		public string Description { get; protected set; }

		public virtual bool IsApplicable { get { return true; } }

		public virtual void EnterPage() { }

		// False with the reason when the page is not complete; the wizard then stays on it.
		public virtual bool LeavePage(out string error) { error = null; return true; }

		// Lays the pages out as rows of a label and a control.
		protected T AddRow<T>(string label, T control, int height = 0) where T : Control
		{
			if (label != null) Controls.Add(new Label { Text = label, AutoSize = false, Location = new Point(8, nextTop + 3), Size = new Size(130, 18) });
			control.Location = new Point(label != null ? 142 : 8, nextTop);
			control.Width = label != null ? 330 : 464;
			if (height > 0) control.Height = height;
			control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			Controls.Add(control);
			nextTop += Math.Max(control.Height, 20) + 6;
			return control;
		}

		protected static NumericUpDown Number(int min, int max, int value)
		{
			return new NumericUpDown { Minimum = min, Maximum = max, Value = value };
		}
	}
}
