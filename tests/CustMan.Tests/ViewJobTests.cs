/*
 * xUnit tests that drive CustMan's MainForm and its docked windows through reflection. FieldOf,
 * Get and Call reach private fields, methods and event handlers. Press raises Click through
 * Control.OnClick, and Modal answers dialogs from a timer that watches Application.OpenForms. Each
 * test instance points HOME at a fresh temporary folder before its Gui is built, and Dispose
 * undoes that along with the ShowAncestors setting and dfconfig.ini. Most tests select a
 * definition and node, change the active properties editor, Apply, and then check the model
 * objects, the saved qkb.xml or the log the external tool script writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan;
using Xunit;

namespace CustMan.Tests
{
	// The jobs of the Properties, Test, Files, Notes and Error Log windows of MainForm, on a copy of the sample QKB.
	public class ViewJobTests : IDisposable
	{
		// Jumps to a definition show the ancestor locales, which MainForm keeps for the next session: put back as found.
		private readonly bool ancestors = Ancestors();
		/// <summary>
		/// Instance field initializers run in textual order, so the ancestors initializer has
		/// already switched HOME before this Gui is constructed.
		/// </summary>
		private Gui gui = new Gui();
		/// <summary>
		/// The HOME value that Dispose writes back once a test is done.
		/// </summary>
		private static readonly string home = Environment.GetEnvironmentVariable("HOME");

		// Each test keeps the Test window's values and the docking layout in a home folder of its own.
		private static bool Ancestors()
		{
			// The Guid "N" format gives 32 hex digits with no dashes, so each instance gets its
			// own folder name behind the "custman-home-" prefix that Dispose checks for.
			Environment.SetEnvironmentVariable("HOME", Path.Combine(Path.GetTempPath(), "custman-home-" + Guid.NewGuid().ToString("N")));
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Gui).TypeHandle); // the settings of the tests' own folder
			// Read only after HOME has been switched, so this is the ShowAncestors value seen
			// under the test's folder.
			return SettingDictionary.ReadRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.ShowAncestors);
		}

		/// <summary>
		/// The order matters: the Gui is disposed first, so anything it writes while closing lands
		/// in the temporary HOME. Only then is that folder removed and HOME restored. File.Delete
		/// does not throw when dfconfig.ini was never written.
		/// </summary>
		public void Dispose()
		{
			gui.Dispose();
			SettingDictionary.WriteRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.ShowAncestors, ancestors);
			// Deletes only a folder whose name carries the prefix set in Ancestors, so a HOME left
			// pointing anywhere else is never removed.
			if (Path.GetFileName(Environment.GetEnvironmentVariable("HOME")).StartsWith("custman-home-") && Directory.Exists(Environment.GetEnvironmentVariable("HOME")))
				Directory.Delete(Environment.GetEnvironmentVariable("HOME"), true);
			Environment.SetEnvironmentVariable("HOME", home);
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dfconfig.ini"));
		}

		/// <summary>
		/// GetField on a derived type does not return private fields declared in its base classes,
		/// so the lookup walks the BaseType chain itself. It returns the first match nearest the
		/// runtime type and throws MissingFieldException with the name when none is found.
		/// </summary>
		internal static FieldInfo FieldOf(Type t, string name)
		{
			for (; t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if (f != null)
					return f;
			}
			throw new MissingFieldException(name);
		}

		/// <summary>
		/// The cast throws InvalidCastException when the field holds another type; a null field
		/// value comes back as null for reference types.
		/// </summary>
		internal static T Get<T>(object o, string name)
		{
			return (T)FieldOf(o.GetType(), name).GetValue(o);
		}

		/// <summary>
		/// Instance methods only, matched by name and parameter count but not by parameter types.
		/// DeclaredOnly makes each level answer for itself, so a method on the runtime type wins
		/// over a base-class one. Among same-count overloads on one level, the first that
		/// GetMethods returns is used. Exceptions thrown by the target arrive wrapped in
		/// TargetInvocationException.
		/// </summary>
		internal static object Call(object o, string name, params object[] args)
		{
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
				if (m != null)
					return m.Invoke(o, args);
			}
			throw new MissingMethodException(name);
		}

		// The program's own resource strings (Properties.Resources is internal to CustMan).
		internal static class Res
		{
			private static string Get(string name)
			{
				// The generated Resources class is looked up by full name in MainForm's assembly
				// and its static property is read. A name with no such property makes GetProperty
				// return null and this line throw.
				return (string)typeof(MainForm).Assembly.GetType("FendeVel.CustMan.Properties.Resources").GetProperty(name, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
			}
			public static string SpellerPreset_High { get { return Get("SpellerPreset_High"); } }
			public static string DTDTree_Group_Schemes { get { return Get("DTDTree_Group_Schemes"); } }
			public static string DTDTree_Group_Vocabularies { get { return Get("DTDTree_Group_Vocabularies"); } }
			public static string FilesView_EditVocab { get { return Get("FilesView_EditVocab"); } }
			public static string DTDTree_DatePattern { get { return Get("DTDTree_DatePattern"); } }
			public static string QKB_OpenSuccess { get { return Get("QKB_OpenSuccess"); } }
		}

		/// <summary>
		/// Each access calls ActivateLocale("ENUSA") again instead of caching the locale.
		/// </summary>
		private Locale Enusa { get { return Qkb.Instance(false).ActivateLocale("ENUSA"); } }

		private Definition Def(string name)
		{
			return PropertiesEditorTests.Def(Enusa, name);
		}

		// Selects a definition in the Data Types tree and, when given, one of its nodes in the diagram.
		private DefNode Select(string definition, DefinitionType type, string node = null)
		{
			// The assertion fails the test if the tree cannot find the definition of that type in
			// the locale.
			Assert.True(gui.Field<DTDFormView>("dtdview").SelectDefinition(definition, type, Enusa));
			Gui.Pump(() => true);
			if (node == null)
				return null;
			// Matches on the title in depth-first order, so the first node with that title wins,
			// including nodes nested in groups; First throws if none matches.
			DefNode n = Flatten(Def(definition).GetNodes()).First(x => x.GetTitle() == node);
			Assert.True(gui.Field<DiagramFormView>("diagramview").SetSelection(n));
			// After the diagram selection is set, the form's own handler for diagram selection
			// changes is invoked directly with the same node.
			Call(gui.Form, "OnSelectionChangedDiagramView", n);
			Gui.Pump(() => true);
			return n;
		}

		/// <summary>
		/// Pre-order and lazy: a group comes before its members. For example, [G[a, b], c] yields
		/// G, a, b, c.
		/// </summary>
		private static System.Collections.Generic.IEnumerable<DefNode> Flatten(System.Collections.Generic.IEnumerable<DefNode> nodes)
		{
			foreach (DefNode n in nodes)
			{
				yield return n;
				if (n is Group)
					foreach (DefNode m in Flatten(((Group)n).GetNodes()))
						yield return m;
			}
		}

		private PropertiesFormBase Editor()
		{
			// Waits until the Properties window has finished loading, so the editor read next
			// belongs to the node just selected.
			Gui.Pump(() => !gui.Field<PropertiesFormView>("propertiesview").IsBusyLoading());
			return Get<PropertiesFormBase>(gui.Field<PropertiesFormView>("propertiesview"), "activepropform");
		}

		// Picks a library file in a library combo of an editor.
		private static void Pick(PropertiesFormBase editor, ComboBox combo, string file)
		{
			// Tries each index in turn, leaving the combo on it, until the editor reports that the
			// selected library is the wanted file; each trial can raise the combo's selection
			// events. With items [x.sch, enusa_case.sch, y.sch], it sets 0, then 1, matches and
			// keeps 1. First throws InvalidOperationException when no item matches.
			combo.SelectedIndex = Enumerable.Range(0, combo.Items.Count).First(i => { combo.SelectedIndex = i; return (string)Call(editor, "GetSelectedLibShortFile", combo) == file; });
		}

		// Presses the Apply button of the Properties window, which the editor's validation must have enabled.
		private void Apply()
		{
			Button apply = Get<Button>(gui.Field<PropertiesFormView>("propertiesview"), "buttonApply");
			// Press does not check Enabled, so this assertion guards it, and the error label's
			// text becomes the failure message that explains a disabled button.
			Assert.True(apply.Enabled, Get<Label>(gui.Field<PropertiesFormView>("propertiesview"), "labelError").Text);
			Press(apply);
		}

		// Clicks a control as the user does (Click handlers run even when the docked window is behind another tab).
		internal static void Press(Control c)
		{
			// OnClick is protected on Control, so it is reached by reflection and raises Click
			// directly, whatever the control's Enabled or Visible state.
			typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty });
			Gui.Pump(() => true);
		}

		// Runs an action that opens modal dialogs: each one that opens goes, in turn, to the next answer, which fills it
		// and gives the result to close it with (None: the answer closed it itself).
		internal static void Modal(Action open, params Func<Form, DialogResult>[] answers)
		{
			// Counts the answers used so far; the tick handler and the final checks share it.
			int i = 0;
			// Remembers forms already answered, so a dialog that stays open across later ticks is
			// not handed the next answer.
			System.Collections.Generic.HashSet<Form> seen = new System.Collections.Generic.HashSet<Form>();
			// A WinForms timer ticks on the UI thread, including inside the message loop of a
			// ShowDialog call that open() blocks in, which is how the answers reach dialogs opened
			// synchronously.
			Timer timer = new Timer { Interval = 50 };
			timer.Tick += delegate
			{
				// At most one new modal form is answered per tick, because of the return below; a
				// second dialog waits for a later tick.
				foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
					if (f.Modal && f.Visible && i < answers.Length && seen.Add(f))
					{
						DialogResult r = answers[i++](f);
						if (r != DialogResult.None)
							f.DialogResult = r;
						return;
					}
			};
			timer.Start();
			try
			{
				open();
				// Keeps pumping until every answer has been used. The timer is disposed in finally
				// even if open() throws, and the count check then fails a test whose dialogs did
				// not all appear.
				Gui.Pump(() => i >= answers.Length);
			}
			finally
			{
				timer.Dispose();
			}
			Assert.Equal(answers.Length, i);
		}

		/// <summary>
		/// Depth-first over the Controls collections, checking each child before its descendants;
		/// the control passed in is not itself tested, and null means no match.
		/// </summary>
		internal static T Find<T>(Control c) where T : Control
		{
			foreach (Control child in c.Controls)
			{
				T found = child as T ?? Find<T>(child);
				if (found != null)
					return found;
			}
			return null;
		}

		private XElement Saved(string definition, string title)
		{
			// Reads qkb.xml from disk again, so only what a save actually wrote is seen. It takes
			// the named definition whose parent has iso ENUSA and then its first descendant with
			// that title; First throws if either is missing.
			XDocument doc = XDocument.Load(Path.Combine(gui.Sample.Path, "qkb.xml"));
			return doc.Descendants("definition").First(d => (string)d.Attribute("name") == definition && (string)d.Parent.Attribute("iso") == "ENUSA")
				.Descendants().First(n => (string)n.Attribute("title") == title);
		}

		// Points every external program at the stand-in, which logs what it was asked to open; returns the log.
		internal static string ExternalTool()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			// Walks up from the test binaries until a stubs/ExternalTool folder exists; GetParent
			// returns null at the root, so a missing folder ends in an exception here.
			while (!Directory.Exists(Path.Combine(dir, "stubs", "ExternalTool")))
				dir = Directory.GetParent(dir).FullName;
			string tool = Path.Combine(dir, "stubs", "ExternalTool", "externaltool.sh");
			// Writes a [CUSTOMIZE] section with one "Name=path" line per ToolApplication enum
			// name, so every tool resolves to the same script.
			File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dfconfig.ini"),
				new[] { "[CUSTOMIZE]" }.Concat(Enum.GetNames(typeof(ExternalTools.ToolApplication)).Select(n => n + "=" + tool)));
			// GetTempFileName creates an empty file; deleting it leaves a unique unused path, so
			// WaitForLog can tell when the script has written it.
			string log = Path.GetTempFileName();
			File.Delete(log);
			// Set in this process's environment, which processes it starts inherit.
			Environment.SetEnvironmentVariable("CUSTMAN_EXTERNALTOOL_LOG", log);
			return log;
		}

		internal static string WaitForLog(string log)
		{
			// Waits for the log to exist and be non-empty, not just created, before it is read.
			Gui.Pump(() => File.Exists(log) && File.ReadAllText(log).Length > 0);
			return File.ReadAllText(log);
		}

		private TestingFormView Tests { get { return gui.Field<TestingFormView>("testview"); } }

		// Types a value into the Test window's unparsed grid and selects it, as the user does; returns the list of the testing form.
		private ListView TestUnparsed(string value)
		{
			// Each call adds a new row, so the results read after it belong to this value only.
			DataGridView grid = Get<DataGridView>(Tests, "dataGridViewUnparsed");
			int row = grid.Rows.Add(value);
			// The selection that the Test window acts on is made by moving the current cell to the
			// new row.
			grid.CurrentCell = grid.Rows[row].Cells[0];
			Gui.Pump(() => true);
			return Results();
		}

		private ListView Results()
		{
			// Asserts that a testing form is open and returns its first ListView in depth-first
			// order.
			Form form = Get<Form>(Tests, "activetestingform");
			Assert.NotNull(form);
			return Find<ListView>(form);
		}

		private static string[] Column(ListView list, int column)
		{
			// SubItems[0] is the item's own text, so column 0 is the first visible column.
			return list.Items.Cast<ListViewItem>().Select(i => i.SubItems[column].Text).ToArray();
		}

		[Fact]
		public void PropertiesApplyWritesTheEditedSettingAndSaveKeepsIt()
		{
			Group group = (Group)Select("Name Match", DefinitionType.DEFINITION_MATCH, "Token match");
			Assert.True(group.GetUsed());
			Get<CheckBox>(Editor(), "checkBoxUsed").Checked = false;
			Apply();
			Assert.False(group.GetUsed());
			// A trailing "*" on the form title marks unsaved changes.
			Assert.EndsWith("*", gui.Form.Text);
			// The save's confirmation is answered Yes; the setting is then checked in the file on
			// disk, not in memory.
			gui.Click("saveToolStripMenuItem", DialogResult.Yes);
			Assert.Equal("0", Saved("Name Match", "Token match").Elements("setting").First(e => (string)e.Attribute("name") == "used").Value);
		}

		[Fact]
		public void LibraryComboListsTheLocaleSchemesAndAppliesThePickedOne()
		{
			DefNode node = Select("Address Extraction", DefinitionType.DEFINITION_EXTRACTION, "Street types");
			PropertiesFormBase editor = Editor();
			ComboBox combo = Get<ComboBox>(editor, "comboBoxLibrary");
			// Three entries, the same number the Files window shows under the schemes group.
			Assert.Equal(3, combo.Items.Count);
			Pick(editor, combo, "enusa_case.sch");
			Apply();
			Assert.Equal("enusa_case.sch", node.GetLibrary());
		}

		[Fact]
		public void EditButtonOpensTheNodesGrammarInTheGrammarEditor()
		{
			string log = ExternalTool();
			Select("Address Extraction", DefinitionType.DEFINITION_EXTRACTION, "Street lines");
			Press(Get<Button>(Editor(), "buttonOpen"));
			// The log holds whatever the script was asked to open, so the check is that the full
			// path of the node's grammar file was passed.
			Assert.Contains(Path.Combine(gui.Sample.Path, "grammar", "enusa_address.gmr"), WaitForLog(log));
		}

		[Fact]
		public void SpellerAdvancedOptionsPickAPresetThatApplyWrites()
		{
			DefNodeSpeller speller = (DefNodeSpeller)Select("Name Match", DefinitionType.DEFINITION_MATCH, "Correct names");
			PropertiesFormBase editor = Editor();
			Pick(editor, Get<ComboBox>(editor, "comboBoxSchemeKnown"), "enusa_standard.sch");
			// The popup is closed by pressing OK inside the answer, so the answer returns None and
			// sets no DialogResult.
			Modal(() => Press(Get<Button>(editor, "buttonEditOpt")), popup =>
			{
				SpellerParamsAdvancedForm advanced = Find<SpellerParamsAdvancedForm>(popup);
				Get<ComboBox>(advanced, "comboBoxOpt").SelectedIndex = (int)SpellerPreset.SPELLER_PRESET_HIGH;
				Press(Get<Button>(advanced, "buttonOK"));
				return DialogResult.None;
			});
			Assert.Equal(Res.SpellerPreset_High, Get<TextBox>(editor, "textBoxOpt").Text);
			Apply();
			Assert.Equal(SpellerPreset.SPELLER_PRESET_HIGH, speller.SelectedPreset());

			// An edit on a preset while Custom exists becomes Custom with that edit
			Modal(() => Press(Get<Button>(editor, "buttonEditOpt")), popup =>
			{
				SpellerParamsAdvancedForm advanced = Find<SpellerParamsAdvancedForm>(popup);
				ComboBox preset = Get<ComboBox>(advanced, "comboBoxOpt");
				NumericUpDown minWordLength = Get<NumericUpDown>(advanced, "numericUpDownMinWordLength");
				// Trace: editing High makes Custom with length 5; picking High again and editing
				// gives Custom with 6, not 5, which the asserts and the GetPresetValues check
				// confirm.
				minWordLength.Value = 5;
				preset.SelectedIndex = (int)SpellerPreset.SPELLER_PRESET_HIGH;
				minWordLength.Value = 6;
				Assert.Equal((int)SpellerPreset.SPELLER_PRESET_CUSTOM, preset.SelectedIndex);
				Assert.Equal(6, minWordLength.Value);
				Press(Get<Button>(advanced, "buttonOK"));
				return DialogResult.None;
			});
			Apply();
			NodeSpellerPresetParams custom = new NodeSpellerPresetParams();
			speller.GetPresetValues(SpellerPreset.SPELLER_PRESET_CUSTOM, ref custom);
			Assert.Equal(6u, custom.minWordLength);
		}

		[Fact]
		public void TokenMappingsExcludeACategoryAndAddAPatternCategory()
		{
			DefNodeTokenMappingParse mappings = (DefNodeTokenMappingParse)Select("Name", DefinitionType.DEFINITION_PARSE, "Map to tokens");
			PropertiesFormBase editor = Editor();
			ListBox available = Get<ListBox>(editor, "listBoxAvailable");
			// Captured before buttonAdd, since adding can move the item out of this list.
			string category = (string)available.Items[0];
			available.SelectedIndex = 0;
			Press(Get<Button>(editor, "buttonAdd"));
			ListView tokens = Get<ListView>(editor, "listViewPatternTokens");
			// The pattern dialog adds to the token selected here; the same item's text is used in
			// the final check.
			tokens.Items[0].Selected = true;
			Modal(() => Press(Get<Button>(editor, "buttonPatternAdd")), f =>
			{
				Get<TextBox>(f, "textBoxPattern").Text = "GIVEN";
				return DialogResult.OK;
			});
			Apply();
			Assert.True(mappings.GetExcludedCategories().ContainsKey(category));
			Assert.Contains(mappings.GetTokens(), t => t.GetToken() == tokens.Items[0].Text && t.GetArray().Contains("GIVEN"));
		}

		[Fact]
		public void TokenCombRuleGetsAConditionFromTheConditionDialog()
		{
			DefNodeTokenCombRule rule = (DefNodeTokenCombRule)Select("Name Match", DefinitionType.DEFINITION_MATCH, "Given + Family");
			int before = rule.Conditions().Count;
			Modal(() => Press(Get<Button>(Editor(), "buttonConditionAdd")), f =>
			{
				// Answers the condition dialog with token Family Name, the first category and
				// Negate, closing it with OK.
				Get<ComboBox>(f, "comboBoxToken").SelectedItem = "Family Name";
				Get<ComboBox>(f, "comboBoxCategory").SelectedIndex = 0;
				Get<CheckBox>(f, "checkBoxNegate").Checked = true;
				return DialogResult.OK;
			});
			Apply();
			// Exactly one condition is added by the dialog plus Apply.
			Assert.Equal(before + 1, rule.Conditions().Count);
			Assert.Contains(rule.Conditions(), c => c.token == "Family Name" && c.negate);
		}

		[Fact]
		public void GenderValueAddedThroughItsDialogIsApplied()
		{
			DefNodeDefinitionGender gender = (DefNodeDefinitionGender)Select("Gender", DefinitionType.DEFINITION_GENDER, "Gender");
			Modal(() => Press(Get<Button>(Editor(), "buttonAdd")), f =>
			{
				Get<TextBox>(f, "textBoxValuename").Text = "N";
				Get<TextBox>(f, "textBoxDescription").Text = "Neutral";
				return DialogResult.OK;
			});
			Apply();
			Assert.Contains(gender.GetGenderValues().GetList(), v => v.GetName() == "N" && v.GetDescription() == "Neutral");
		}

		[Fact]
		public void MatchcodeLayoutRangeOfATokenIsApplied()
		{
			DefNodeMatchcodeLayout layout = (DefNodeMatchcodeLayout)Select("Name Match", DefinitionType.DEFINITION_MATCH, "Match code layout");
			TabControl tabs = Get<TabControl>(Editor(), "tabControl1");
			// The first control of the first tab page's first child is taken as the row for a
			// single token; its Token property names the key into Positions().
			Control panel = tabs.TabPages[0].Controls[0].Controls[0];
			Get<CheckBox>(panel, "checkBoxToken").Checked = true;
			Get<NumericUpDown>(panel, "numericUpDownEnd").Value = 7;
			// Apply is passed as the action because it opens a dialog here, which is answered OK.
			Modal(Apply, overlapWarning => DialogResult.OK);
			string token = (string)panel.GetType().GetProperty("Token").GetValue(panel);
			Assert.Equal(7u, layout.Positions()[token][0].GetEnd());
		}

		[Fact]
		public void EditOfAnEmbeddedTokenizeDefinitionSelectsItInTheTree()
		{
			Select("Name Match", DefinitionType.DEFINITION_MATCH, "Tokenize name");
			// Pressing the editor's edit button changes the selection in the Data Types tree; the
			// selected tree node's Tag holds the definition.
			Press(Get<Button>(Editor(), "btnEdit"));
			Crownwood.DotNetMagic.Controls.TreeControlEx tree = Get<Crownwood.DotNetMagic.Controls.TreeControlEx>(gui.Field<DTDFormView>("dtdview"), "treeControl1");
			Definition selected = (Definition)tree.SelectedNode.Tag;
			Assert.Equal("Name", selected.GetName());
			Assert.Equal(DefinitionType.DEFINITION_PARSE, selected.GetDefinitionType());
		}

		[Fact]
		public void AllowParsedInputShowsTheParsedTabWithTheTokenColumns()
		{
			Select("Proper (Name)", DefinitionType.DEFINITION_CASE, "Tokenize name");
			Crownwood.DotNetMagic.Controls.TabControl tabs = Get<Crownwood.DotNetMagic.Controls.TabControl>(Tests, "tabControl1");
			Crownwood.DotNetMagic.Controls.TabPage parsed = Get<Crownwood.DotNetMagic.Controls.TabPage>(Tests, "tabPageParsed");
			// The parsed tab is absent until Allow Parsed is applied, and its grid then carries
			// one column per token, named and ordered as listed.
			Assert.False(tabs.TabPages.Contains(parsed));
			Get<CheckBox>(Editor(), "checkBoxAllowParsed").Checked = true;
			Apply();
			Assert.True(tabs.TabPages.Contains(parsed));
			Assert.Equal(new[] { "Prefix", "Given Name", "Middle Name", "Family Name", "Suffix" }, Get<DataGridView>(Tests, "dataGridViewParsed").Columns.Cast<DataGridViewColumn>().Select(c => c.Name));
		}

		[Fact]
		public void TestWindowRunsTheTypedValueThroughTheSelectedNode()
		{
			Select("Name", DefinitionType.DEFINITION_PARSE, "Words");
			Assert.Equal(new[] { "MR", "JOHN", "Q", "SMITH", "JR" }, Column(TestUnparsed("Mr. John Q Smith, Jr."), 0));
			// A second value goes into a new row, so only "ann lee" is in these results.
			Assert.Equal(new[] { "ANN", "LEE" }, Column(TestUnparsed("ann lee"), 0));
		}

		[Fact]
		public void TestWindowRunsParsedInputOneValuePerToken()
		{
			Select("Name Standard", DefinitionType.DEFINITION_STANDARDIZATION, "Join tokens");
			Crownwood.DotNetMagic.Controls.TabControl tabs = Get<Crownwood.DotNetMagic.Controls.TabControl>(Tests, "tabControl1");
			tabs.SelectedTab = Get<Crownwood.DotNetMagic.Controls.TabPage>(Tests, "tabPageParsed");
			DataGridView grid = Get<DataGridView>(Tests, "dataGridViewParsed");
			int row = grid.Rows.Add();
			// Cells are set by column name, one value per token; moving the current cell then runs
			// the row.
			grid.Rows[row].Cells["Given Name"].Value = "john";
			grid.Rows[row].Cells["Family Name"].Value = "smith";
			grid.CurrentCell = grid.Rows[row].Cells[0];
			Gui.Pump(() => true);
			Assert.Contains("JOHN SMITH", Column(Results(), 0));
		}

		[Fact]
		public void ImportTestValuesFromADelimitedTextFileThroughTheWizard()
		{
			string csv = Path.GetTempFileName();
			// The second record is quoted and holds a comma, which must come back as one value
			// with the quotes removed.
			File.WriteAllLines(csv, new[] { "Id,Name", "1,John Smith", "2,\"Lee, Ann\"" });
			Select("Name", DefinitionType.DEFINITION_PARSE, "Words");
			DataGridView grid = Get<DataGridView>(Tests, "dataGridViewUnparsed");
			int before = grid.Rows.Count;
			Modal(() => Get<ToolStripButton>(Tests, "toolStripButtonImport").PerformClick(), wizard =>
			{
				// Pages come from the wizard's PropertyPages property and are found by type name,
				// so page order matters only for the first page.
				Control[] pages = ((System.Collections.IEnumerable)wizard.GetType().GetProperty("PropertyPages").GetValue(wizard)).Cast<Control>().ToArray();
				pages[0].Controls.OfType<RadioButton>().First(r => r.Text == "Delimited text file").Checked = true;
				Press(Get<Button>(wizard, "next"));
				Get<TextBox>(pages.First(p => p.GetType().Name == "WizardTextFilePage"), "File").Text = csv;
				Press(Get<Button>(wizard, "next"));
				Get<ComboBox>(pages.First(p => p.GetType().Name == "WizardInputFieldPage"), "fieldBox").SelectedItem = "Name";
				Press(Get<Button>(wizard, "finish"));
				return DialogResult.None;
			});
			File.Delete(csv);
			// Rows from the last one counted before the import onward are kept and cells without
			// text dropped, so only the imported values are compared in order.
			Assert.Equal(new[] { "John Smith", "Lee, Ann" }, grid.Rows.Cast<DataGridViewRow>().Skip(before - 1).Select(r => r.Cells[0].Value as string).Where(v => v != null));
		}

		[Fact]
		public void TestValuesAreKeptInTheTestingConfigFileForTheNextSession()
		{
			// This local shadows the static field and holds the per-test HOME so that finally can
			// restore it.
			string home = Environment.GetEnvironmentVariable("HOME");
			string mine = Path.Combine(Path.GetTempPath(), "custman-home-" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("HOME", mine);
			try
			{
				Select("Name", DefinitionType.DEFINITION_PARSE, "Words");
				TestUnparsed("Kept Value");
				// Disposing the Gui is what writes testing.xml under the HOME set just above; the
				// new Gui then reads the value back from it.
				gui.Dispose();
				Assert.Contains("Kept Value", File.ReadAllText(Path.Combine(mine, ".config", "FendeVel", "Customize", "testing.xml")));
				gui = new Gui();
				Assert.Contains("Kept Value", Get<DataGridView>(Tests, "dataGridViewUnparsed").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value as string));
			}
			finally
			{
				Environment.SetEnvironmentVariable("HOME", home);
				Directory.Delete(mine, true);
			}
		}

		private FilesFormView Files { get { return gui.Field<FilesFormView>("filesview"); } }

		private TreeNode FileNode(string name)
		{
			// Searches only second-level nodes, the files under each group; every such node's Tag
			// is cast to VaultFile.
			return Get<TreeView>(Files, "treeView1").Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).First(n => ((VaultFile)n.Tag).ShortFile == name);
		}

		// Right-clicks a node of the Files tree, which selects it and opens its context menu (closed again here).
		private void RightClick(TreeNode node)
		{
			// The tree's mouse-click handler is called directly with a right-button event; both
			// context menus are then closed so neither stays open for later steps.
			Call(Files, "OnNodeMouseClicked", node.TreeView, new TreeNodeMouseClickEventArgs(node, MouseButtons.Right, 1, 0, 0));
			Get<ContextMenuStrip>(Files, "contextMenuStrip1").Close();
			Get<ContextMenuStrip>(Files, "contextMenuStrip2").Close();
		}

		[Fact]
		public void FilesWindowListsTheLibrariesByGroupWithTheirDetails()
		{
			TreeView tree = Get<TreeView>(Files, "treeView1");
			// Six group nodes, three of them files of the schemes group.
			Assert.Equal(6, tree.Nodes.Count);
			Assert.Equal(3, tree.Nodes.Cast<TreeNode>().First(g => g.Text == Res.DTDTree_Group_Schemes).Nodes.Count);
			ListView details = Get<ListView>(Files, "listViewDetails");
			tree.SelectedNode = FileNode("enusa_address.gmr");
			// Waits until the details list shows the selected file's path; row 3 then holds its
			// last-write time in the resource date pattern.
			Gui.Pump(() => details.Items[0].SubItems[1].Text.EndsWith(".gmr"));
			Assert.Equal(Path.Combine(gui.Sample.Path, "grammar", "enusa_address.gmr"), details.Items[0].SubItems[1].Text);
			Assert.Equal(File.GetLastWriteTime(Path.Combine(gui.Sample.Path, "grammar", "enusa_address.gmr")).ToString(Res.DTDTree_DatePattern), details.Items[3].SubItems[1].Text);
		}

		[Fact]
		public void FilesWindowOpensAFileInItsEditorByDoubleClickOrMenu()
		{
			string log = ExternalTool();
			TreeNode vocab = FileNode("enusa_gender.vcb");
			RightClick(vocab);
			Assert.Equal(Res.FilesView_EditVocab, Get<ContextMenuStrip>(Files, "contextMenuStrip1").Items[0].Text);
			Get<ToolStripMenuItem>(Files, "openToolStripMenuItem").PerformClick();
			Assert.Contains(Path.Combine(gui.Sample.Path, "vocab", "enusa_gender.vcb"), WaitForLog(log));
			// Deleting the log makes the next WaitForLog wait for a fresh write instead of reading
			// the first launch's entry.
			File.Delete(log);
			Get<TreeView>(Files, "treeView1").SelectedNode = FileNode("en_names.phx");
			Call(Files, "OnDoubleClickTreeControlQKBFiles", Files, EventArgs.Empty);
			Assert.Contains(Path.Combine(gui.Sample.Path, "phonetx", "en_names.phx"), WaitForLog(log));
		}

		[Fact]
		public void FindUsageListsTheDefinitionsAndNavigatesToTheNode()
		{
			Get<ToolStripButton>(gui.Field<DTDFormView>("dtdview"), "toolStripButtonShowHideAncestors").PerformClick(); // the tree is not built anew on the way
			Select("Name Match", DefinitionType.DEFINITION_MATCH, "Token match");
			Get<CheckBox>(Editor(), "checkBoxUsed").Checked = false;
			Apply();
			gui.Click("saveToolStripMenuItem", DialogResult.Yes); // the tree marks the definition's type, then clears the mark
			RightClick(FileNode("en_names.phx"));
			Get<ToolStripMenuItem>(Files, "findUsageToolStripMenuItem").PerformClick();
			Gui.Pump(() => true);
			FindForm find = Application.OpenForms.OfType<FindForm>().Single();
			ListView users = Get<ListView>(find, "listViewUsers");
			// Column 3 of the users list holds the definition name; Name Match is the only user of
			// this file.
			Assert.Equal(new[] { "Name Match" }, Column(users, 3));
			users.Items[0].Selected = true;
			Call(find, "OnDoubleClickListViewUsers", users, EventArgs.Empty);
			Gui.Pump(() => true);
			// Double-clicking a user moves both the diagram and the Test window to the node that
			// uses the file.
			Assert.Equal("Sound-alike", gui.Field<DiagramFormView>("diagramview").GetCurrentSelectedNode().GetTitle());
			Assert.Equal("Sound-alike", Get<DefNode>(Tests, "activetestingnode").GetTitle());
			find.Close();
		}

		[Fact]
		public void DeleteOfAFileInUseWarnsAndRemovesItWhenConfirmed()
		{
			TreeNode node = FileNode("en_names.phx");
			RightClick(node);
			// The warning for a file in use is answered Yes; the file then goes from disk, and its
			// tree node is removed, which leaves its TreeView null.
			Modal(() => Get<ToolStripMenuItem>(Files, "deleteToolStripMenuItem").PerformClick(), f => DialogResult.Yes);
			Assert.False(File.Exists(Path.Combine(gui.Sample.Path, "phonetx", "en_names.phx")));
			Assert.Null(node.TreeView);
		}

		[Fact]
		public void CopyAFileToAnExternalFolder()
		{
			string outside = Path.Combine(Path.GetTempPath(), "custman-out-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(outside);
			RightClick(FileNode("en.chp"));
			Modal(() => Get<ToolStripMenuItem>(Files, "exportToolStripMenuItem").PerformClick(), f =>
			{
				Get<TextBox>(f, "textBoxFolder").Text = outside;
				Press(Get<Button>(f, "buttonOK"));
				return DialogResult.None;
			});
			// The copy must match the sample's file byte for byte as text.
			Assert.Equal(File.ReadAllText(Path.Combine(gui.Sample.Path, "chopinfo", "en.chp")), File.ReadAllText(Path.Combine(outside, "en.chp")));
			Directory.Delete(outside, true);
		}

		[Fact]
		public void CopyAFileInFromAnExternalLocation()
		{
			string outside = Path.Combine(Path.GetTempPath(), "enusa_extra.vcb");
			// The sample's gender vocabulary is copied under a new name, overwriting any copy left
			// behind, so the import brings in a file the QKB does not have yet.
			File.Copy(Path.Combine(gui.Sample.Path, "vocab", "enusa_gender.vcb"), outside, true);
			TreeNode vocabs = Get<TreeView>(Files, "treeView1").Nodes.Cast<TreeNode>().First(g => g.Text == Res.DTDTree_Group_Vocabularies);
			RightClick(vocabs);
			Modal(() => Get<ToolStripMenuItem>(Files, "toolStripMenuItemImport").PerformClick(), f =>
			{
				Get<TextBox>(f, "textBoxFile").Text = outside;
				Press(Get<Button>(f, "buttonOK"));
				return DialogResult.None;
			});
			File.Delete(outside);
			Assert.True(File.Exists(Path.Combine(gui.Sample.Path, "vocab", "enusa_extra.vcb")));
			// Waits for the new file to appear in the tree before FileNode looks it up, since
			// FileNode throws when no node matches.
			Gui.Pump(() => Get<TreeView>(Files, "treeView1").Nodes.Cast<TreeNode>().SelectMany(g => g.Nodes.Cast<TreeNode>()).Any(n => ((VaultFile)n.Tag).ShortFile == "enusa_extra.vcb"));
			Assert.NotNull(FileNode("enusa_extra.vcb"));
		}

		[Fact]
		public void NotesWindowSavesTheCommentOfTheSelectedNode()
		{
			NotesFormView notes = gui.Field<NotesFormView>("notesview");
			Crownwood.DotNetMagic.Controls.TreeControl tree = Jobs.Tree(gui.Form);
			// Selects the Name data type under the first root of the form's tree, so the note
			// belongs to the data type rather than to a node.
			tree.SelectedNode = tree.Nodes[0].Nodes.Cast<Crownwood.DotNetMagic.Controls.Node>().First(n => n.Text == "Name");
			Gui.Pump(() => true);
			Get<TextBox>(notes, "textBoxContents").Text = "People's names";
			Press(Get<Button>(notes, "buttonSave"));
			Assert.True(Enusa.GetDirty()); // a data type's note is an unsaved change of its locale
			DefNode node = Select("Name", DefinitionType.DEFINITION_PARSE, "Words");
			Get<TextBox>(notes, "textBoxContents").Text = "Splits at spaces";
			Button save = Get<Button>(notes, "buttonSave");
			// The Save button is enabled by the text change, and pressing it writes the note into
			// the node and marks the form unsaved.
			Assert.True(save.Enabled);
			Press(save);
			Assert.Equal("Splits at spaces", node.GetComment());
			Assert.EndsWith("*", gui.Form.Text);
		}

		[Fact]
		public void ErrorLogShowsSuccessThenTheLoadErrorsOfAReload()
		{
			TextBox log = Get<TextBox>(gui.Field<ErrorLogFormView>("errorlogview"), "textBoxLog");
			Assert.Equal(Res.QKB_OpenSuccess, log.Text);
			string xml = Path.Combine(gui.Sample.Path, "qkb.xml");
			// Rewrites the sample file so the Gender definition has a type name the loader does
			// not know.
			File.WriteAllText(xml, File.ReadAllText(xml).Replace("type=\"DEFINITION_GENDER\"", "type=\"DEFINITION_BOGUS\""));
			// The reload prompt is answered OK, and the log is then expected to name both the
			// definition and the unknown type.
			gui.Click("reloadToolStripMenuItem", DialogResult.OK);
			Gui.Pump(() => log.Text.Contains("DEFINITION_BOGUS"));
			Assert.Contains("Gender", log.Text);
			Assert.Contains("DEFINITION_BOGUS", log.Text);
		}

		[Fact]
		public void AnExternalToolThatIsNotConfiguredWarnsAndFailsToRun()
		{
			// With no dfconfig.ini, the launch shows a warning, answered here, and returns -1.
			File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dfconfig.ini"));
			int code = 0;
			// The return code is set inside the action, since Modal takes an Action.
			Modal(() => code = new ExternalTools().LaunchToolApplicationSynch(ExternalTools.ToolApplication.GrammarEditor, "x.gmr"), warning => DialogResult.OK);
			Assert.Equal(-1, code);
			// Writing the configuration again makes the same launch succeed with 0.
			ExternalTool();
			Assert.Equal(0, new ExternalTools().LaunchToolApplicationSynch(ExternalTools.ToolApplication.GrammarEditor, "x.gmr"));
		}
	}
}
