// Stands in for the source pages of the FendeVel.Controls library (data-import wizard: input type, data source, SQL query, data set pages);
// written for this program (CustMan).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.Platform;

namespace FendeVel.Controls.Wizard
{
	// Chooses the kind of source. The flag shows the DataFlux data-service kinds as well.
	public class WizardInputTypePage : WizardPageBase
	{
		readonly Dictionary<RadioButton, DataSourceType> choices = new Dictionary<RadioButton, DataSourceType>();

		public WizardInputTypePage(WizardInfo info, bool showDataServices) : base(info)
		{
			Title = "Input type";
			Description = "Choose where the data comes from.";
			Add("Delimited text file", DataSourceType.TEXT_FILE);
			Add("Fixed-width text file", DataSourceType.FIXED_WIDTH_FILE);
			Add("ODBC data source (table)", DataSourceType.ARCHITECT_DSN);
			Add("ODBC data source (SQL query)", DataSourceType.ARCHITECT_QUERY);
			if (showDataServices)
			{
				Add("Data service (data set)", DataSourceType.DATA_SERVICE);
				Add("Data service (query)", DataSourceType.DATA_SERVICE_QUERY);
			}
		}

		void Add(string text, DataSourceType type) { choices[AddRow(null, new RadioButton { Text = text })] = type; }

		public override void EnterPage()
		{
			foreach (KeyValuePair<RadioButton, DataSourceType> c in choices) c.Key.Checked = c.Value == Info.InputType;
		}

		public override bool LeavePage(out string error)
		{
			foreach (KeyValuePair<RadioButton, DataSourceType> c in choices)
				if (c.Key.Checked) { Info.InputType = c.Value; error = null; return true; }
			error = "Choose an input type.";
			return false;
		}
	}

	// A DSN (or a connection string) and one of its tables.
	public class WizardDataSourcePage : WizardPageBase
	{
		protected readonly ArchitectEngine Engine;
		protected readonly ComboBox Dsn;
		protected readonly TextBox Connect;
		readonly ListBox tables;
		readonly List<string[]> tableNames = new List<string[]>();

		public WizardDataSourcePage(WizardInfo info, ArchitectEngine engine) : this(info, engine, false) { }

		protected WizardDataSourcePage(WizardInfo info, ArchitectEngine engine, bool dataService) : base(info)
		{
			Engine = engine;
			Title = dataService ? "Data set" : "Data source";
			Description = dataService ? "Give the data service server and choose a data set." : "Choose an ODBC data source and one of its tables.";
			Dsn = AddRow(dataService ? "Server:" : "Data source (DSN):", new ComboBox { DropDownStyle = ComboBoxStyle.DropDown });
			Connect = AddRow("Connection string:", new TextBox());
			Button list = AddRow(null, new Button { Text = dataService ? "List data sets" : "List tables", Height = 23 });
			list.Width = 120;
			list.Anchor = AnchorStyles.Top | AnchorStyles.Left;
			tables = AddRow(null, new ListBox { IntegralHeight = false }, 130);
			list.Click += delegate { ListTables(); };
			if (!dataService) Dsn.Items.AddRange(ArchitectEngine.GetDataSourceNames());
		}

		public override bool IsApplicable { get { return Info.InputType == (DataService ? DataSourceType.DATA_SERVICE : DataSourceType.ARCHITECT_DSN); } }

		protected virtual bool DataService { get { return false; } }

		void ListTables()
		{
			string message = "";
			Cursor = Cursors.WaitCursor;
			tables.Items.Clear();
			tableNames.Clear();
			foreach (string[] t in Engine.GetTables(Dsn.Text, Connect.Text, DataService, ref message))
			{
				tableNames.Add(t);
				tables.Items.Add(string.Join(".", Array.FindAll(t, s => s.Length > 0)));
			}
			Cursor = Cursors.Default;
			if (tables.Items.Count == 0) FendeVel.Windows.Forms.PopupMessageBox.Warning(message.Length > 0 ? message : "No tables were found.");
		}

		public override void EnterPage()
		{
			Dsn.Text = Info.DSNName;
			Connect.Text = Info.ConnectString;
		}

		public override bool LeavePage(out string error)
		{
			error = null;
			if (Dsn.Text.Trim().Length == 0 && Connect.Text.Trim().Length == 0) { error = "Give a data source or a connection string."; return false; }
			if (tables.SelectedIndex < 0) { error = "Choose a table."; return false; }
			string[] t = tableNames[tables.SelectedIndex];
			Info.DSNName = Dsn.Text.Trim();
			Info.ConnectString = Connect.Text.Trim();
			Info.CatalogName = t[0];
			Info.SchemaName = t[1];
			Info.TableName = t[2];
			return true;
		}
	}

	// A DSN (or a connection string) and a SQL query.
	public class WizardSQLQueryPage : WizardPageBase
	{
		readonly ComboBox dsn;
		readonly TextBox connect, sql;
		readonly bool dataService;

		public WizardSQLQueryPage(WizardInfo info, ArchitectEngine engine) : this(info, engine, false) { }

		protected WizardSQLQueryPage(WizardInfo info, ArchitectEngine engine, bool dataService) : base(info)
		{
			this.dataService = dataService;
			Title = "Query";
			Description = dataService ? "Give the data service server and the query to run." : "Choose an ODBC data source and give the SQL query to run.";
			dsn = AddRow(dataService ? "Server:" : "Data source (DSN):", new ComboBox { DropDownStyle = ComboBoxStyle.DropDown });
			connect = AddRow("Connection string:", new TextBox());
			AddRow(null, new Label { Text = "Query:" });
			sql = AddRow(null, new TextBox { Multiline = true, ScrollBars = ScrollBars.Both, AcceptsReturn = true, WordWrap = false }, 150);
			if (!dataService) dsn.Items.AddRange(ArchitectEngine.GetDataSourceNames());
		}

		public override bool IsApplicable { get { return Info.InputType == (dataService ? DataSourceType.DATA_SERVICE_QUERY : DataSourceType.ARCHITECT_QUERY); } }

		public override void EnterPage()
		{
			dsn.Text = Info.DSNName;
			connect.Text = Info.ConnectString;
			sql.Text = Info.SQLQuery;
		}

		public override bool LeavePage(out string error)
		{
			error = null;
			if (dsn.Text.Trim().Length == 0 && connect.Text.Trim().Length == 0) { error = "Give a data source or a connection string."; return false; }
			if (sql.Text.Trim().Length == 0) { error = "Give a query."; return false; }
			Info.DSNName = dsn.Text.Trim();
			Info.ConnectString = connect.Text.Trim();
			Info.SQLQuery = sql.Text.Trim();
			return true;
		}
	}

	public class WizardDataSetPage : WizardDataSourcePage
	{
		public WizardDataSetPage(WizardInfo info, ArchitectEngine engine) : base(info, engine, true) { }

		protected override bool DataService { get { return true; } }
	}

	public class WizardDataSetQueryPage : WizardSQLQueryPage
	{
		public WizardDataSetQueryPage(WizardInfo info, ArchitectEngine engine) : base(info, engine, true) { }
	}
}
