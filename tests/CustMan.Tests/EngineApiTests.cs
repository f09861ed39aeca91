/*
 * Tests the BlueFusionPP engine API against a sample QKB that a SampleQkb fixture holds, opening
 * it and reading, editing, saving, exporting and importing its locales. Two helpers flatten the
 * data the tests inspect. One gathers every definition a locale sees across all datatypes and
 * definition types. The other gathers a definition's top-level nodes plus the members of its
 * groups. Most tests first activate ENUSA through sample.Enusa(), change something, and then query
 * the same Locale, Definition or DefNode objects to check the result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FendeVel.BlueFusionPP;
using Xunit;

namespace CustMan.Tests
{
	// The engine API (002) on the sample QKB, called as MainForm, DTDFormView and DiagramFormView call it.
	public class EngineApiTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance of this class for each test, so each test gets its own
		/// SampleQkb, which Dispose releases afterwards.
		/// </summary>
		private readonly SampleQkb sample = new SampleQkb();

		public void Dispose()
		{
			sample.Dispose();
		}

		/// <summary>
		/// Passing true to GetDatatypes and GetDefinitions includes items inherited from the parent
		/// locale, so for ENUSA the list also holds EN definitions. The loop runs over every
		/// DefinitionType value, DEFINITION_NONE included.
		/// </summary>
		private List<Definition> AllDefinitions(Locale locale)
		{
			List<Definition> all = new List<Definition>();
			foreach (Datatype datatype in locale.GetDatatypes(true))
				foreach (DefinitionType type in Enum.GetValues(typeof(DefinitionType)))
					all.AddRange(locale.GetDefinitions(datatype, type, true));
			return all;
		}

		/// <summary>
		/// Goes only one level deep: a group inside a group is listed, but its own members are not.
		/// </summary>
		private List<DefNode> AllNodes(Definition definition)
		{
			List<DefNode> all = new List<DefNode>();
			foreach (DefNode node in definition.GetNodes())
			{
				all.Add(node);
				if (node is Group)
					all.AddRange(((Group)node).GetNodes());
			}
			return all;
		}

		[Fact]
		public void ActivatingALocaleLoadsItWithItsParentAndListsDatatypesTokensAndDefinitions()
		{
			Assert.Contains(sample.Qkb.AvailableLocales(), lp => lp.GetISOName() == "ENUSA");
			Locale enusa = sample.Enusa();

			// The count is 1 while GetLoadedLocales(true) lists two locales, ENUSA and its parent
			// EN, both loaded by activating ENUSA.
			Assert.Equal(1, sample.Qkb.LoadedLocaleCount());
			Assert.Equal(new[] { "ENUSA", "EN" }, sample.Qkb.GetLoadedLocales(true).Select(l => l.GetISOName()).ToArray());
			Assert.Equal("EN", enusa.GetParent().GetISOName());
			Assert.Equal(LocaleType.LOCALE_COUNTRY, enusa.GetLocaleType());

			List<Datatype> datatypes = enusa.GetDatatypes(true);
			Datatype name = datatypes.Single(d => d.GetName() == "Name");
			Assert.Contains("Given Name", name.GetTokens().Select(t => t.GetName()));
			// Text belongs to EN, so it appears only when inherited datatypes are asked for (true)
			// and not with false.
			Assert.Equal("EN", datatypes.Single(d => d.GetName() == "Text").GetLocale().GetISOName());
			Assert.Empty(enusa.GetDatatypes(false).Where(d => d.GetName() == "Text"));

			List<Definition> definitions = AllDefinitions(enusa);
			foreach (DefinitionType type in Enum.GetValues(typeof(DefinitionType)))
				if (type != DefinitionType.DEFINITION_NONE)
					Assert.Contains(definitions, d => d.GetDefinitionType() == type && d.GetType().BaseType == typeof(Definition));
			// A second lookup by datatype, type and name must return the same instance, so
			// definitions are held by the locale rather than rebuilt on each call.
			Assert.All(definitions, d => Assert.Same(d, enusa.GetDefinitions(d.GetDatatype(), d.GetDefinitionType(), true).Single(e => e.GetName() == d.GetName())));
		}

		[Fact]
		public void EveryNodeAndGroupKindIsMadeFromTheQkbWithItsLinksAndGroups()
		{
			List<Definition> definitions = AllDefinitions(sample.Enusa());
			HashSet<Type> kinds = new HashSet<Type>();
			foreach (Definition definition in definitions)
			{
				List<DefNode> nodes = definition.GetNodes();
				// GetNodes must return the same node objects on each call, which the later edits
				// rely on.
				Assert.Same(nodes[0], definition.GetNodes()[0]);
				// Top-level nodes form a chain: each node lists its predecessor among its
				// inconnects.
				for (int i = 1; i < nodes.Count; i++)
					Assert.Contains(nodes[i - 1], nodes[i].GetInconnects());
				foreach (DefNode node in AllNodes(definition))
				{
					kinds.Add(node.GetType());
					Assert.NotEqual(string.Empty, node.GetTitle());
					Assert.True(node.GetWidth() > 0 && node.GetHeight() > 0);
				}
				foreach (Group group in nodes.OfType<Group>())
					Assert.All(group.GetNodes(), member => Assert.Same(group, member.GetGroup()));
			}
			// Reflection collects every concrete DefNode subclass in the engine assembly except
			// Note. Pinning the count at 88 makes a newly added kind fail here until the sample
			// QKB also produces it.
			List<Type> all = typeof(DefNode).Assembly.GetTypes().Where(t => !t.IsAbstract && t.IsSubclassOf(typeof(DefNode)) && t != typeof(Note)).ToList();
			Assert.Equal(88, all.Count);
			Assert.Empty(all.Where(t => !kinds.Contains(t)));
		}

		[Fact]
		public void AChangedSettingMakesTheLocaleDirtyAndIsFoundAfterSaveAndReopen()
		{
			Locale enusa = sample.Enusa();
			// The locale filter picks a node that ENUSA owns rather than one inherited from EN, so
			// the edit dirties ENUSA and is saved with it.
			DefNode vocab = AllDefinitions(enusa).SelectMany(AllNodes).First(n => n is DefNodeLibVocab && n.GetDefinition().GetLocale() == enusa);
			string definition = vocab.GetDefinition().GetName();
			// A different vocab file from the vault guarantees that SetLibrary is a real change.
			string other = Vault.Instance().GetVocabs(enusa, VaultFileFilter.NoFilter).Select(v => v.ShortFile).First(f => f != vocab.GetLibrary());

			Assert.False(enusa.GetDirty());
			vocab.SetLibrary(other);
			vocab.SetComment("changed");
			Assert.True(enusa.GetDirty());
			Assert.True(vocab.GetDefinition().GetDirty());

			// ClearDirtyFlags after Save resets the flag. Open then reloads the QKB from disk, so
			// the node found below by its "changed" comment comes from the saved files.
			sample.Qkb.Save();
			sample.Qkb.ClearDirtyFlags();
			Assert.False(enusa.GetDirty());
			sample.Open();

			DefNode reread = AllDefinitions(sample.Enusa()).Where(d => d.GetName() == definition).SelectMany(AllNodes).First(n => n.GetComment() == "changed");
			Assert.Equal(other, reread.GetLibrary());
		}

		[Fact]
		public void CopiesAndRemovesDatatypesAndDefinitions()
		{
			Locale enusa = sample.Enusa();
			Datatype name = enusa.GetDatatypes(false).Single(d => d.GetName() == "Name");
			int definitions = AllDefinitions(enusa).Count(d => d.GetDatatype().GetName() == "Name");

			// The prefix and suffix wrap the source name: "Copy of " + "Name" + "" gives "Copy of
			// Name". A deep copy also copies the datatype's definitions, which the count check
			// shows.
			Datatype deep = enusa.CopyDatatypeDeep(name, "Copy of ", "");
			Assert.Equal("Copy of Name", deep.GetName());
			Assert.Equal(name.GetTokens().Select(t => t.GetName()), deep.GetTokens().Select(t => t.GetName()));
			Assert.Equal(definitions, AllDefinitions(enusa).Count(d => d.GetDatatype().GetName() == "Copy of Name"));
			// A shallow copy, named "Name 2" by the suffix, copies no definitions.
			Datatype shallow = enusa.CopyDatatypeShallow(name, "", " 2");
			Assert.Empty(AllDefinitions(enusa).Where(d => d.GetDatatype().GetName() == "Name 2"));

			Definition parse = AllDefinitions(enusa).First(d => d.GetDatatype().GetName() == "Name" && d.GetLocale() == enusa);
			Definition copy = enusa.CopyDefinition(parse, "", " copy");
			Assert.Equal(AllNodes(parse).Count, AllNodes(copy).Count);
			// A second copy with the same suffix would have the name that the first copy already
			// holds, so it is refused.
			Assert.Throws<BFExceptionSingle>(() => enusa.CopyDefinition(parse, "", " copy"));

			enusa.RemoveDefinition(copy.GetDefinitionType(), copy.GetName());
			Assert.DoesNotContain(AllDefinitions(enusa), d => d.GetName() == parse.GetName() + " copy");
			enusa.RemoveDatatype("Copy of Name");
			enusa.RemoveDatatype(shallow.GetName());
			// After both copies are removed, "Name" is the only ENUSA datatype whose name contains
			// "Name".
			Assert.Equal(new[] { "Name" }, enusa.GetDatatypes(false).Select(d => d.GetName()).Where(n => n.Contains("Name")).ToArray());
			Assert.True(enusa.GetDirty());
		}

		[Fact]
		public void NewDatatypesAndDefinitionsAreAddedUnlessTheirNameIsTaken()
		{
			Locale enusa = sample.Enusa();
			// Tokens are created in the order of the given list.
			Datatype phone = enusa.AddDatatype("Phone", new List<string> { "Area Code", "Number" });
			Assert.Equal(new[] { "Area Code", "Number" }, phone.GetTokens().Select(t => t.GetName()).ToArray());
			// A taken datatype name is refused even when the token list is empty.
			Assert.Throws<BFExceptionSingle>(() => enusa.AddDatatype("Phone", new List<string>()));

			Definition parse = enusa.AddDefinition(phone, DefinitionType.DEFINITION_PARSE, "Phone");
			Assert.Contains(parse, enusa.GetDefinitions(phone, DefinitionType.DEFINITION_PARSE, false));
			// A new definition starts with a single node, its parse definition node.
			Assert.IsType<DefNodeDefinitionParse>(parse.GetNodes().Single());
			Assert.Throws<BFExceptionSingle>(() => enusa.AddDefinition(phone, DefinitionType.DEFINITION_PARSE, "Phone"));
			// An empty definition name is refused.
			Assert.Throws<BFExceptionSingle>(() => enusa.AddDefinition(phone, DefinitionType.DEFINITION_MATCH, ""));
			Assert.True(enusa.GetDirty());
		}

		[Fact]
		public void ADefinitionThatAnotherCallsCannotBeRemoved()
		{
			Locale enusa = sample.Enusa();
			List<Definition> definitions = AllDefinitions(enusa);
			DefNode embedded = definitions.Where(d => d.GetLocale() == enusa).SelectMany(AllNodes).First(n => n is DefNodeEmbedDefinitionCase);
			// On this node kind, GetDefinition returns the called definition's name, not the
			// owning Definition that DefNode.GetDefinition returns below.
			string calledName = ((DefNodeEmbedDefinitionCase)embedded).GetDefinition();
			Definition called = definitions.First(d => d.GetName() == calledName && d.GetLocale() == enusa);

			Assert.False(called.CanBeRemoved());
			// Removal fails with the caller's name in GetUsedBy, and the called definition is
			// still listed afterwards.
			BFExceptionUsedByOther used = Assert.Throws<BFExceptionUsedByOther>(() => enusa.RemoveDefinition(called.GetDefinitionType(), calledName));
			Assert.Contains(embedded.GetDefinition().GetName(), used.GetUsedBy());
			Assert.Contains(definitions, d => d.GetName() == calledName);
		}

		[Fact]
		public void AFolderThatIsNoQkbAndAnUnknownLocaleAreRefused()
		{
			// A folder that does not exist is refused, and the message names it.
			BFExceptionSingle e = Assert.Throws<BFExceptionSingle>(() => sample.Qkb.SetPath(Path.Combine(sample.Path, "missing")));
			Assert.Contains("missing", e.GetMessage());
			Assert.Throws<BFExceptionSingle>(() => sample.Qkb.ActivateLocale("XXXXX"));
		}

		[Fact]
		public void ADefinitionIsInvalidWhileANodeNamesALibraryFileThatIsNotInTheQkb()
		{
			Definition definition = AllDefinitions(sample.Enusa()).First(d => AllNodes(d).Any(n => n is DefNodeLibChop));
			string err = string.Empty;
			// err is passed as the assertion message, so a failure shows why the sample was
			// invalid.
			Assert.True(definition.GetValid(ref err), err);

			DefNode chop = AllNodes(definition).First(n => n is DefNodeLibChop);
			// A library name the QKB lacks makes the whole definition invalid and is named in err.
			// An empty name makes the node itself invalid.
			chop.SetLibrary("missing.chp");
			Assert.False(definition.GetValid(ref err));
			Assert.Contains("missing.chp", err);
			chop.SetLibrary(string.Empty);
			Assert.False(chop.GetValid(ref err));
		}

		[Fact]
		public void GroupsAddMoveAndRemoveTheirNodes()
		{
			Group group = AllDefinitions(sample.Enusa()).SelectMany(d => d.GetNodes()).OfType<GroupLibChop>().First();
			DefNode first = group.GetNodes()[0];
			// The first member of a group has nothing above it to move past.
			Assert.False(group.GetCanMoveUp(first));

			Note below = group.GetDefinition().AddNote();
			// The note sits 10 units below the group's bottom edge, so growing the group must push
			// it down.
			below.SetYCoord(group.GetYCoord() + (int)group.GetHeight() + 10, false);
			int belowY = below.GetYCoord();
			// AddNode inserts a node of the same kind right after the given one, here at index 1.
			DefNode added = group.AddNode(first);
			Assert.IsType<DefNodeLibChop>(added);
			Assert.True(below.GetYCoord() >= belowY + added.GetHeight()); // a note below the group moves down with the nodes
			Assert.Equal(1, group.GetNodes().IndexOf(added));
			Assert.True(group.GetCanRemoveNode());
			group.MoveUp(added);
			Assert.Equal(0, group.GetNodes().IndexOf(added));
			// After MoveUp the links are rebuilt in the new order: the moved node becomes the only
			// inconnect of the former first node.
			Assert.Equal(new[] { added }, first.GetInconnects());
			group.RemoveNode(added);
			Assert.DoesNotContain(added, group.GetNodes());
			Assert.Equal(first, group.GetNodes()[0]);

			Group patterns = AllDefinitions(sample.Enusa()).SelectMany(d => d.GetNodes()).OfType<GroupPatternExtraction>().First();
			DefNode summary = patterns.GetNodes().Last();
			// For a pattern group, adding at the summary inserts a pattern node before it.
			DefNode pattern = patterns.AddNode(summary);
			Assert.IsType<DefNodePatternExtraction>(pattern); // the type that the summary's insert title names
			Assert.Equal(summary, patterns.GetNodes().Last()); // the summary stays last and moves down
			Assert.True(summary.GetYCoord() >= pattern.GetYCoord() + pattern.GetHeight());
		}

		[Fact]
		public void NotesAreAddedAndRemovedEachItsOwn()
		{
			Definition definition = AllDefinitions(sample.Enusa()).First();
			Note a = definition.AddNote();
			Note b = definition.AddNote();
			a.SetTitle("first");
			// Each AddNote call creates a separate note, and removing one leaves the other in
			// place.
			Assert.NotEqual(a, b);
			Assert.Equal("first", a.GetTitle());
			definition.RemoveNote(b);
			Assert.Contains(a, definition.GetNotes());
			Assert.DoesNotContain(b, definition.GetNotes());
		}

		[Fact]
		public void DefaultArrangementPlacesNodesOneUnderTheOtherAndGroupsAroundTheirNodes()
		{
			Definition definition = AllDefinitions(sample.Enusa()).First(d => d.GetNodes().Any(n => n is Group));
			// Arrangement is expected to stack each top-level node at or below the bottom of the
			// previous one. Group members start strictly below the group's top and end within its
			// bottom.
			definition.ArrangeNodesDefault();
			List<DefNode> nodes = definition.GetNodes();
			for (int i = 1; i < nodes.Count; i++)
				Assert.True(nodes[i].GetYCoord() >= nodes[i - 1].GetYCoord() + nodes[i - 1].GetHeight());
			foreach (Group group in nodes.OfType<Group>())
				foreach (DefNode member in group.GetNodes())
					Assert.True(member.GetYCoord() > group.GetYCoord() && member.GetYCoord() + member.GetHeight() <= group.GetYCoord() + group.GetHeight());
		}

		[Fact]
		public void VaultListsTheLibraryFilesOfALocaleAndItsParents()
		{
			Locale enusa = sample.Enusa();
			Vault vault = Vault.Instance();
			List<VaultFile> all = vault.GetVocabs(enusa, VaultFileFilter.NoFilter);
			Assert.NotEmpty(all);
			// LocaleOnly keeps files of ENUSA alone. LocaleUp also admits the parent EN.
			Assert.All(vault.GetVocabs(enusa, VaultFileFilter.LocaleOnly), v => Assert.Equal("ENUSA", v.LocaleISO));
			Assert.All(vault.GetVocabs(enusa, VaultFileFilter.LocaleUp), v => Assert.Contains(v.LocaleISO, new[] { "ENUSA", "EN" }));

			string description = string.Empty;
			// For a known file the call returns 0 and sets description to that vault file's Name.
			Assert.Equal(0, vault.GetFileDescription(all[0].ShortFile, ref description));
			Assert.Equal(all[0].Name, description);
			// The overload that takes a resource key returns 3 for a file name the vault does not
			// hold.
			Assert.Equal(3, vault.GetFileDescription(vault.GetLibVocabResourceKey(), "none.vcb", ref description));
			Assert.True(sample.Qkb.LibraryIsLoaded(vault.GetChopTables(enusa, VaultFileFilter.NoFilter)[0].ShortFile));
		}

		[Fact]
		public void ExportedDatatypesAndDefinitionsImportAsCopiesWhereTheirNamesAreTaken()
		{
			Locale enusa = sample.Enusa();
			Datatype address = enusa.GetDatatypes(false).Single(d => d.GetName() == "Address");
			List<Definition> definitions = AllDefinitions(enusa).Where(d => d.GetDatatype().Equals(address)).ToList();
			string package = Path.Combine(sample.Path, "export");
			Directory.CreateDirectory(package);
			// Export fills libs, logs, qkbtype and qkbversion through these ref arguments, which
			// Import then takes back.
			Dictionary<string, LibraryType> libs = null;
			Dictionary<string, Dictionary<DefinitionType, System.Collections.Specialized.StringCollection>> logs = null;
			string qkbtype = string.Empty, qkbversion = string.Empty;
			sample.Qkb.Export(package, new List<Datatype> { address }, definitions, ref libs, ref logs, ref qkbtype, ref qkbversion);
			// Logs are keyed by locale ISO name and then by definition type; datatypes are logged
			// under DEFINITION_NONE.
			Assert.Contains("Address", logs["ENUSA"][DefinitionType.DEFINITION_NONE].Cast<string>());
			Assert.NotEmpty(libs);

			Dictionary<string, Dictionary<string, string>> copies;
			List<ImportLogLocale> result;
			// Importing into ENUSA, where Address already exists, renames it with the prefix,
			// giving "Copy of Address" in the result map.
			sample.Qkb.Import(package, qkbtype, qkbversion, libs, new System.Collections.Specialized.StringCollection { "ENUSA" }, "Copy of ", "", out copies, out result);
			Assert.True(result.Single().Success);
			Assert.Equal("Copy of Address", result.Single().Defs[DefinitionType.DEFINITION_NONE]["Address"]);
			Assert.Equal(libs.Keys, copies.Keys); // each library file, found in the QKB already
			// The imported copy carries as many definitions as the exported datatype had.
			Assert.Equal(definitions.Count, AllDefinitions(enusa).Count(d => d.GetDatatype().GetName() == "Copy of Address"));
		}
	}
}
