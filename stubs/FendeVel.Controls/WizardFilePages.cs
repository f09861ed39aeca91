// Stands in for the file pages of the FendeVel.Controls library (data-import wizard: delimited and fixed-width text files);
// written for this program (CustMan).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using FendeVel.Platform;

namespace FendeVel.Controls.Wizard
{
	// What the two file pages share: the file, skipped rows, value length, byte order mark and encoding.
	public class WizardFilePageBase : WizardPageBase
	{
		static readonly string[] EncodingNames = { "System default", "UTF-8", "UTF-16 (little endian)", "UTF-16 (big endian)", "ASCII", "Latin-1 (ISO-8859-1)" };
		protected readonly TextBox File;
		protected readonly NumericUpDown Skip, MaxLength;
		protected readonly CheckBox Bom;
		readonly ComboBox encoding;

		public WizardFilePageBase(WizardInfo info) : base(info)
		{
			File = AddRow("File:", new TextBox());
			File.Width -= 34;
			Button browse = new Button { Text = "...", Location = new Point(File.Right + 4, File.Top - 1), Size = new Size(30, 23), Anchor = AnchorStyles.Top | AnchorStyles.Right };
			Controls.Add(browse);
			browse.Click += OnBrowse;
			encoding = AddRow("Encoding:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			encoding.Items.AddRange(EncodingNames);
			encoding.SelectedIndex = 1;
			Bom = AddRow(null, new CheckBox { Text = "Use the byte order mark of the file when it has one", Checked = true });
			Skip = AddRow("Rows to skip:", Number(0, 1000000, 0));
			MaxLength = AddRow("Longest value (0: any):", Number(0, 1000000, 0));
		}

		void OnBrowse(object sender, EventArgs e)
		{
			using (OpenFileDialog d = new OpenFileDialog { Filter = "Text files (*.txt;*.csv;*.dat)|*.txt;*.csv;*.dat|All files (*.*)|*.*", FileName = File.Text })
				if (d.ShowDialog(this) == DialogResult.OK) File.Text = d.FileName;
		}

		string fileName = "";
		int maxOutput, skip;
		bool useBom = true;
		Encoding chosenEncoding = new UTF8Encoding(false);

		// What the page held when the wizard left it.
		public string FileName { get { return fileName; } }
		public int MaxOutput { get { return maxOutput; } }
		public bool UseBOM { get { return useBom; } }
		public Encoding Encoding { get { return chosenEncoding; } }
		protected int Skipped { get { return skip; } }

		Encoding EncodingChoice
		{
			get
			{
				switch (encoding.SelectedIndex)
				{
					case 0: return Encoding.Default;
					case 2: return Encoding.Unicode;
					case 3: return Encoding.BigEndianUnicode;
					case 4: return Encoding.ASCII;
					case 5: return Encoding.GetEncoding(28591);
					default: return new UTF8Encoding(false);
				}
			}
		}

		protected bool CheckFile(out string error)
		{
			error = null;
			fileName = File.Text.Trim();
			maxOutput = (int)MaxLength.Value;
			skip = (int)Skip.Value;
			useBom = Bom.Checked;
			chosenEncoding = EncodingChoice;
			if (FileName.Length == 0) { error = "Choose a file."; return false; }
			if (!System.IO.File.Exists(FileName)) { error = "The file " + FileName + " does not exist."; return false; }
			return true;
		}
	}

	// A delimited file. The field names come from its first row (after the skipped rows) or are Field1, Field2, ...
	public class WizardTextFilePage : WizardFilePageBase
	{
		readonly ComboBox delimiter, qualifier;
		readonly CheckBox header, whitespace;

		public WizardTextFilePage(WizardInfo info) : base(info)
		{
			Title = "Delimited text file";
			Description = "Choose the file and say how its fields are separated.";
			delimiter = AddRow("Delimiter:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDown });
			delimiter.Items.AddRange(new object[] { "Comma (,)", "Tab", "Semicolon (;)", "Pipe (|)", "Space" });
			delimiter.SelectedIndex = 0;
			qualifier = AddRow("Text qualifier:", new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList });
			qualifier.Items.AddRange(new object[] { "Double quote (\")", "Single quote (')", "None" });
			qualifier.SelectedIndex = 0;
			header = AddRow(null, new CheckBox { Text = "The first row holds the field names", Checked = true });
			whitespace = AddRow(null, new CheckBox { Text = "Keep spaces around the values" });
		}

		public override bool IsApplicable { get { return Info.InputType == DataSourceType.TEXT_FILE; } }

		char delimiterValue = ',', qualifierValue = '"';
		bool hasHeader = true, keepSpaces;

		public char Delimiter { get { return delimiterValue; } }
		public char TextQualifier { get { return qualifierValue; } }

		// The rows before the data: the skipped rows and the row of names.
		public int SkipRows { get { return Skipped + (hasHeader ? 1 : 0); } }

		public bool PreserveWhitespace { get { return keepSpaces; } }

		char DelimiterChoice
		{
			get
			{
				switch (delimiter.SelectedIndex)
				{
					case 0: return ',';
					case 1: return '\t';
					case 2: return ';';
					case 3: return '|';
					case 4: return ' ';
				}
				string t = delimiter.Text;
				if (t == "\\t" || t.Equals("tab", StringComparison.OrdinalIgnoreCase)) return '\t';
				return t.Length > 0 ? t[0] : ',';
			}
		}

		public override bool LeavePage(out string error)
		{
			if (!CheckFile(out error)) return false;
			delimiterValue = DelimiterChoice;
			qualifierValue = qualifier.SelectedIndex == 0 ? '"' : qualifier.SelectedIndex == 1 ? '\'' : '\0';
			hasHeader = header.Checked;
			keepSpaces = whitespace.Checked;
			try
			{
				List<string> first = null;
				using (TextReader reader = new StreamReader(FileName, Encoding, UseBOM))
				{
					for (int i = 0; i < Skipped; i++) reader.ReadLine();
					first = ArchitectEngine.ReadDelimitedRecord(reader, Delimiter, TextQualifier);
				}
				if (first == null) { error = "The file has no rows after the skipped ones."; return false; }
				ArchitectEngine.TextField[] fields = new ArchitectEngine.TextField[first.Count];
				for (int i = 0; i < fields.Length; i++)
				{
					string name = hasHeader ? first[i].Trim() : "";
					fields[i] = new ArchitectEngine.TextField(name.Length > 0 ? name : "Field" + (i + 1), 0, 0);
				}
				Info.FieldInfo = fields;
				return true;
			}
			catch (Exception ex)
			{
				error = ex.Message;
				return false;
			}
		}
	}

	// A fixed-width file: the fields are given one a line as "name, first column, width" (columns count from 1).
	public class WizardFixedWidthFilePage : WizardFilePageBase
	{
		readonly NumericUpDown recordLength;
		readonly CheckBox truncate;
		readonly TextBox fields;

		public WizardFixedWidthFilePage(WizardInfo info) : base(info)
		{
			Title = "Fixed-width text file";
			Description = "Choose the file and give its fields. A record length of 0 reads the file line by line.";
			recordLength = AddRow("Record length:", Number(0, 1000000, 0));
			truncate = AddRow(null, new CheckBox { Text = "Cut records longer than the record length", Checked = true });
			AddRow(null, new Label { Text = "Fields, one a line, as: name, first column, width" });
			fields = AddRow(null, new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, AcceptsReturn = true, Font = new Font(FontFamily.GenericMonospace, 9f) }, 60);
		}

		public override bool IsApplicable { get { return Info.InputType == DataSourceType.FIXED_WIDTH_FILE; } }

		int length;
		bool cut = true;

		public int RecordLength { get { return length; } }
		public int SkipRows { get { return Skipped; } }
		public bool Truncate { get { return cut; } }

		public override bool LeavePage(out string error)
		{
			if (!CheckFile(out error)) return false;
			length = (int)recordLength.Value;
			cut = truncate.Checked;
			List<ArchitectEngine.TextField> list = new List<ArchitectEngine.TextField>();
			foreach (string raw in fields.Lines)
			{
				if (raw.Trim().Length == 0) continue;
				string[] p = raw.Split(',');
				int start, width;
				if (p.Length != 3 || p[0].Trim().Length == 0 || !int.TryParse(p[1].Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out start) || !int.TryParse(p[2].Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out width) || start < 1 || width < 1)
				{
					error = "This field line is not \"name, first column, width\": " + raw;
					return false;
				}
				list.Add(new ArchitectEngine.TextField(p[0].Trim(), start - 1, width));
			}
			if (list.Count == 0) { error = "Give at least one field."; return false; }
			Info.FieldInfo = list.ToArray();
			return true;
		}
	}
}
