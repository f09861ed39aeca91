using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using AxDIALib;
using Crownwood.DotNetMagic.Controls;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan;
using Xunit;

namespace CustMan.Tests
{
	// The jobs of the Data Types tree (DTDFormView) and the diagram (DiagramFormView, DIACtrlEx over the DIA stand-in),
	// each driven through the view's own buttons, menu items, mouse and dialogs, on a copy of the sample QKB.
	public class TreeAndDiagramJobTests : IDisposable
	{
		private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
		private const string Enusa = "English (United States)";
		private readonly Gui gui = new Gui();
		/// <summary>
		/// The Forms timer ticks on the UI thread whenever messages are pumped, including inside
		/// the message loop of a modal ShowDialog. That is how it sees dialogs the code under test
		/// blocks on.
		/// </summary>
		private readonly Timer watchdog = new Timer { Interval = 50 };
		private readonly Queue<Action<Form>> steps = new Queue<Action<Form>>();
		private readonly List<Form> handled = new List<Form>();
		private readonly List<string> unexpected = new List<string>();

		public TreeAndDiagramJobTests()
		{
			// Each modal dialog goes to the next step the test queued; any other is closed and reported.
			watchdog.Tick += delegate
			{
				// handled keeps a dialog that is still closing from being answered a second time
				// on the next tick.
				Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Modal && o != gui.Form && !handled.Contains(o));
				if (f == null) return;
				handled.Add(f);
				// Steps are taken in the order the dialogs open. A dialog with no queued step gets
				// Cancel, so it cannot block the test, and is recorded.
				if (steps.Count > 0) steps.Dequeue()(f);
				else { unexpected.Add(f.Text + ": " + Text(f)); f.DialogResult = DialogResult.Cancel; }
			};
			watchdog.Start();
		}

		public void Dispose()
		{
			watchdog.Dispose();
			gui.Dispose();
			// Runs after the views are disposed, so an unexpected dialog fails the test even when
			// its own asserts passed.
			Assert.Empty(unexpected);
		}

		// reflection: private fields and handlers of the views
		private static T Get<T>(object o, string name)
		{
			// Walks the base types because GetField with NonPublic does not return private fields
			// declared in a base class.
			for (Type t = o.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(name, Any);
				if (f != null) return (T)f.GetValue(o);
			}
			throw new MissingFieldException(o.GetType().Name, name);
		}

		private static object Call(object o, Type type, string name, params object[] args)
		{
			// The name must match exactly one method on type. A missing name gives a
			// NullReferenceException, and an overload makes GetMethod throw
			// AmbiguousMatchException.
			return type.GetMethod(name, Any).Invoke(o, args);
		}

		// the text of a message box or the first label of a dialog
		private static string Text(Form f)
		{
			FieldInfo text = f.GetType().GetField("msgbox_text", Any);
			// Message boxes keep their text in msgbox_text; for any other dialog the texts of its
			// direct labels are joined.
			return text != null ? (string)text.GetValue(f) : string.Join(" ", f.Controls.OfType<Label>().Select(l => l.Text));
		}

		private static T Find<T>(Control root, string name) where T : Control
		{
			// Searches all descendants. When no control has the name, [0] throws
			// IndexOutOfRangeException.
			return (T)root.Controls.Find(name, true)[0];
		}

		// Does the action; the modal dialogs it opens are handed, in turn, to the given steps.
		private void Dialogs(Action action, params Action<Form>[] answers)
		{
			foreach (Action<Form> a in answers) steps.Enqueue(a);
			action();
			// The first pump runs until every step has been taken; the second lets the last dialog
			// finish closing. The assert catches steps that no dialog took.
			Gui.Pump(() => steps.Count == 0);
			Gui.Pump(() => true);
			Assert.Empty(steps);
		}

		// Presses the key (with its modifiers) in the control through the key message that the message loop hands it.
		public static void Key(Control c, Keys key)
		{
			// 0x100 is WM_KEYDOWN. PreProcessControlMessage lets the control and its parents take
			// it as a command key, such as the form's AcceptButton. Only an unprocessed message
			// reaches the control's window procedure.
			Message down = Message.Create(c.Handle, 0x100, (IntPtr)key, IntPtr.Zero);
			if (c.PreProcessControlMessage(ref down) != PreProcessControlState.MessageProcessed) c.WindowTarget.OnMessage(ref down);
		}

		// Types into the focused control through the key messages that the message loop hands it; \r is the Enter key.
		private static void Type(Control c, string text)
		{
			c.Focus();
			foreach (char ch in text)
			{
				// 0x102 is WM_CHAR. For '\r' a Return key-down is sent before the character, as a
				// keyboard would.
				Message press = Message.Create(c.Handle, 0x102, (IntPtr)ch, IntPtr.Zero);
				if (ch == '\r') Key(c, Keys.Return);
				if (c.PreProcessControlMessage(ref press) != PreProcessControlState.MessageProcessed) c.WindowTarget.OnMessage(ref press);
			}
		}

		private static Action<Form> Answer(DialogResult r)
		{
			return f => f.DialogResult = r;
		}

		private static Action<Form> Press(string button, Action<Form> fill = null)
		{
			return f => { if (fill != null) fill(f); Find<Button>(f, button).PerformClick(); };
		}

		// the Data Types tree
		private DTDFormView Dtd { get { return gui.Field<DTDFormView>("dtdview"); } }
		private TreeControlEx Tree { get { return Get<TreeControlEx>(Dtd, "treeControl1"); } }

		// The tree node at the path of texts (dirty markers left out), or null.
		private Node Node(params string[] path)
		{
			NodeCollection nodes = Tree.Nodes;
			Node found = null;
			foreach (string text in path)
			{
				// An asterisk is the dirty marker, so "Phone*" matches "Phone". Any asterisk in a
				// real name is dropped as well.
				found = nodes.Cast<Node>().FirstOrDefault(n => n.Text.Replace("*", "") == text);
				if (found == null) return null;
				nodes = found.Nodes;
			}
			return found;
		}

		private object Select(params string[] path)
		{
			Tree.SelectNode(Node(path));
			Gui.Pump(() => true);
			// The Tag is the QKB object behind the node: a Locale, Datatype, Definition or
			// DefinitionType.
			return Tree.SelectedNode.Tag;
		}

		private void Click(object view, string item, params Action<Form>[] answers)
		{
			Dialogs(() => Get<ToolStripItem>(view, item).PerformClick(), answers);
		}

		/// <summary>
		/// The object the active Properties editor holds.
		/// </summary>
		private object Shown { get { return Get<PropertiesFormBase>(gui.Field<Form>("propertiesview"), "activepropform").GetObject(); } }

		// the diagram
		private DiagramFormView Diagram { get { return gui.Field<DiagramFormView>("diagramview"); } }
		private DIACtrlEx Ex { get { return Get<DIACtrlEx>(Diagram, "diaCtrlEx1"); } }
		private AxDIACtrl Ax { get { return Get<AxDIACtrl>(Ex, "axDIACtrl1"); } }

		private Definition Open(params string[] path)
		{
			Definition def = (Definition)Select(new[] { Enusa }.Concat(path).ToArray());
			// Waits until the diagram has objects, so only definitions with at least one node can
			// be opened this way.
			Gui.Pump(() => Ex.mapping.GetNodeCount() > 0);
			return def;
		}

		private DefNode Part(Definition def, string title)
		{
			// Looks the title up in the diagram that is currently shown and returns null when no
			// object has it.
			for (int i = 0; i < Ex.mapping.GetNodeCount(); i++)
				if (Ex.mapping.GetDefNodeAtIndex(i).GetTitle() == title) return Ex.mapping.GetDefNodeAtIndex(i);
			return null;
		}

		private DIALib.DIANode Dia(DefNode def) { return Ex.mapping.GetCtrlByDef(def).DIANode; }

		private static void Mouse(Control c, string what, MouseButtons b, int x, int y, int clicks = 1)
		{
			// Calls the protected OnMouse... handler through reflection, so no real mouse input is
			// involved.
			Call(c, typeof(Control), what, new MouseEventArgs(b, clicks, x, y, 0));
			Gui.Pump(() => true);
		}

		// Drags the diagram object by its title (or, resizing, by its lower right corner).
		private void Drag(DefNode def, int dx, int dy, bool resize = false)
		{
			DIALib.DIANode n = Dia(def);
			// Grabs 5 pixels inside the top left corner, on the title. For a resize it grabs 3
			// pixels inside the lower right corner.
			int x = resize ? n.X + n.Width - 3 : n.X + 5, y = resize ? n.Y + n.Height - 3 : n.Y + 5;
			Mouse(Ax, "OnMouseDown", MouseButtons.Left, x, y);
			Mouse(Ax, "OnMouseMove", MouseButtons.Left, x + dx, y + dy);
			Mouse(Ax, "OnMouseUp", MouseButtons.Left, x + dx, y + dy);
		}

		// Right-clicks the diagram object and clicks the item of the context menu that opens.
		private void Context(DefNode def, string item, params Action<Form>[] answers)
		{
			DIALib.DIANode n = Dia(def);
			// A right button release opens the object's context menu. The menu items are read from
			// the DiagramFormView fields.
			Mouse(Ax, "OnMouseUp", MouseButtons.Right, n.X + 5, n.Y + 5);
			ToolStripItem mi = Get<ToolStripItem>(Diagram, item);
			Dialogs(() => mi.PerformClick(), answers);
			// All three menus are closed because the open one depends on whether the object is a
			// node, a group or a note.
			foreach (ContextMenuStrip cms in new[] { "contextMenuStripNode", "contextMenuStripGroup", "contextMenuStripNote" }.Select(s => Get<ContextMenuStrip>(Diagram, s)))
				cms.Close();
			Gui.Pump(() => true);
		}

		/// <summary>
		/// The main form marks unsaved changes with an asterisk in its title.
		/// </summary>
		private bool Dirty { get { return gui.Form.Text.Contains("*"); } }

		// Selecting a definition in the tree fills the diagram and the Properties view; selecting the locale empties the diagram
		[Fact]
		public void BrowsingTheTreeDrivesTheOtherViews()
		{
			Assert.Equal(new[] { "Address", "Name", "Text" }, Node(Enusa).Nodes.Cast<Node>().Select(n => n.Text));
			Assert.Contains("Parse", Node(Enusa, "Name").Nodes.Cast<Node>().Select(n => n.Text));
			Definition def = Open("Name", "Parse", "Name");
			Assert.Equal("Name", def.GetName());
			Assert.Equal(def, Shown);
			Assert.NotNull(Part(def, "Trim"));
			Assert.Equal(Select(Enusa), Shown);
			Assert.Equal(0, Ex.mapping.GetNodeCount());
		}

		// New Data Type opens PropertiesFormDatatype in a popup; the tokens are typed a line each; Enter in the name (OK) adds the data type to the locale and the tree
		[Fact]
		public void NewDataTypeAddsItToTheLocaleAndTree()
		{
			Locale locale = (Locale)Select(Enusa);
			Click(Dtd, "toolStripButtonNewDatatype", f =>
			{
				Type(Find<TextBox>(f, "textBoxName"), "Phone");
				Type(Find<TextBox>(f, "textBoxTokens"), "Area Code\rNumber"); // Enter starts a new token, it does not press OK
				// Enter in the name box goes through PreProcessControlMessage to the dialog's OK.
				Type(Find<TextBox>(f, "textBoxName"), "\r");
			});
			// A data type that has not been saved yet shows the dirty marker.
			Assert.Equal("Phone*", Tree.SelectedNode.Text);
			Datatype phone = locale.GetDatatypes(true).Single(d => d.GetName() == "Phone");
			Assert.Equal(new[] { "Area Code", "Number" }, phone.GetTokens().Select(t => t.GetName()));
			Assert.True(Dirty);
		}

		// New Definition opens PropertiesFormDef with the selected data type; OK adds the definition under its type
		[Fact]
		public void NewDefinitionAddsItUnderItsDataTypeAndType()
		{
			Select(Enusa, "Address");
			Click(Dtd, "toolStripMenuNewDefinition", Press("buttonOK", f =>
			{
				Find<TextBox>(f, "textBoxName").Text = "Street Gender";
				ComboBox type = Find<ComboBox>(f, "comboBoxType");
				type.SelectedIndex = type.Items.IndexOf("Gender");
			}));
			Definition def = (Definition)Tree.SelectedNode.Tag;
			Assert.Equal(Tree.SelectedNode, Node(Enusa, "Address", "Gender", "Street Gender"));
			Assert.Equal(DefinitionType.DEFINITION_GENDER, def.GetDefinitionType());
			Assert.Equal("Address", def.GetDatatype().GetName());
		}

		// Create copy of a data type (deep, after the warning, its definitions named as copies) and of a definition
		[Fact]
		public void CreateCopyCopiesDataTypesDeepAndDefinitions()
		{
			Select(Enusa, "Address");
			Click(Dtd, "toolStripButtonCreateCopy", Answer(DialogResult.Yes));
			// The copy's child nodes carry dirty markers, which are stripped to compare their
			// names with the original's.
			Assert.Equal(Node(Enusa, "Address").Nodes.Cast<Node>().Select(n => n.Text), Node(Enusa, "Copy of Address").Nodes.Cast<Node>().Select(n => n.Text.Replace("*", "")));
			Assert.Equal("Copy of Address", ((Definition)Node(Enusa, "Copy of Address", "Parse", "Copy of Address").Tag).GetDatatype().GetName());
			Select(Enusa, "Copy of Address", "Parse", "Copy of Address");
			Click(Dtd, "toolStripButtonDelete", Answer(DialogResult.Yes));
			Assert.NotNull(Node(Enusa, "Address", "Parse", "Address")); // removing the copy's definition leaves the original's
			Select(Enusa, "Name", "Match", "Name Match");
			Click(Dtd, "toolStripMenuCreateCopy");
			Definition copy = (Definition)Tree.SelectedNode.Tag;
			Assert.Equal("Copy of Name Match", copy.GetName());
			Assert.Equal(Part(copy, "Phonetics").GetTitle(), "Phonetics");
		}

		// Create Copy (Data Type only) copies the data type and its tokens, without definitions
		[Fact]
		public void CreateCopyDataTypeOnlyLeavesTheDefinitionsOut()
		{
			Select(Enusa, "Name");
			Click(Dtd, "toolStripMenuCreateCopyShallow");
			Datatype copy = (Datatype)Tree.SelectedNode.Tag;
			Assert.Equal("Copy of Name", copy.GetName());
			// The sample's Name data type has five tokens, and the shallow copy keeps them all.
			Assert.Equal(5, copy.GetTokens().Count);
			Assert.Empty(Node(Enusa, "Copy of Name").Nodes.Cast<Node>());
		}

		// Delete removes a definition after the question; a definition that another one uses can't be deleted, by the button or the key
		[Fact]
		public void DeleteRemovesADefinitionButRefusesOneInUse()
		{
			Select(Enusa, "Name", "Gender", "Gender");
			Click(Dtd, "toolStripButtonDelete", Answer(DialogResult.Yes));
			Assert.Null(Node(Enusa, "Name", "Gender"));
			// After the delete, the selection is on the data type that held the definition.
			Assert.Equal(Node(Enusa, "Name"), Tree.SelectedNode);
			Select(Enusa, "Name", "Parse", "Name");
			Assert.False(Get<ToolStripItem>(Dtd, "toolStripButtonDelete").Enabled);
			// No steps are queued, so any dialog the Delete key opens is cancelled and reported as
			// unexpected.
			Dialogs(() => Call(Dtd, typeof(DTDFormView), "OnKeyDownTree", Tree, new KeyEventArgs(Keys.Delete)));
			Assert.NotNull(Node(Enusa, "Name", "Parse", "Name"));
		}

		// The toggle shows the parent locale English above English (United States), and hides it again
		[Fact]
		public void ShowHideAncestorsTogglesTheParentLocale()
		{
			Click(Dtd, "toolStripButtonShowHideAncestors");
			Assert.Equal(new[] { "English", Enusa }, Tree.Nodes.Cast<Node>().Select(n => n.Text));
			Assert.NotNull(Node("English", "Text", "Case", "Proper"));
			Click(Dtd, "toolStripMenuItemToggle");
			Assert.Equal(new[] { Enusa }, Tree.Nodes.Cast<Node>().Select(n => n.Text));
		}

		// Deprecate usage asks for a reason (GenericEntryForm) and marks the definition; Remove deprecation clears it
		[Fact]
		public void DeprecateAndApproveADefinition()
		{
			Definition def = (Definition)Select(Enusa, "Address", "Match", "Address Match");
			Click(Dtd, "toolStripMenuDeprecate", Press("buttonOK", f => Find<TextBox>(f, "textBoxEntry").Text = "Use Name Match"));
			string reason = string.Empty;
			Assert.True(def.GetDeprecated(ref reason));
			Assert.Equal("Use Name Match", reason);
			Assert.Contains("Use Name Match", Tree.SelectedNode.Tooltip);
			Assert.True(Get<ToolStripItem>(Dtd, "toolStripMenuApprove").Available);
			Click(Dtd, "toolStripMenuApprove");
			Assert.False(def.GetDeprecated(ref reason));
			Assert.DoesNotContain("Use Name Match", Tree.SelectedNode.Tooltip);
		}

		// Find selects the next node whose text holds the search string: the button, then F3
		[Fact]
		public void FindSelectsTheNextMatchingNode()
		{
			// The Data Types content is brought forward before searching.
			gui.Field<Crownwood.DotNetMagic.Docking.Content>("dtdcontent").BringToFront();
			Get<TextBox>(Dtd, "textBoxSearch").Text = "gender";
			Get<Button>(Dtd, "buttonSearch").PerformClick();
			// The first match is the Gender type folder, whose Tag is a DefinitionType. F3 moves
			// on to the Gender definition inside it.
			Assert.Equal(DefinitionType.DEFINITION_GENDER, Tree.SelectedNode.Tag);
			Call(Dtd, typeof(DTDFormView), "OnKeyDownView", Dtd, new KeyEventArgs(Keys.F3));
			Assert.IsAssignableFrom<Definition>(Tree.SelectedNode.Tag);
			Assert.Equal("Gender", Tree.SelectedNode.Text);
		}

		// The context item Properties brings the Properties window forward
		[Fact]
		public void PropertiesMenuItemShowsThePropertiesWindow()
		{
			Select(Enusa, "Name");
			Assert.False(gui.Field<Form>("propertiesview").Visible);
			Click(Dtd, "toolStripMenuProperties");
			Assert.True(gui.Field<Form>("propertiesview").Visible);
		}

		// The hidden definition report is not tested: it writes C:\temp\report.xml and starts Internet Explorer.

		// A definition's nodes, groups and notes become diagram objects at their places, drawn in their colours;
		// clicking a node selects it for the other views and a double click shows Properties
		[Fact]
		public void DiagramShowsTheDefinitionAndSelectsNodes()
		{
			Definition def = Open("Name", "Parse", "Name");
			List<DIACtrlObject> ctrls = Enumerable.Range(0, Ex.mapping.GetNodeCount()).Select(i => Ex.mapping.GetCtrlByDef(Ex.mapping.GetDefNodeAtIndex(i))).ToList();
			Assert.Equal(def.GetNodes().OfType<Group>().Count(), ctrls.OfType<DIACtrlGroup>().Count());
			Assert.Equal(new[] { "About this definition", "Tokens" }, ctrls.OfType<DIACtrlNote>().Select(c => Ex.mapping.GetDefByCtrl(c).GetTitle()));
			Assert.All(ctrls, c => Assert.Equal(Ex.mapping.GetDefByCtrl(c).GetYCoord(), c.Y));
			DefNode top = Part(def, "Name");
			using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(Ax.Width, Ax.Height))
			{
				Ax.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bmp.Width, bmp.Height));
				// The pixel 8 right and 3 down from the node's corner lies inside its fill. The
				// background colour is an ARGB uint, compared with ToArgb.
				Assert.Equal(top.GetBackgroundColor(), (uint)bmp.GetPixel(top.GetXCoord() + 8, top.GetYCoord() + 3).ToArgb());
			}
			DefNode trim = Part(def, "Trim");
			Mouse(Ax, "OnMouseDown", MouseButtons.Left, Dia(trim).X + 5, Dia(trim).Y + 5);
			Mouse(Ax, "OnMouseUp", MouseButtons.Left, Dia(trim).X + 5, Dia(trim).Y + 5);
			Assert.Equal(trim, Shown);
			Assert.False(gui.Field<Form>("propertiesview").Visible);
			Mouse(Ax, "OnMouseDoubleClick", MouseButtons.Left, Dia(trim).X + 5, Dia(trim).Y + 5, 2);
			Assert.True(gui.Field<Form>("propertiesview").Visible);
		}

		// Add note, then a click on the diagram, adds a note there
		[Fact]
		public void AddNotePlacesANoteWhereClicked()
		{
			Definition def = Open("Address", "Parse", "Address");
			int notes = def.GetNotes().Count;
			Click(Diagram, "toolStripButtonAddNote");
			// After Add note, the click goes to cursorcontainer over the diagram, and the note is
			// placed at that point.
			Mouse(Get<Control>(Ex, "cursorcontainer"), "OnMouseDown", MouseButtons.Left, 300, 250);
			Note note = def.GetNotes().Last();
			Assert.Equal(notes + 1, def.GetNotes().Count);
			Assert.Equal(new[] { 300, 250 }, new[] { note.GetXCoord(), note.GetYCoord() });
			Assert.IsType<DIACtrlNote>(Ex.mapping.GetCtrlByDef(note));
			Assert.Equal(note, Shown);
			Assert.True(Dirty);
		}

		// The grid button shows and hides the diagram's grid
		[Fact]
		public void GridButtonTogglesTheGrid()
		{
			Assert.False(Ax.GetVisible("Grid"));
			Click(Diagram, "toolStripButtonToggleGrid");
			Assert.True(Ax.GetVisible("Grid"));
			Click(Diagram, "toolStripButtonToggleGrid");
			Assert.False(Ax.GetVisible("Grid"));
		}

		// While the diagram is held, a dragged node goes back and the definition keeps its place
		[Fact]
		public void HoldKeepsNodesInPlace()
		{
			Definition def = Open("Name", "Parse", "Name");
			DefNode top = Part(def, "Name");
			Click(Diagram, "toolStripButtonHold");
			Drag(top, 60, 40);
			// While held, the node stays at 20,20 both in the definition and in the diagram.
			Assert.Equal(new[] { 20, 20 }, new[] { top.GetXCoord(), Dia(top).X });
			Assert.False(Dirty);
			Click(Diagram, "toolStripButtonHold");
			Drag(top, 60, 40);
			// Not held, the same drag moves it: 20 + 60 = 80.
			Assert.Equal(new[] { 80, 80 }, new[] { top.GetXCoord(), Dia(top).X });
		}

		// Layout (after its question) returns moved nodes to the default layout
		[Fact]
		public void LayoutReturnsNodesToTheDefaultLayout()
		{
			Definition def = Open("Name", "Standardization", "Name Standard");
			Click(Diagram, "toolStripButtonLayout", Answer(DialogResult.Yes));
			DefNode top = Part(def, "Name Standard");
			int[] placed = { Dia(top).X, Dia(top).Y };
			Drag(top, 100, 100);
			Assert.NotEqual(placed, new[] { top.GetXCoord(), top.GetYCoord() });
			Click(Diagram, "toolStripButtonLayout", Answer(DialogResult.Yes));
			top = Part(def, "Name Standard");
			Assert.Equal(placed, new[] { top.GetXCoord(), top.GetYCoord() });
			Assert.Equal(placed, new[] { Dia(top).X, Dia(top).Y });
			Assert.True(Dirty);
		}

		// Dragging a node moves it and resizing a group resizes it, in the definition too
		[Fact]
		public void MovingAndResizingReachTheDefinition()
		{
			Definition def = Open("Name", "Parse", "Name");
			DefNode top = Part(def, "Name"), group = Part(def, "Normalization");
			Drag(top, 40, 30);
			// From 20,20: 20 + 40 = 60 and 20 + 30 = 50.
			Assert.Equal(new[] { 60, 50 }, new[] { top.GetXCoord(), top.GetYCoord() });
			Assert.True(Dirty);
			Drag(group, 30, 20, true);
			// The corner dragged by 30,20 gives 170 by 150, so the group had been 140 by 130.
			Assert.Equal(new uint[] { 170, 150 }, new[] { group.GetWidth(), group.GetHeight() });
		}

		// A node's context menu inserts a new node after it, moves that down and up in its group and removes it; so does the Delete key
		[Fact]
		public void NodeContextMovesInsertsAndRemoves()
		{
			Definition def = Open("Name", "Parse", "Name");
			Group group = (Group)Part(def, "Normalization");
			DefNode upper = Part(def, "Uppercase");
			Context(upper, "contextMenuItemInsertNode");
			// The new node is inserted after Uppercase, the second member, so it is at index 2.
			DefNode added = group.GetNodes()[2];
			Assert.Equal(3, group.GetNodes().Count);
			Assert.Equal(added, Shown);
			Assert.IsType<DefNodeNormalizationUppercase>(added); // the type that the menu item names, not that of the group's first node
			// in its place: below Uppercase, in the grown group, above the next group
			Assert.True(added.GetYCoord() >= upper.GetYCoord() + upper.GetHeight());
			Assert.True(added.GetYCoord() + added.GetHeight() <= group.GetYCoord() + group.GetHeight() && group.GetYCoord() + group.GetHeight() <= Part(def, "Regex preprocessing").GetYCoord());
			int upperY = upper.GetYCoord();
			Context(added, "contextMenuItemMoveUp");
			Assert.Equal(1, group.GetNodes().IndexOf(added));
			Assert.Equal(upperY, added.GetYCoord()); // the two swap places
			Context(added, "contextMenuItemMoveDown");
			Assert.Equal(2, group.GetNodes().IndexOf(added));
			Context(added, "contextMenuItemRemove");
			Assert.Equal(new[] { "Trim", "Uppercase" }, group.GetNodes().Select(n => n.GetTitle()));
			Assert.Null(Ex.mapping.GetCtrlByDef(added));
			Mouse(Ax, "OnMouseDown", MouseButtons.Left, Dia(Part(def, "Trim")).X + 5, Dia(Part(def, "Trim")).Y + 5);
			// The Delete key goes to the diagram as a preview key and removes Trim, the object
			// selected by the click above.
			Call(Ax, typeof(Control), "OnPreviewKeyDown", new PreviewKeyDownEventArgs(Keys.Delete));
			Gui.Pump(() => true);
			Assert.Equal(new[] { "Uppercase" }, group.GetNodes().Select(n => n.GetTitle()));
			Assert.True(Dirty);
		}

		// A node's Color... opens NodeColorForm; Default and OK give the node its default colours
		[Fact]
		public void NodeContextColorSetsTheColours()
		{
			Definition def = Open("Name", "Parse", "Name");
			DefNode trim = Part(def, "Trim");
			uint before = trim.GetBackgroundColor();
			// The step presses Default and then OK in NodeColorForm.
			Context(trim, "contextMenuItemColorNode", Press("buttonOK", f => Find<Button>(f, "buttonDefault").PerformClick()));
			Assert.NotEqual(before, trim.GetBackgroundColor());
			Assert.Equal(trim.GetDefaultBackgroundColor(def.GetDefinitionTypeAsString()), trim.GetBackgroundColor());
			Assert.Equal(trim.GetDefaultBorderColor(def.GetDefinitionTypeAsString()), trim.GetBorderColor());
		}

		// Edit ▸ <library file> starts the file's editor with the file
		[Fact]
		public void NodeContextEditStartsTheLibraryEditor()
		{
			string tool = AppDomain.CurrentDomain.BaseDirectory;
			while (!Directory.Exists(Path.Combine(tool, "stubs"))) tool = Directory.GetParent(tool).FullName;
			string log = Path.GetTempFileName();
			// The external tool script writes the arguments it was started with to this log file.
			Environment.SetEnvironmentVariable("CUSTMAN_EXTERNALTOOL_LOG", log);
			// dfconfig.ini in the test binaries folder maps every ToolApplication to the script,
			// so whichever editor is chosen, the script runs.
			File.WriteAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "dfconfig.ini"), new[] { "[CUSTOMIZE]" }.Concat(
				Enum.GetNames(typeof(ExternalTools.ToolApplication)).Select(n => n + "=" + Path.Combine(tool, "stubs", "ExternalTool", "externaltool.sh"))));
			Definition def = Open("Name", "Parse", "Name");
			Context(Part(def, "Words"), "contextMenuItemEditFileName");
			// The editor runs as a separate process, so the test waits until the log has text.
			Gui.Pump(() => File.ReadAllText(log).Length > 0);
			Assert.EndsWith(Path.Combine("chopinfo", "en.chp"), File.ReadAllText(log).Trim());
			File.Delete(log);
		}

		// A group's context menu inserts a new node, collapses and expands the group and sets its colours
		[Fact]
		public void GroupContextInsertsCollapsesAndColours()
		{
			Definition def = Open("Name", "Parse", "Name");
			Group group = (Group)Part(def, "Normalization");
			Context(group, "contextMenuItemInsertGroup");
			DefNode first = group.GetNodes()[0];
			Assert.Equal(3, group.GetNodes().Count);
			Assert.Equal(first, Shown);
			Assert.True(group.GetYCoord() < first.GetYCoord() && first.GetYCoord() + first.GetHeight() <= group.GetNodes()[1].GetYCoord()); // first in the group
			Assert.True(Part(def, "Uppercase").GetYCoord() + Part(def, "Uppercase").GetHeight() <= group.GetYCoord() + group.GetHeight());
			group = (Group)Part(def, "Normalization");
			Context(group, "contextMenuItemCollapse");
			Assert.False(((DIACtrlGroup)Ex.mapping.GetCtrlByDef(group)).IsExpanded());
			Context(group, "contextMenuItemExpand");
			Assert.True(((DIACtrlGroup)Ex.mapping.GetCtrlByDef(group)).IsExpanded());
			Context(group, "contextMenuItemColorGroup", Press("buttonOK", f => Find<Button>(f, "buttonDefault").PerformClick()));
			Assert.Equal(group.GetDefaultBackgroundColor(def.GetDefinitionTypeAsString()), group.GetBackgroundColor());
		}

		// A note's context menu removes it from the definition and the diagram
		[Fact]
		public void NoteContextRemovesTheNote()
		{
			Definition def = Open("Name", "Parse", "Name");
			Note note = def.GetNotes().First(n => n.GetTitle() == "Tokens");
			// The diagram object is taken before the removal, because Dia needs the note's entry
			// in the mapping.
			DIALib.DIANode shown = Dia(note);
			Context(note, "deleteToolStripMenuItem");
			Assert.Equal(new[] { "About this definition" }, def.GetNotes().Select(n => n.GetTitle()));
			Assert.DoesNotContain(shown, Ax.GetAllNodes().Cast<DIALib.DIANode>());
			Assert.True(Dirty);
		}
	}
}
