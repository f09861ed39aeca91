/*
 * Tests the Properties view on its own, each test over a fresh copy of the sample QKB. Because
 * xUnit builds a new instance per test, every test gets its own SampleQkb and shown
 * PropertiesFormView, and Dispose releases both. Def and Node find model objects by name, and
 * TestWindowTests uses them too. Fill loads an object, pumps messages until loading ends and
 * returns the editor now in "activepropform". The tests check which editor each object family
 * gets, that Apply writes into the node and the saved qkb.xml, and that an empty required library
 * is refused.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan;
using Xunit;
using static CustMan.Tests.ViewJobTests;

namespace CustMan.Tests
{
	// PropertiesFormView on its own over a copy of the sample QKB: the editor it picks, Apply, and a refused change.
	public class PropertiesEditorTests : IDisposable
	{
		private readonly SampleQkb sample = new SampleQkb();
		private readonly PropertiesFormView view = new PropertiesFormView();

		public PropertiesEditorTests()
		{
			view.Show();
		}

		public void Dispose()
		{
			// The view goes first, because the sample's Dispose releases the Qkb and deletes the
			// copy.
			view.Dispose();
			sample.Dispose();
		}

		/// <summary>
		/// Scans every datatype against every DefinitionType value and returns the first definition
		/// with the name. If names repeat, the scan order decides which one wins; no match throws
		/// with the name in the message.
		/// </summary>
		internal static Definition Def(Locale locale, string name)
		{
			foreach (Datatype datatype in locale.GetDatatypes(true))
				foreach (DefinitionType type in Enum.GetValues(typeof(DefinitionType)))
					foreach (Definition d in locale.GetDefinitions(datatype, type, true))
						if (d.GetName() == name)
							return d;
			throw new Exception("no definition " + name);
		}

		/// <summary>
		/// Searches the definition's top-level nodes and one level into each Group, so deeper
		/// nesting is not reached. A node's own title is tested before its members, so a Group
		/// titled like one of its members is returned itself.
		/// </summary>
		internal static DefNode Node(Locale locale, string definition, string title)
		{
			foreach (DefNode node in Def(locale, definition).GetNodes())
			{
				if (node.GetTitle() == title)
					return node;
				if (node is Group)
					foreach (DefNode member in ((Group)node).GetNodes())
						if (member.GetTitle() == title)
							return member;
			}
			throw new Exception("no node " + title);
		}

		private PropertiesFormBase Fill(object o)
		{
			view.Fill(o, true);
			Gui.Pump(() => !view.IsBusyLoading());
			return Get<PropertiesFormBase>(view, "activepropform");
		}

		[Fact]
		public void FillShowsTheEditorOfEachFamily()
		{
			Locale enusa = sample.Enusa();
			Definition name = Def(enusa, "Name");
			// objects and editors are parallel arrays. For example, index 0, the "Words" node,
			// must get a PropertiesFormNodeLibChop; index 7, the "Tokens" note, must get a
			// PropertiesFormNote.
			object[] objects = { Node(enusa, "Name", "Words"), Node(enusa, "Name", "Name"), Node(enusa, "Name", "Name patterns"), Node(enusa, "Name", "Parse patterns"),
				enusa, enusa.GetDatatypes(false).First(d => d.GetName() == "Name"), name, name.GetNotes().First(n => n.GetTitle() == "Tokens") };
			Type[] editors = { typeof(PropertiesFormNodeLibChop), typeof(PropertiesFormNodeDefinitionParse), typeof(PropertiesFormNodePatternParse), typeof(PropertiesFormGroupPatternParse),
				typeof(PropertiesFormLocale), typeof(PropertiesFormDatatype), typeof(PropertiesFormDef), typeof(PropertiesFormNote) };
			for (int i = 0; i < objects.Length; i++)
			{
				PropertiesFormBase editor = Fill(objects[i]);
				Assert.IsType(editors[i], editor);
				Assert.Same(objects[i], editor.GetObject());
				Assert.Contains(editor, Get<Panel>(view, "panel1").Controls.Cast<Control>());
			}
			// Refills the note after the loop so the editor's title box is read from a freshly
			// filled form.
			Assert.Equal("Tokens", Get<TextBox>(Fill(objects[7]), "textBoxTitle").Text);
		}

		[Fact]
		public void ApplyWritesTheChangedSettingIntoTheNodeAndTheSavedQkb()
		{
			DefNodeMatchScoreThreshold node = (DefNodeMatchScoreThreshold)Node(sample.Enusa(), "Name Match", "Score threshold");
			Get<NumericUpDown>(Fill(node), "numericUpDownThreshold").Value = 42;
			Button apply = Get<Button>(view, "buttonApply");
			Assert.True(apply.Enabled);
			Press(apply);
			Assert.Equal(42u, node.GetThreshold());
			Assert.True(node.GetDefinition().GetDirty());
			sample.Qkb.Save();
			// Reads the saved file directly: the first "node" element anywhere in qkb.xml whose
			// title attribute is "Score threshold".
			XElement saved = XDocument.Load(Path.Combine(sample.Path, "qkb.xml")).Descendants("node").First(n => (string)n.Attribute("title") == "Score threshold");
			Assert.Contains(saved.Elements("setting"), s => s.Value == "42");
			// The default token is set on the model before Fill, so the combo box has to take its
			// selection from the node.
			DefNodeTokenMappingExtraction map = (DefNodeTokenMappingExtraction)Node(sample.Enusa(), "Address Extraction", "Map to tokens");
			map.SetDefaultToken("Street Number"); // the sorted list puts later tokens before it
			Assert.Equal("Street Number", Get<ComboBox>(Fill(map), "comboBoxDefTok").SelectedItem);
		}

		[Fact]
		public void AnEmptyRequiredLibraryIsRefusedWithItsMessage()
		{
			DefNode node = Node(sample.Enusa(), "Name", "Words");
			ComboBox library = Get<ComboBox>(Fill(node), "comboBoxLibrary");
			// Index -1 clears the choice. The last assert shows the node keeps "en.chp", so the
			// refused value never reaches the model.
			library.SelectedIndex = -1;
			Assert.False(Get<Button>(view, "buttonApply").Enabled);
			Assert.Equal("A chop table is required", Get<Label>(view, "labelError").Text);
			Assert.Equal("en.chp", node.GetLibrary());
		}
	}
}
