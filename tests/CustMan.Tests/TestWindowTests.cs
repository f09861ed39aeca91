/*
 * Tests the testing window on its own, each test over a fresh copy of the sample QKB. Test types
 * one value into the unparsed grid and selects it, then fills the view with a node found through
 * PropertiesEditorTests.Node. It returns the form held in "activetestingform", whose type depends
 * on the node's family. Rows flattens a ListView so whole result rows can be compared. The last
 * two tests check that parsed rows survive switching between definitions with different tokens,
 * and that an input over the engine's limit shows a message instead of a form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan;
using Xunit;
using static CustMan.Tests.ViewJobTests;

namespace CustMan.Tests
{
	// TestingFormView on its own over a copy of the sample QKB: a value typed into its grid, run through a node,
	// and what the testing form of the node's output family shows.
	public class TestWindowTests : IDisposable
	{
		/// <summary>
		/// New per test, so the deletion of one test's copy cannot touch another's.
		/// </summary>
		private readonly SampleQkb sample = new SampleQkb();
		private readonly TestingFormView view = new TestingFormView();

		public TestWindowTests()
		{
			view.Show();
			// Sensitivity is set to "85" once, before any test fills the view; the pump lets the
			// change be handled.
			Get<ToolStripComboBox>(view, "toolStripComboBoxSensitivity").Text = "85";
			Gui.Pump(() => true);
		}

		public void Dispose()
		{
			view.Dispose();
			sample.Dispose();
		}

		// Types the value into the unparsed grid, selects it and fills the view with the node; returns the testing form.
		private Form Test(string definition, string node, string value)
		{
			// Clearing the grid first leaves only the typed value, and making its first cell
			// current marks it as the row to test.
			DataGridView grid = Get<DataGridView>(view, "dataGridViewUnparsed");
			grid.Rows.Clear();
			int row = grid.Rows.Add(value);
			grid.CurrentCell = grid.Rows[row].Cells[0];
			view.Fill(PropertiesEditorTests.Node(sample.Enusa(), definition, node));
			Gui.Pump(() => true);
			return Get<Form>(view, "activetestingform");
		}

		private static string[] Rows(Form form, string list)
		{
			// Each item becomes its subitem texts joined by " | ". For example, a result row with
			// subitems "MR" and "Mr" becomes "MR | Mr".
			return Get<ListView>(form, list).Items.Cast<ListViewItem>().Select(i => string.Join(" | ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text))).ToArray();
		}

		[Fact]
		public void StringsAndWordTransformsOfTheTypedWords()
		{
			Form casing = Test("Proper (Name)", "Capitalize the rest", "mr jOHN mcdonald");
			Assert.IsType<TestingFormNodeMultiWordTransform>(casing);
			// Each row pairs the input word, uppercased, with its transformed form; "McDonald"
			// stays as is on both sides.
			Assert.Equal(new[] { "MR | Mr", "JOHN | John", "McDonald | McDonald" }, Rows(casing, "listViewResults"));
			Form mappings = Test("Name", "Map to tokens", "Mr John Smith");
			Assert.Equal(new[] { "Prefix | MR", "Given Name | JOHN", "Family Name | SMITH" }, Rows(mappings, "listViewResults"));
			Assert.Equal(new[] { "Mr John Q Smith" }, Rows(Test("Name Standard", "Proper case", "MR JOHN Q SMITH"), "listViewResults"));
			Assert.Equal(new[] { "BOB | ROBERT | 100.00" }, Rows(Test("Individual/Organization", "Standard words", "bob smith"), "listViewResults"));
		}

		[Fact]
		public void VocabularyCategoriesAndParsePatternsOfTheTypedWords()
		{
			Form vocab = Test("Name", "Name words", "Mr John Smith");
			Assert.Equal(new[] { "MR | MR | PREFIX | HIGH", "JOHN | JOHN | GIVEN | HIGH", "SMITH | SMITH | FAMILY | HIGH" }, Rows(vocab, "listViewFirst"));
			Form patterns = Test("Name", "Name patterns", "Mr John Smith");
			Assert.Equal("NAME", Get<TextBox>(patterns, "textBoxResult").Text);
			Assert.Equal(new[] { "MR | PREFIX", "JOHN | GIVEN", "SMITH | FAMILY" }, Rows(patterns, "listViewFirst"));
			Assert.StartsWith("MR JOHN SMITH | NAME | 3 | PREFIX GIVEN FAMILY", Rows(patterns, "listViewSecond")[0]);
		}

		[Fact]
		public void EntityAndGuessScoresOfTheTypedWords()
		{
			Form gender = Test("Gender", "Token gender", "mr john smith");
			Assert.Equal("M", Get<TextBox>(gender, "textBoxResult").Text);
			Assert.Contains("MALE | 6", Rows(gender, "listViewScores"));
			Form language = Test("Language", "Score languages", "the house of john");
			Assert.Equal("ENGLISH", Get<TextBox>(language, "textBoxResult").Text);
			Assert.Equal(new[] { "ENGLISH | 100.00" }, Rows(language, "listViewFirst"));
		}

		[Fact]
		public void SpellerSuggestionsTokenRulesAndMatchCodesOfTheTypedWords()
		{
			Form speller = Test("Name Match", "Correct names", "jhon smith");
			// Picks the first rule after the speller form is shown, before its results are read.
			Get<ToolStripComboBox>(view, "toolStripComboBoxRule").SelectedIndex = 0;
			Assert.StartsWith("JHON | JOHN |", Rows(speller, "listViewResults").Single());
			Form rules = Test("Name Match", "Combination rules", "John Smith");
			Assert.Equal(new[] { "Given + Family | Satisfied | 100.00" }, Rows(rules, "listViewResults"));
			Form layout = Test("Name Match", "Match code layout", "Robert Smith");
			Assert.Equal("RBRT$SMT", Get<TextBox>(layout, "textBoxResult").Text);
		}

		[Fact]
		public void ParsedRowsKeepTheirValuesWhenTheNextDefinitionHasOtherTokens()
		{
			DataGridView grid = Get<DataGridView>(view, "dataGridViewParsed");
			// Fills with a definition rather than a node, so the parsed grid takes that
			// definition's token columns.
			view.Fill(PropertiesEditorTests.Def(sample.Enusa(), "Address Match"));
			grid.Rows.Add("12", "main", "st", "cary", "nc", "27513");
			grid.Rows.Add("3", "oak", "ave");
			grid.Rows.Add("7");
			grid.CurrentCell = grid.Rows[grid.NewRowIndex].Cells[0]; // where the next row is typed
			view.Fill(PropertiesEditorTests.Def(sample.Enusa(), "Name Match"));
			// After switching to Name Match, the first row is expected to hold exactly five
			// values. The sixth typed value, "27513", is not among its cells.
			Assert.Equal(new object[] { "12", "main", "st", "cary", "nc" }, grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
			view.Fill(PropertiesEditorTests.Def(sample.Enusa(), "Address Match"));
			// Switching back to Address Match keeps each row's first value: 12, 3 and 7. The
			// filter leaves out the grid's new-row line.
			Assert.Equal(new object[] { "12", "3", "7" }, grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[0].Value));
		}

		[Fact]
		public void AnInputLongerThanTheEngineTakesShowsItsMessageInsteadOfAForm()
		{
			// Checks the boundary: one character over MAX_CHARS_STRING yields no form and the
			// message, while exactly MAX_CHARS_STRING still yields a form.
			Assert.Null(Test("Name", "Words", new string('x', Constants.MAX_CHARS_STRING + 1)));
			Assert.Equal("The input is longer than " + Constants.MAX_CHARS_STRING + " characters.", Get<Label>(view, "labelTestMessage").Text);
			Assert.NotNull(Test("Name", "Words", new string('x', Constants.MAX_CHARS_STRING)));
		}
	}
}
