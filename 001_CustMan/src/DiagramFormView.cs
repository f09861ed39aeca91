/*
 * Hosts a diagram control inside a borderless form that shows one Definition's nodes, groups and
 * notes, and turns toolbar and context-menu actions into changes on that definition. Fill rebuilds
 * the whole diagram from the active definition. Most editing handlers follow the same order:
 * change the definition model, call OnDefinitionChanged to mark it dirty and notify the parent,
 * refill, then look up the recreated control to restore the selection. Zoom is typed or picked in
 * the combo box, whose handlers parse it with ValidateZoomString before setting the diagram's
 * ZoomFactor; ZoomIn, ZoomOut and LoadUserSettings change only that text. Default node and group
 * styles are loaded from an XML resource in the constructor, and the locale's read-only state
 * together with the hold button decides what can be edited.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;

using Ionic.Zip;

using FendeVel.BlueFusionPP;
using FendeVel.CustMan.Properties;
using FendeVel.DataManagement;
using FendeVel.Utilities;
using FendeVel.Windows.Forms;

using Unity.DotNetCurVerLib;

namespace FendeVel.CustMan
{
	public partial class DiagramFormView : Form
	{
		/// <summary>
		/// Removed from the combo text before parsing and appended again to the cleaned value.
		/// </summary>
		private const string PercentSign = "%";		
		/// <summary>
		/// Diagram index of the node saved by SaveIndexOfSelectedNode; -1 means none was saved, so
		/// SetSelectedNodeAtSavedIndex then does nothing.
		/// </summary>
		private int curIndex = -1;
		/// <summary>
		/// Zoom steps for ZoomIn and ZoomOut, equal to the combo items divided by 100; they must
		/// stay ascending because ZoomIn takes the first larger entry and ZoomOut the last smaller
		/// one.
		/// </summary>
		private double[] zoomFactors = new double[] { 0.1, 0.25, 0.5, 0.75, 1, 1.5, 2, 3, 4 };
		/// <summary>
		/// Definition currently shown; null after Fill got nothing usable, which makes the mouse,
		/// layout and legacy-check paths return early.
		/// </summary>
		private Definition activedefinition = null;
		/// <summary>
		/// Created and configured in the constructor, not in InitializeComponent, so its layout
		/// settings live there.
		/// </summary>
		private DIACtrlEx diaCtrlEx1;

		private string lastSelectedNodeType;   // used when searching for similarly-typed nodes on multiple definitions
		private string lastSelectedNodeKey;    // used when searching for similarly-titled nodes in the group hierarchy

		// defines events with which to notify the parent Form
		public event SelectedEventHandler SelectionChanged;
		/// <summary>
		/// Raised three times per change by OnDefinitionChanged: for the definition, its datatype
		/// and its locale.
		/// </summary>
		public event ObjectChangedEventHandler DefinitionChanged;
		/// <summary>
		/// Raised after a default layout has been applied.
		/// </summary>
		public event EventHandler FindUsageSearchInvalid;
		/// <summary>
		/// Raised by every Properties menu item and by the diagram's own ShowProperties event,
		/// passing the original sender on.
		/// </summary>
		public event EventHandler ShowProperties;
		/// <summary>
		/// Raised after a valid zoom has been applied; sender and args are null when the change
		/// came from picking an item or typing.
		/// </summary>
		public event EventHandler ZoomFactorChanged;

		/// <summary>
		/// InitializeBFPP runs before the diagram control exists, so the static node and group
		/// defaults are in place before Fill creates any node. The diagram starts with grid off,
		/// size 10, style SolidLine and zoom 1; LoadUserSettings later replaces these with the
		/// stored values.
		/// </summary>
		public DiagramFormView()
		{
			InitializeComponent();
			InitializeBFPP();
			this.diaCtrlEx1 = new DIACtrlEx();
			// Added to the container's content panel so it fills the area below the top toolbar.
			this.toolStripContainer2.ContentPanel.Controls.Add(this.diaCtrlEx1);
			this.diaCtrlEx1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.diaCtrlEx1.GridShown = false;
			this.diaCtrlEx1.GridSize = 10;
			this.diaCtrlEx1.GridSnap = false;
			this.diaCtrlEx1.GridStyle = "SolidLine";
			this.diaCtrlEx1.Location = new System.Drawing.Point(0, 25);
			this.diaCtrlEx1.Name = "diaCtrlEx1";
			this.diaCtrlEx1.Size = new System.Drawing.Size(394, 354);
			this.diaCtrlEx1.TabIndex = 1;
			this.diaCtrlEx1.ZoomFactor = 1D;
		}

		public void Redraw()
		{
			// Causes repaint of visible items before diagram is done loading
			this.diaCtrlEx1.Redraw();
		}

		/// <summary>
		/// Rebuilds the diagram from scratch: clears every control, then creates one per node,
		/// group and note of o. Anything other than an object whose type derives directly from
		/// Definition leaves an empty diagram with no active definition.
		/// </summary>
		public void Fill(Object o)
		{
			this.diaCtrlEx1.Clear();
			// The check is on the immediate base type, so a type two levels below Definition is
			// handled like null.
			if(o == null || !o.GetType().BaseType.Equals(typeof(Definition)) )
			{
				this.activedefinition = null;
				this.toolStripButtonAddNote.Enabled = false;
				return;
			}

			// Uncheck the add note button if it was checked with the previous definition
			this.toolStripButtonAddNote.Checked = false;

			this.activedefinition = (Definition)o;

			Locale locale = this.activedefinition.GetLocale();
			// A read-only locale forces hold on and locks the hold and add-note buttons; otherwise
			// the diagram's read-only state follows the hold button's current check state.
			if(locale.GetIsReadOnly())
			{
				this.toolStripButtonHold.Checked = true;
				this.toolStripButtonHold.Enabled = false;
				this.toolStripButtonAddNote.Enabled = false;
				this.diaCtrlEx1.ReadOnly = true;
			}
			else
			{
				this.toolStripButtonHold.Enabled = true;
				this.toolStripButtonAddNote.Enabled = true;
				this.diaCtrlEx1.ReadOnly = this.toolStripButtonHold.Checked;
			}

			List<DefNode> nodes;
			List<Note> notes;
			String msg1;
			String msg2;

			try
			{
				nodes = this.activedefinition.GetNodes();
				foreach(DefNode defnode in nodes)
				{
					// Dispatch by immediate base type: a direct DefNode subtype becomes a node
					// control, a direct Group subtype a group control, and any other type gets no
					// control.
					if(defnode.GetType().BaseType == typeof(DefNode))
					{
						this.diaCtrlEx1.CreateNode(defnode);
					}
					else if(defnode.GetType().BaseType == typeof(Group) )
					{
						this.diaCtrlEx1.CreateGroup((Group)defnode);
					}
				}
				notes = this.activedefinition.GetNotes();
				foreach(Note defnote in notes)
				{
					this.diaCtrlEx1.CreateNote(defnote);
				}
			}
			catch(BFExceptionSingle exp)
			{
				// A failure partway through leaves the controls created so far; the message names
				// the definition and the refresh below still runs.
				msg1 = String.Format(Resources.DiagramView_FailRender,
					this.activedefinition.GetName());
				PopupMessageBox.Error(msg1, exp);
			}
			catch(Exception exp)
			{
				msg2 = String.Format(Resources.DiagramView_FailRender,
					this.activedefinition.GetName());
				PopupMessageBox.Error(msg2, exp);
			}

			// Runs after success or failure so the diagram shows whatever was built.
			this.diaCtrlEx1.Refresh();
		}

		/// <summary>
		/// Lets the diagram reread its own options, then syncs the grid button to the grid state
		/// that results.
		/// </summary>
		public void SetOptions()
		{
			// Update user preferences
			this.diaCtrlEx1.SetOptions();
			// Restore buttons and checkboxes
			this.toolStripButtonToggleGrid.Checked = diaCtrlEx1.GridShown;
		}

		/// <summary>
		/// Update user preferences from registry
		/// </summary>
		public void LoadUserSettings()
		{
			// Update user preferences
			bool show = SettingDictionary.ReadRegistryBool(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.GridShown);
			// Button and diagram are set together because the toggle handler decides from the
			// button's state.
			this.toolStripButtonToggleGrid.Checked = show;
			this.diaCtrlEx1.GridShown = show;

			bool hold = SettingDictionary.ReadRegistryBool(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.HoldDiagram);
			this.toolStripButtonHold.Checked = hold;
			// Hold is applied regardless of locale here; Fill later forces read-only for a
			// read-only locale.
			this.diaCtrlEx1.ReadOnly = hold;

			this.diaCtrlEx1.GridSnap = SettingDictionary.ReadRegistryBool(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.GridSnap);

			this.diaCtrlEx1.GridSize = SettingDictionary.ReadRegistryInt(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.GridSize);
			// A stored size of 0 falls back to the constructor's default of 10.
			if(diaCtrlEx1.GridSize == 0)
			{
				diaCtrlEx1.GridSize = 10;
			}

			this.diaCtrlEx1.GridStyle = SettingDictionary.ReadRegistry(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.GridStyle);
			// An empty stored style falls back to SolidLine, as in the constructor.
			if(diaCtrlEx1.GridStyle.Length == 0)
			{
				diaCtrlEx1.GridStyle = "SolidLine";
			}

			// Only the combo text is set; the zoom value is parsed and applied by the combo's zoom
			// handlers.
			this.toolStripComboBoxZoom.Text = SettingDictionary.ReadRegistry(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.ZoomLevel);
			if(this.toolStripComboBoxZoom.Text.Length == 0)
			{
				// An empty stored zoom falls back to 100%.
				this.toolStripComboBoxZoom.Text = "100%";
			}
		}

		/// <summary>
		/// Save user preferences to the registry
		/// </summary>
		public void SaveUserSettings()
		{
			SettingDictionary.WriteRegistryBool(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.GridShown,
				diaCtrlEx1.GridShown);

			// Hold is saved from the diagram's ReadOnly, which Fill forces true for a read-only
			// locale, so saving while such a definition is shown stores hold as on.
			SettingDictionary.WriteRegistryBool(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.HoldDiagram,
				diaCtrlEx1.ReadOnly);

			SettingDictionary.WriteRegistryBool(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.GridSnap,
				diaCtrlEx1.GridSnap);

			SettingDictionary.WriteRegistryInt(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.GridSize,
				diaCtrlEx1.GridSize);

			SettingDictionary.WriteRegistry(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.GridStyle,
				diaCtrlEx1.GridStyle);

			// Saves the combo text as it stands, which OnValidatingZoom rewrites into the "N%"
			// form when it parses.
			SettingDictionary.WriteRegistry(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.ZoomLevel,
				this.toolStripComboBoxZoom.Text);
		}

		public void HideTooltip()
		{
			this.diaCtrlEx1.HideTooltip();
		}

		public void SetCursor(Cursor c)
		{
			this.diaCtrlEx1.SetCursor(c);
		}

		public DefNode GetLastSelectedNode()
		{
			return this.diaCtrlEx1.GetLastSelectedNode();
		}

		public DefNode GetCurrentSelectedNode()
		{
			return this.diaCtrlEx1.GetCurrentSelectedNode();
		}

		/// <summary>
		/// Looks up the control mapped to the definition node; returns false when the node has no
		/// control in the current diagram, for example after Fill with another definition.
		/// </summary>
		public bool SetSelection(DefNode selection)
		{
			DIACtrlObject control = this.diaCtrlEx1.mapping.GetCtrlByDef(selection);
			if (control == null)
			{
				return false;
			}
			this.diaCtrlEx1.SelectNode(control);
			return true;
		}

		/// <summary>
		/// Finds the control by a UserOfFileLoaded, selects it and returns its definition node, or
		/// null when nothing in the diagram maps to it.
		/// </summary>
		public DefNode SelectNode(UserOfFileLoaded user)
		{
			DIACtrlObject o = this.diaCtrlEx1.mapping.GetCtrlByPtr(user);
			if (o == null)
			{
				return null;
			}
			this.diaCtrlEx1.SelectNode(o);
			return this.diaCtrlEx1.mapping.GetDefByCtrl(o);
		}

		/// <summary>
		/// Stores the diagram index of the selected node; with no selection the previously saved
		/// index is kept.
		/// </summary>
		public void SaveIndexOfSelectedNode()
		{
			DefNode node = this.GetCurrentSelectedNode();
			if (node != null)
			{
				this.curIndex = this.diaCtrlEx1.GetIndexOfDefNode(node);
			}
		}

		/// <summary>
		/// Selects whatever node sits at the saved index after a rebuild; OnClickToolbarLayout
		/// calls this right after Fill.
		/// </summary>
		public void SetSelectedNodeAtSavedIndex()
		{
			if (this.curIndex >= 0)
			{
				DefNode defnode = this.diaCtrlEx1.GetDefNodeAtIndex(this.curIndex);
				this.SetSelection(defnode);
			}
		}

		/// <summary>
		/// Records the selected node's type string and its CreateNodeKey key so a matching node can
		/// be found later, possibly in another definition; no selection clears both.
		/// </summary>
		public void SaveSelectedNodeContext()
		{
			DefNode node = this.GetCurrentSelectedNode();

			if (node == null)
			{
				this.lastSelectedNodeType = null;
				this.lastSelectedNodeKey = null;
			}
			else
			{
				this.lastSelectedNodeType = node.GetNodeTypeAsString();
				this.lastSelectedNodeKey = this.CreateNodeKey(node);
			}
		}

		/// <summary>
		/// Scans the mapped nodes in index order and selects the first whose type string and key
		/// both match; false when there is no active definition, nothing was saved, or no node
		/// matches.
		/// </summary>
		public bool SetSelectedNodeBySavedContext()
		{
			if (this.activedefinition == null || String.IsNullOrEmpty(this.lastSelectedNodeType))
			{
				return false;
			}
			int nodesInDefCount = this.diaCtrlEx1.mapping.GetNodeCount();
			for (int i = 0; i < nodesInDefCount; i++)
			{
				DefNode checkNode = this.diaCtrlEx1.GetDefNodeAtIndex(i);
				if (checkNode.GetNodeTypeAsString() == this.lastSelectedNodeType)
				{
					String nodeKeyCheck = this.CreateNodeKey(checkNode);
					if (nodeKeyCheck == this.lastSelectedNodeKey)
					{
						this.SetSelection(checkNode);
						return true;
					}
				}
			}
			return false;
		}

		#region ZoomControl

		/// <summary>
		/// The limits are the ends of zoomFactors; a typed zoom up to 500% is accepted but already
		/// counts as fully zoomed in.
		/// </summary>
		public bool CanZoomIn()
		{
			return this.diaCtrlEx1.ZoomFactor < 4;
		}

		public bool CanZoomOut()
		{
			return this.diaCtrlEx1.ZoomFactor > 0.1;
		}

		/// <summary>
		/// Takes the first step above the current factor, e.g. factor 1.2 gives 1.5 and the text
		/// "150%"; at 4 or above nothing changes. Only the combo text is written here.
		/// </summary>
		public void ZoomIn()
		{
			for (int i = 0; i < this.zoomFactors.Length; ++i)
			{
				if (this.zoomFactors[i] > this.diaCtrlEx1.ZoomFactor)
				{
					this.toolStripComboBoxZoom.Text = String.Format(
						"{0}%", this.zoomFactors[i] * 100);
					return;
				}
			}
		}

		/// <summary>
		/// Walks the steps downward and takes the first one below the current factor, e.g. 1.2
		/// gives 1 and the text "100%"; at 0.1 or below nothing changes.
		/// </summary>
		public void ZoomOut()
		{
			for (int i = this.zoomFactors.Length - 1; i >= 0; --i)
			{
				if (this.zoomFactors[i] < this.diaCtrlEx1.ZoomFactor)
				{
					this.toolStripComboBoxZoom.Text = String.Format(
						"{0}%", this.zoomFactors[i] * 100);
					return;
				}
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Streams the bfpp XML resource and pushes each default into static DefNode and Group
		/// setters. The last start tag name is kept in tag, and each text value is applied under
		/// the NodeType and DefinitionType values seen most recently, so in the XML those must come
		/// before the defaults they govern.
		/// </summary>
		private void InitializeBFPP()
		{
			string nodeType       = String.Empty;
			string definitionType = String.Empty;
			string tag            = String.Empty;
			string value          = String.Empty;

			try
			{
				System.IO.StringReader stringReader = new System.IO.StringReader(
					Resources.bfpp);
				XmlTextReader xmlReader = new XmlTextReader(stringReader);
				// External resolution is switched off, so only the resource text itself is read.
				xmlReader.XmlResolver = null;
				while (xmlReader.Read())
				{
					if (xmlReader.NodeType == XmlNodeType.Element)
					{
						tag = xmlReader.Name;
					}
					else if (xmlReader.NodeType == XmlNodeType.Text)
					{
						// Only spaces and line breaks are trimmed; tabs stay in the value.
						value = xmlReader.Value.Trim(new char[] { ' ', '\r', '\n' });

						if (tag.Equals("NodeType"))
						{
							nodeType = value;
						}
						else if (tag.Equals("DefinitionType"))
						{
							definitionType = value;
						}
						else
						{
							if(tag.Equals("DefaultBorderColor") )
							{
								DefNode.DefaultBorderColor(
									nodeType, definitionType, value);
							}
							else if (tag.Equals("DefaultBackgroundColor"))
							{
								DefNode.DefaultBackgroundColor(
									nodeType, definitionType, value);
							}
							else if (tag.Equals("DefaultTitle"))
							{
								DefNode.DefaultTitle(
									nodeType, definitionType, value);
							}
							else if (tag.Equals("DefaultTopSpacing"))
							{
								// Numeric tags go through Convert.ToInt32; a non-numeric value
								// throws, stops the read and is reported by the catch with the
								// current context.
								DefNode.DefaultTopSpacing(nodeType, definitionType,
									Convert.ToInt32(value));
							}
							else if (tag.Equals("DefaultBottomSpacing"))
							{
								DefNode.DefaultBottomSpacing(nodeType, definitionType,
									Convert.ToInt32(value));
							}
							else if (tag.Equals("DefaultLeftSpacing"))
							{
								DefNode.DefaultLeftSpacing(nodeType, definitionType,
									Convert.ToInt32(value));
							}
							else if (tag.Equals("DefaultRightSpacing"))
							{
								DefNode.DefaultRightSpacing(nodeType, definitionType,
									Convert.ToInt32(value));
							}
							else if (tag.Equals("DefaultHeight"))
							{
								DefNode.DefaultHeight(nodeType, definitionType,
									Convert.ToInt32(value));
							}
							else if (tag.Equals("DefaultWidth"))
							{
								DefNode.DefaultWidth(nodeType, definitionType,
									Convert.ToInt32(value));
							}

							// Padding tags are applied only while the current node type contains
							// BFPP::GROUP and are ignored for other types; note the Group setters
							// take the value before the definition type.
							if (nodeType.Contains("BFPP::GROUP"))
							{
								if (tag.Equals("DefaultTopPadding"))
								{
									Group.DefaultTopPadding(
									   nodeType, Convert.ToInt32(value),
									   definitionType);
								}
								else if (tag.Equals("DefaultBottomPadding"))
								{
									Group.DefaultBottomPadding(
									   nodeType, Convert.ToInt32(value),
									   definitionType);
								}
								else if (tag.Equals("DefaultLeftPadding"))
								{
									Group.DefaultLeftPadding(
									   nodeType, Convert.ToInt32(value),
									   definitionType);
								}
								else if (tag.Equals("DefaultRightPadding"))
								{
									Group.DefaultRightPadding(
									   nodeType, Convert.ToInt32(value),
									   definitionType);
								}
							}
						}
					}
				}
				xmlReader.Close();
				stringReader.Close();
			}
			catch (BFExceptionSingle exp)
			{
				// The message lists the definition type, node type, tag and value in effect when
				// reading stopped.
				String msg = String.Format("Exception thrown while initializing BFPP" +
					"\nDefinition: {0}\nNode: {1}\nTag: {2}\nValue: {3}",
					definitionType, nodeType, tag, value);
				PopupMessageBox.Error(msg, exp);
			}
			catch (Exception exp)
			{
				String msg = String.Format("Exception thrown while initializing BFPP" +
					"\nDefinition: {0}\nNode: {1}\nTag: {2}\nValue: {3}",
					definitionType, nodeType, tag, value);
				PopupMessageBox.Error(msg, exp);
			}
		}

		/// <summary>
		/// Registers one context menu per object type and subscribes to the diagram's events; the
		/// Opening handlers then read the clicked control from each menu's Tag. Ends by showing an
		/// empty diagram until the owner calls Fill with a definition.
		/// </summary>
		private void OnFormLoad(object sender, EventArgs e)
		{
			this.diaCtrlEx1.Initialize();
			this.diaCtrlEx1.AddNodeContext(typeof(DefNode), this.contextMenuStripNode);
			this.diaCtrlEx1.AddNodeContext(typeof(Group), this.contextMenuStripGroup);
			this.diaCtrlEx1.AddNodeContext(typeof(Note), this.contextMenuStripNote);

			this.diaCtrlEx1.SelectionChangedDIACtrlEx +=
				new SelectedEventHandler(this.OnSelectionChangedDiagram);
			this.diaCtrlEx1.MouseDownDIACtrlEx +=
				new MouseEventHandler(this.OnMouseDownDiagram);
			this.diaCtrlEx1.NodeMovedDIACtrlEx +=
				new ObjectChangedEventHandler(this.OnNodeMoved);
			this.diaCtrlEx1.ShowProperties +=
				new System.EventHandler(this.OnClickContextMenuItemProperties);
			this.diaCtrlEx1.NodeRemoveDIACtrlEx +=
				new ObjectChangedEventHandler(this.OnNodeRemove);

			// Display an empty diagram
			this.Fill(null);
		}

		/// <summary>
		/// Returns true unless the active definition is legacy and the user answers No to the
		/// upgrade prompt; with no active definition it never prompts.
		/// </summary>
		private bool CheckLegacyUpgradeStatus()
		{
			if (this.activedefinition == null)
			{
				return true;
			}

			if (this.activedefinition.GetLegacyVersion())
			{
				DialogResult dr = PopupMessageBox.YesNoQuestion(
					"Making this change requires that the definition be upgraded" +
					" to the current version and require" +
					" additional configuration.  Would you like to continue?");

				if (dr == DialogResult.No)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Builds a key from the title, subtext 1 and each enclosing group's title from innermost
		/// outward, e.g. node "Name" with subtext "abc" in group "Inner" inside "Outer" gives
		/// "T:Name|S:abc|G1:Inner|G2:Outer". Any exception yields an empty string.
		/// </summary>
		private string CreateNodeKey(DefNode node)
		{
			try
			{
				int groupDepth = 1;
				String subText = "";
				StringBuilder key = new StringBuilder();

				key.Append("T:");
				key.Append(node.GetTitle());

				key.Append("|S:");
				node.GetSubtext(1, ref subText);
				key.Append(subText);

				// Walks up the parent groups until GetGroup returns null, numbering depth from 1
				// at the direct parent.
				for (Group c = node.GetGroup(); c != null; c = c.GetGroup())
				{
					key.Append("|G");
					key.Append(groupDepth);
					key.Append(":");
					key.Append(c.GetTitle());
					groupDepth++;
				}

				return key.ToString();
			}
			catch (Exception)
			{
				return "";
			}
		}

		#endregion

		#region Diagram Event Handlers

		/// <summary>
		/// Forwards the selection to the parent form first, then focuses the diagram so keyboard
		/// input goes to it.
		/// </summary>
		private void OnSelectionChangedDiagram(object o)
		{
			if (this.SelectionChanged != null)
			{
				this.SelectionChanged(o);
			}

			// Give the diagram focus when something on it is selected
			this.diaCtrlEx1.Focus();
		}

		/// <summary>
		/// Does nothing at all, not even the dirty flags, when no one subscribes or def is null.
		/// </summary>
		private void OnDefinitionChanged(Definition def)
		{
			if (this.DefinitionChanged != null && def != null)
			{
				def.SetDirty(true);
				this.DefinitionChanged(def);

				def.GetDatatype().SetDirty(true);
				this.DefinitionChanged(def.GetDatatype());

				def.GetLocale().SetDirty(true);
				this.DefinitionChanged(def.GetLocale());
			}
		}

		/// <summary>
		/// Acts only while the add-note button is checked: one mouse down places one note at the
		/// pointer, marks the definition changed and selects the note.
		/// </summary>
		private void OnMouseDownDiagram(object sender, MouseEventArgs e)
		{
			if (this.activedefinition == null)
			{
				return;
			}
			// PerformClick runs OnClickNote, so note mode ends and the cursor returns to default
			// before the note is built.
			if (this.toolStripButtonAddNote.Checked)
			{
				// get out of note mode after the first note is added
				this.toolStripButtonAddNote.PerformClick();

				// Add a note
				Note defnote = this.activedefinition.AddNote();
				// Each new note gets these fixed colors, a 100 by 100 size and an empty title.
				defnote.SetBackgroundColor(0xFFF7F78B);
				defnote.SetBorderColor(0xFFC4C46E);
				defnote.SetTitle(String.Empty);
				defnote.SetWidth(100);
				defnote.SetHeight(100);

				// The mouse position is divided by the zoom to get diagram units, then the scroll
				// offset is added; e.g. a click at (150, 60) at zoom 1.5 with scroll (20, 0) gives
				// (120, 40). The int casts truncate.
				Double fmx = (double)e.X / this.diaCtrlEx1.ZoomFactor;
				Double fmy = (double)e.Y / this.diaCtrlEx1.ZoomFactor;
				Point scrollXY = this.diaCtrlEx1.GetScrolledAmount();
				int mx = (int)fmx + scrollXY.X;
				int my = (int)fmy + scrollXY.Y;

				defnote.SetXCoord(mx, false);
				defnote.SetYCoord(my, false);

				// Add to the diagram
				DIACtrlNote noteCtrl = this.diaCtrlEx1.CreateNote(defnote);

				// Update UI
				this.Redraw();

				// The note was added straight to the diagram without Fill, so the other controls
				// keep their state.
				this.OnDefinitionChanged(this.activedefinition);
				this.diaCtrlEx1.SelectNode(noteCtrl);
				this.OnSelectionChangedDiagram(defnote);
			}
		}

		/// <summary>
		/// Every move marks the active definition changed; the moved object itself is not used.
		/// </summary>
		private void OnNodeMoved(object o)
		{
			this.OnDefinitionChanged(this.activedefinition);
		}

		#endregion

		#region Zoom Event Handlers

		/// <summary>
		/// Cancelling keeps focus in the combo until the text parses; on success the text is
		/// replaced by its normalized form, e.g. "075%" becomes "75%".
		/// </summary>
		private void OnValidatingZoom(object sender, CancelEventArgs e)
		{
			String cleaned;
			Double value;

			if (this.ValidateZoomString(out cleaned, out value))
			{
				this.toolStripComboBoxZoom.Text = cleaned;
			}
			else
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Parses again and applies; with invalid text the zoom stays as it was and only the error
		/// icon shows.
		/// </summary>
		private void OnValidatedZoom(object sender, EventArgs e)
		{
			String cleaned;
			Double value;

			if (this.ValidateZoomString(out cleaned, out value))
			{
				this.diaCtrlEx1.ZoomFactor = value;
				if (this.ZoomFactorChanged != null)
				{
					this.ZoomFactorChanged(sender, e);
				}
			}
		}

		/// <summary>
		/// Picking an item applies the zoom at once, passing null sender and args on to
		/// ZoomFactorChanged.
		/// </summary>
		private void OnSelectedIndexChangedZoom(object sender, EventArgs e)
		{
			this.OnValidatedZoom(null, null);
		}

		/// <summary>
		/// Typing also applies the zoom on each edit, so partial text such as "15" briefly zooms to
		/// 15%.
		/// </summary>
		private void OnTextChangedZoom(object sender, EventArgs e)
		{
			this.OnValidatedZoom(null, null);
		}

		private bool ValidateZoomString(
			out String cleaned, out Double value)
		{
			cleaned = String.Empty;
			value = 0;

			// Test whether text is empty
			String text = this.toolStripComboBoxZoom.Text;
			if (text == String.Empty)
			{
				this.errorProvider1.SetError(
					this.diaCtrlEx1,
					Resources.ZoomFactor_Required);
				this.toolStripComboBoxZoom.SelectAll();
				return false;
			}

			// Remove percent and convert
			text = text.Replace(DiagramFormView.PercentSign, String.Empty);

			Double pvalue = 0;

			// Test whether text is a double
			try
			{
				// The conversion uses the current culture's number format, so the decimal
				// separator follows user settings.
				pvalue = Convert.ToDouble(text);
			}
			catch (Exception)
			{
				this.errorProvider1.SetError(
					this.diaCtrlEx1,
					Resources.ZoomFactor_Format);
				this.toolStripComboBoxZoom.SelectAll();
				return false;
			}

			// Test whether value is greater than 0
			if (pvalue <= 0.0)
			{
				this.errorProvider1.SetError(
					this.diaCtrlEx1,
					Resources.ZoomFactor_GTZero);
				this.toolStripComboBoxZoom.SelectAll();
				return false;
			}

			// Test whether value is less than or equal to 500%
			if (pvalue > 500.0)
			{
				this.errorProvider1.SetError(
					this.diaCtrlEx1,
					Resources.ZoomFactor_LTE500);
				this.toolStripComboBoxZoom.SelectAll();
				return false;
			}

			// A successful parse clears any earlier error.
			this.errorProvider1.SetError(this.diaCtrlEx1,
				String.Empty);

			// The percentage becomes a factor, e.g. "150%" gives 1.5; cleaned is rebuilt from the
			// number, not the typed text.
			value = pvalue / 100.00;
			cleaned = pvalue.ToString() + DiagramFormView.PercentSign;

			return true;
		}

		#endregion

		#region Toolbar Event Handlers

		/// <summary>
		/// Toggles note mode; the cross cursor shows that the next mouse down on the diagram adds a
		/// note.
		/// </summary>
		private void OnClickNote(object sender, System.EventArgs e)
		{
			if (this.toolStripButtonAddNote.Checked)
			{
				this.toolStripButtonAddNote.Checked = false;
				this.diaCtrlEx1.SetCursor(Cursors.Default);
			}
			else
			{
				this.toolStripButtonAddNote.Checked = true;
				this.diaCtrlEx1.SetCursor(Cursors.Cross);
			}
		}

		/// <summary>
		/// The button state is flipped by hand and the diagram gets the same value; the refresh
		/// redraws with or without the grid.
		/// </summary>
		private void OnClickToolbarToggleGrid(object sender, EventArgs e)
		{
			if (this.toolStripButtonToggleGrid.Checked)
			{
				this.toolStripButtonToggleGrid.Checked = false;
				this.diaCtrlEx1.GridShown = false;
			}
			else
			{
				this.toolStripButtonToggleGrid.Checked = true;
				this.diaCtrlEx1.GridShown = true;
			}

			this.diaCtrlEx1.Refresh();
		}

		/// <summary>
		/// Hold maps directly to the diagram's ReadOnly; Fill overrides it for read-only locales.
		/// </summary>
		private void OnClickToolbarHoldDiagram(object sender, EventArgs e)
		{
			if (this.toolStripButtonHold.Checked)
			{
				this.toolStripButtonHold.Checked = false;
				this.diaCtrlEx1.ReadOnly = false;
			}
			else
			{
				this.toolStripButtonHold.Checked = true;
				this.diaCtrlEx1.ReadOnly = true;
			}
		}

		/// <summary>
		/// Asks for confirmation unless the user earlier chose not to be warned, then rearranges
		/// the definition, rebuilds the diagram and reselects the node at the same index.
		/// </summary>
		public void OnClickToolbarLayout(object sender, EventArgs e)
		{
			if (this.activedefinition == null)
			{
				return;
			}

			bool dontWarn = SettingDictionary.ReadRegistryBool(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.DontWarnReturnToDefaultLayout);

			DialogResult confirm = DialogResult.Yes;

			if (dontWarn == false)
			{
				// The dialog can change dontWarn through ref when its checkbox is ticked.
				confirm = PopupMessageBox.YesNoQuestionDontShow(
					Resources.DontWarnReturnToDefaultLayout, ref dontWarn);
			}

			// On No this returns before the preference is written, so a choice made together with
			// No is not stored.
			if (confirm == DialogResult.No)
			{
				return;
			}

			SettingDictionary.WriteRegistryBool(
				SettingDictionary.Section.Application,
				SettingDictionary.SettingKey.DontWarnReturnToDefaultLayout,
				dontWarn);

			// Positions change in the model only; Fill is needed to recreate the controls at their
			// new places.
			this.activedefinition.ArrangeNodesDefault();

			// Save the index of the selected node.
			// Redraw the diagram so that the node positions are updated.
			// Restore the selected node.
			this.SaveIndexOfSelectedNode();
			this.Fill(activedefinition);
			this.SetSelectedNodeAtSavedIndex();

			// A read-only definition is rearranged on screen but not reported as changed.
			if (this.activedefinition.GetLocale().GetIsReadOnly() == false)
			{
				this.OnDefinitionChanged(this.activedefinition);
			}

			// Notify the parent form that the definition has been modified so that
			// the FindUsage tab is invalidated.
			if (this.FindUsageSearchInvalid != null)
			{
				// Raised even when the definition is read-only.
				this.FindUsageSearchInvalid(this, new EventArgs());
			}
		}

		#endregion

		#region Group Context Menu Event Handlers
		
		/// <summary>
		/// Cancels the menu when the clicked group control has no definition group, then sets the
		/// insert label from the contained node type and enables or hides items by locale and
		/// expand state.
		/// </summary>
		private void OnOpeningContextGroup(object sender, CancelEventArgs e)
		{
			ContextMenuStrip cms = (ContextMenuStrip)sender;
			DIACtrlGroup dcg = (DIACtrlGroup)cms.Tag;

			Group g = (Group)this.diaCtrlEx1.mapping.GetDefByCtrl(dcg);
			if (g == null)
			{
				e.Cancel = true;
				return;
			}

			Definition def = g.GetDefinition();
			Locale locale = def.GetLocale();
			
			String containedNodeType = g.GetContainedTypeTitle();
			this.contextMenuItemInsertGroup.Text =
				Resources.NodeContext_InsertNew + containedNodeType;
			// Insert is off when the group names no contained type, refuses new nodes, or the
			// locale is read-only.
			if(containedNodeType.Length == 0 || !g.GetCanAddNode() ||
				locale.GetIsReadOnly() )
			{
				this.contextMenuItemInsertGroup.Enabled = false;
			}
			else
			{
				this.contextMenuItemInsertGroup.Enabled = true;
			}

			if (false == locale.GetIsReadOnly())
			{
				this.contextMenuItemColorGroup.Enabled = true;
			}
			else
			{
				this.contextMenuItemColorGroup.Enabled = false;
			}

			// Exactly one of Expand and Collapse is visible, matching the group's current state.
			if (dcg.IsExpanded())
			{
				this.contextMenuItemCollapse.Visible = true;
				this.contextMenuItemExpand.Visible = false;
			}
			else
			{
				this.contextMenuItemCollapse.Visible = false;
				this.contextMenuItemExpand.Visible = true;
			}
		}

		/// <summary>
		/// Adds a node to the clicked group, marks the definition changed, rebuilds the diagram and
		/// selects the new node's control. Each lookup step returns quietly when its result is
		/// missing.
		/// </summary>
		private void OnClickContextMenuItemGroupInsert(object sender, EventArgs e)
		{
			Group group = null;
			try
			{
				if(!this.CheckLegacyUpgradeStatus())
				{
					return;
				}

				// Find the diagram that contains the given node
				ToolStripMenuItem tsmItem = sender as ToolStripMenuItem;
				if(tsmItem == null)
				{
					return;
				}

				ContextMenuStrip cms = tsmItem.Owner as ContextMenuStrip;
				if(cms == null)
				{
					return;
				}

				DIACtrlGroup dcg = cms.Tag as DIACtrlGroup;
				if(dcg == null)
				{
					return;
				}

				group = this.diaCtrlEx1.mapping.GetDefByCtrl(dcg) as Group;
				if(group == null)
				{
					return;
				}

				// Add to the definition
				DefNode node = group.AddNode(null);

				// Save state
				this.OnDefinitionChanged(this.activedefinition);

				// Update UI - needed to redraw all node positions (UGH!)
				this.Fill(this.activedefinition);

				// Find the new control
				DIACtrlNodeEx nodectrl = (DIACtrlNodeEx)this.diaCtrlEx1.mapping.GetCtrlByDef(node);
				// Fill replaced every control, so the new node's control was looked up again by
				// its definition node.
				this.diaCtrlEx1.SelectNode(nodectrl);
				this.OnSelectionChangedDiagram(node);
			}
			catch(BFExceptionSingle exp)
			{
				String msg = String.Format(Resources.DiagramView_FailGroupInsert,
					group.GetTitle());
				PopupMessageBox.Error(msg, exp);
			}
			catch(Exception exp)
			{
				String msg = String.Format(Resources.DiagramView_FailGroupInsert,
					group.GetTitle());
				PopupMessageBox.Error(msg, exp);
			}
		}

		/// <summary>
		/// Changes only the control's display, so no definition change is raised.
		/// </summary>
		private void OnClickContextMenuItemGroupExpand(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem tsMenu = sender as ToolStripMenuItem;
				if(tsMenu == null)
				{
					return;
				}

				ContextMenuStrip cms = tsMenu.Owner as ContextMenuStrip;
				if(cms == null)
				{
					return;
				}

				DIACtrlGroup group = cms.Tag as DIACtrlGroup;
				if(group == null)
				{
					return;
				}

				group.Expand();
				this.diaCtrlEx1.Refresh();
			}
			catch(BFExceptionSingle exp)
			{
				String msg = String.Format("Unable to expand the group");
				PopupMessageBox.Error(msg, exp);
			}
			catch(Exception exp)
			{
				String msg = String.Format("Unable to expand the group");
				PopupMessageBox.Error(msg, exp);
			}
		}

		/// <summary>
		/// Like Expand, changes only the display state and refreshes.
		/// </summary>
		private void OnClickContextMenuItemGroupCollapse(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem tsMenu = sender as ToolStripMenuItem;
				if(tsMenu == null)
				{
					return;
				}

				ContextMenuStrip cms = tsMenu.Owner as ContextMenuStrip;
				if(cms == null)
				{
					return;
				}

				DIACtrlGroup group = cms.Tag as DIACtrlGroup;
				if(group == null)
				{
					return;
				}

				group.Collapse();
				this.diaCtrlEx1.Refresh();
			}
			catch(BFExceptionSingle exp)
			{
				String msg = String.Format("Unable to collapse the group");
				PopupMessageBox.Error(msg, exp);
			}
			catch(Exception exp)
			{
				String msg = String.Format("Unable to collapse the group");
				PopupMessageBox.Error(msg, exp);
			}
		}

		/// <summary>
		/// Opens NodeColorForm with the group's current and type-default colors; on OK writes both
		/// colors back, redraws without rebuilding and marks the definition changed. Cancel leaves
		/// the group untouched.
		/// </summary>
		private void OnClickContextMenuItemGroupColor(object sender, EventArgs e)
		{
			try
			{
				ToolStripMenuItem tsMenu = sender as ToolStripMenuItem;
				if(tsMenu == null)
				{
					return;
				}

				ContextMenuStrip cms = tsMenu.Owner as ContextMenuStrip;
				if(cms == null)
				{
					return;
				}

				DIACtrlGroup group = cms.Tag as DIACtrlGroup;
				if(group == null)
				{
					return;
				}

				Group defnode = this.diaCtrlEx1.mapping.GetDefByCtrl(group) as Group;
				if(defnode == null)
				{
					return;
				}

				String definitionType = defnode.GetDefinition().GetDefinitionTypeAsString();

				// Colors are stored as UInt32 and passed on as Int32 ARGB; in the default
				// unchecked context the casts keep the same 32 bits, and ToArgb converts back the
				// same way.
				Color fillColor = Color.FromArgb((Int32)defnode.GetBackgroundColor());
				Color borderColor = Color.FromArgb((Int32)defnode.GetBorderColor());

				Color defaultFillColor = Color.FromArgb(
					(Int32)defnode.GetDefaultBackgroundColor(definitionType));
				Color defaultBorderColor = Color.FromArgb(
					(Int32)defnode.GetDefaultBorderColor(definitionType));

				NodeColorForm ncForm = new NodeColorForm(
					fillColor,borderColor,
					defaultFillColor,defaultBorderColor);

				if(DialogResult.OK == ncForm.ShowDialog(this) )
				{
					fillColor = ncForm.FillColor;
					defnode.SetBackgroundColor((UInt32)fillColor.ToArgb() );
					borderColor = ncForm.BorderColor;
					defnode.SetBorderColor((UInt32)borderColor.ToArgb() );

					this.diaCtrlEx1.Redraw();

					this.OnDefinitionChanged(this.activedefinition);
				}
			}
			catch(BFExceptionSingle exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_ChangeNodeColor,
					exp);
			}
			catch(Exception exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_ChangeNodeColor,
					exp);
			}
		}

		#endregion

		#region Node Context Menu Event Handlers
		/// <summary>
		/// Cancels when the clicked node is not mapped; otherwise fills the Edit submenu with the
		/// node's library files and enables insert, remove, move and color items from the group's
		/// permissions and the locale.
		/// </summary>
		private void OnOpeningContextNode(object sender, CancelEventArgs e)
		{
			ContextMenuStrip cms = (ContextMenuStrip)sender;
			DIACtrlNodeEx dcn = (DIACtrlNodeEx)cms.Tag;

			DefNode nodebf = this.diaCtrlEx1.mapping.GetDefByCtrl(dcn);
			if (nodebf == null)
			{
				e.Cancel = true;
				return;
			}

			// Set Insert title
			this.contextMenuItemInsertNode.Text = String.Concat(
				Resources.NodeContext_InsertNew, nodebf.GetInsertTitle());

			Group g = nodebf.GetGroup();
			bool hasGroup = null != g;
			Locale locale = nodebf.GetDefinition().GetLocale();
			bool isReadOnly = locale.GetIsReadOnly();

			// Edit starts disabled and is enabled only when the node takes libraries and its file
			// list is not empty.
			this.contextMenuItemEditFile.Enabled = false;

			if(nodebf.CanTakeLibrary() == true)
			{
				bool found = false;
				List<String> libfiles = new List<String>();
				nodebf.LibraryFiles(libfiles);

				Vault v = Vault.Instance();
				string name = string.Empty;
				string path = string.Empty;

				if(libfiles.Count > 0)
				{
					this.contextMenuItemEditFile.Enabled = true;
					this.contextMenuItemEditFileName.Enabled = true;

					int err;

					// The first file reuses the designer's submenu item, whose Tag holds the path
					// the vault reports.
					if (libfiles[0].Length > 0)
					{
						err = v.GetInfoFromShortFilename(libfiles[0], ref path, ref name);
						// A nonzero vault result disables the whole Edit item, even when other
						// files resolve.
						if (err == 0)
						{
							this.contextMenuItemEditFileName.Text = name;
							this.contextMenuItemEditFileName.Tag = path;
							found = true;
						}
						else
						{
							this.contextMenuItemEditFile.Enabled = false;
						}
					}
					
					ToolStrip ts = this.contextMenuItemEditFileName.Owner;

					//Remove extra context menu entries that might have been created (Edit 
					// context submenu entries) prior to this right click.
					while(ts.Items.Count > 1)
					{
						ts.Items.RemoveAt(1);
					}
					// Files from index 1 on get new items wired to the same click handler; empty
					// names are skipped.
					for (int i = 1; i < libfiles.Count; i++)
					{
						if (libfiles[i].Length > 0)
						{
							ToolStripMenuItem tsMenuTemp = new ToolStripMenuItem();
							err = v.GetInfoFromShortFilename(libfiles[i], ref path, ref name);
							if (err == 0)
							{
								tsMenuTemp.Text = name;
								tsMenuTemp.Tag = path;

								tsMenuTemp.Click += new EventHandler(
									this.contextMenuItemEditFileName_Click);

								ts.Items.Add(tsMenuTemp);
								found = true;
							}
							else
							{
								this.contextMenuItemEditFile.Enabled = false;
							}
						}
					}
				}

				// If no file resolved at all, Edit stays disabled.
				if (found == false)
				{
					this.contextMenuItemEditFile.Enabled = false;
				}
			}

			// Every editing item needs a parent group, that group's permission and a writable
			// locale.
			if (hasGroup && g.GetCanAddNode() && !isReadOnly)
			{
				this.contextMenuItemInsertNode.Enabled = true;
			}
			else
			{
				this.contextMenuItemInsertNode.Enabled = false;
			}

			if (hasGroup && g.GetCanRemoveNode() && !isReadOnly)
			{
				// Remove additionally needs the node's own CanRemove.
				this.contextMenuItemRemove.Enabled = nodebf.CanRemove();
			}
			else
			{
				this.contextMenuItemRemove.Enabled = false;
			}

			if (hasGroup && g.GetCanMoveUp(nodebf) && !isReadOnly)
			{
				this.contextMenuItemMoveUp.Enabled = true;
				// Orientation picks label and icon: left/right nodes show Move left, up/down nodes
				// Move up, and a node with neither stays disabled.
				if (nodebf.MoveLeftRight() == true)
				{
					this.contextMenuItemMoveUp.Text = Resources.NodeContext_MoveLeft;
					this.contextMenuItemMoveUp.Image = Resources.left_enable;
				}
				else if (nodebf.MoveUpDown() == true)
				{
					this.contextMenuItemMoveUp.Text = Resources.NodeContext_MoveUp;
					this.contextMenuItemMoveUp.Image = Resources.up_enable;
				}
				else
				{
					this.contextMenuItemMoveUp.Enabled = false;
				}
			}
			else
			{
				// When moving is not allowed the label still follows orientation but with the
				// disabled icon, defaulting to Move up.
				this.contextMenuItemMoveUp.Enabled = false;
				if (nodebf.MoveLeftRight() == true)
				{
					this.contextMenuItemMoveUp.Text = Resources.NodeContext_MoveLeft;
					this.contextMenuItemMoveUp.Image = Resources.left_disable;
				}
				else
				{
					this.contextMenuItemMoveUp.Text = Resources.NodeContext_MoveUp;
					this.contextMenuItemMoveUp.Image = Resources.up_disable;
				}
			}

			if (hasGroup && g.GetCanMoveDown(nodebf) && !isReadOnly)
			{
				this.contextMenuItemMoveDown.Enabled = true;
				if (nodebf.MoveLeftRight() == true)
				{
					this.contextMenuItemMoveDown.Text = Resources.NodeContext_MoveRight;
					this.contextMenuItemMoveDown.Image = Resources.right_enable;
				}
				else if (nodebf.MoveUpDown() == true)
				{
					this.contextMenuItemMoveDown.Text = Resources.NodeContext_MoveDown;
					this.contextMenuItemMoveDown.Image = Resources.down_enable;
				}
				else
				{
					this.contextMenuItemMoveDown.Enabled = false;
				}
			}
			else
			{
				this.contextMenuItemMoveDown.Enabled = false;
				if (nodebf.MoveLeftRight() == true)
				{
					this.contextMenuItemMoveDown.Text = Resources.NodeContext_MoveRight;
					this.contextMenuItemMoveDown.Image = Resources.right_disable;
				}
				else
				{
					this.contextMenuItemMoveDown.Text = Resources.NodeContext_MoveDown;
					this.contextMenuItemMoveDown.Image = Resources.down_disable;
				}
			}

			// Color editing only needs a writable locale, not a group.
			if (isReadOnly == false)
			{
				this.contextMenuItemColorNode.Enabled = true;
			}
			else
			{
				this.contextMenuItemColorNode.Enabled = false;
			}
		}

		/// <summary>
		/// Asks the clicked node's group for a new node, passing the clicked node (the group menu
		/// passes null), then rebuilds and selects the result; a null result or missing control
		/// ends quietly.
		/// </summary>
		private void OnClickContextMenuItemNodeInsert(object sender, EventArgs e)
		{
			DefNode node = null;
			try
			{
				if(!this.CheckLegacyUpgradeStatus())
				{
					return;
				}

				ToolStripMenuItem tsmItem = sender as ToolStripMenuItem;
				if(tsmItem == null)
				{
					return;
				}

				ContextMenuStrip cms = tsmItem.Owner as ContextMenuStrip;
				if(cms == null)
				{
					return;
				}

				DIACtrlNodeEx dcn = cms.Tag as DIACtrlNodeEx;
				if(dcn == null)
				{
					return;
				}

				node = this.diaCtrlEx1.mapping.GetDefByCtrl(dcn);
				if(node == null)
				{
					return;
				}

				// Add to the definition
				DefNode newNode = node.GetGroup().AddNode(node);
				if(newNode == null)
				{
					return;
				}

				// Save state
				this.OnDefinitionChanged(this.activedefinition);

				// Update UI - needed to redraw all node positions (UGH!)
				this.Fill(this.activedefinition);

				// Find the new control
				DIACtrlNodeEx newControl = this.diaCtrlEx1.mapping.GetCtrlByDef(newNode)
					as DIACtrlNodeEx;
				if(newControl == null)
				{
					return;
				}
				this.diaCtrlEx1.SelectNode(newControl);
				this.OnSelectionChangedDiagram(newNode);
			}
			catch(BFExceptionSingle exp)
			{
				String msg = String.Format(Resources.DiagramView_FailGroupInsert,
					node.GetGroup().GetTitle());
				PopupMessageBox.Error(msg, exp);
			}
			catch(Exception exp)
			{
				String msg = String.Format(Resources.DiagramView_FailGroupInsert,
					node.GetGroup().GetTitle());
				PopupMessageBox.Error(msg, exp);
			}
		}

		/// <summary>
		/// Shared by the diagram's NodeRemoveDIACtrlEx event and the Remove menu item. Removes the
		/// node from its group, marks the definition changed, rebuilds and clears the selection.
		/// </summary>
		private void OnNodeRemove(object o)
		{
			try
			{
				// A null argument passes the cast and returns; an object of another type throws
				// and is reported by the generic catch.
				DIACtrlNodeEx dcn = (DIACtrlNodeEx)o;
				if(dcn == null)
				{
					return;
				}

				DefNode node = this.diaCtrlEx1.mapping.GetDefByCtrl(dcn);
				if(node == null)
				{
					return;
				}

				node.GetGroup().RemoveNode(node);

				// Save state
				this.OnDefinitionChanged(this.activedefinition);

				// Update UI
				this.Fill(this.activedefinition);
				// After Fill nothing is selected, so the parent is told the selection is null.
				this.diaCtrlEx1.UnSelectAllNodes();
				this.OnSelectionChangedDiagram(null);
			}

			catch(BFExceptionSingle exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_FailRemoveNode, exp);
			}
			catch(Exception exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_FailRemoveNode, exp);
			}
			
		}

		/// <summary>
		/// Runs the legacy prompt, waits for the main form to finish loading, then hands the
		/// clicked control to OnNodeRemove.
		/// </summary>
		private void OnClickContextMenuItemNodeRemove(object sender, System.EventArgs e)
		{
			if (!this.CheckLegacyUpgradeStatus())
			{
				return;
			}

			// The main form is looked for three parents up; if that ancestor is not a MainForm no
			// waiting happens.
			MainForm main = this.Parent.Parent.Parent as MainForm;
			if (main != null)
			{
				main.WaitWhileBusyLoading();
			}

			// Find the node that contains the given control
			ToolStripMenuItem tsmItem = sender as ToolStripMenuItem;
			if (tsmItem == null)
			{
				return;
			}

			ContextMenuStrip cms = tsmItem.Owner as ContextMenuStrip;
			if (cms == null)
			{
				return;
			}

			this.OnNodeRemove(cms.Tag as DIACtrlNodeEx);
		}

		/// <summary>
		/// Moves the node within its group, marks the change, rebuilds, and reselects the same
		/// definition node through its new control.
		/// </summary>
		private void OnClickContextMenuItemNodeMoveUp(object sender, System.EventArgs e)
		{
			try
			{
				// Find the node that contains the given control
				ToolStripMenuItem tsmItem = sender as ToolStripMenuItem;
				if(tsmItem == null)
				{
					return;
				}

				ContextMenuStrip cms = tsmItem.Owner as ContextMenuStrip;
				if(cms == null)
				{
					return;
				}

				DIACtrlNodeEx dcn = cms.Tag as DIACtrlNodeEx;
				if(dcn == null)
				{
					return;
				}

				DefNode node = this.diaCtrlEx1.mapping.GetDefByCtrl(dcn);
				if(node == null)
				{
					return;
				}

				// Update the definition
				node.GetGroup().MoveUp(node);

				// Save state
				this.OnDefinitionChanged(this.activedefinition);

				// Update UI
				this.Fill(this.activedefinition);

				// Find the new control
				DIACtrlNodeEx newControl = this.diaCtrlEx1.mapping.GetCtrlByDef(node)
					as DIACtrlNodeEx;
				if(newControl == null)
				{
					return;
				}
				this.diaCtrlEx1.SelectNode(newControl);
				this.OnSelectionChangedDiagram(node);
			}
			catch(BFExceptionSingle exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_FailMoveNode, exp);
			}
			catch(Exception exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_FailMoveNode, exp);
			}
		}

		/// <summary>
		/// Mirror of the move-up handler using the group's MoveDown.
		/// </summary>
		private void OnClickContextMenuItemNodeMoveDown(object sender, System.EventArgs e)
		{
			try
			{
				// Find the node that contains the given control
				ToolStripMenuItem tsmItem = sender as ToolStripMenuItem;
				if(tsmItem == null)
				{
					return;
				}

				ContextMenuStrip cms = tsmItem.Owner as ContextMenuStrip;
				if(cms == null)
				{
					return;
				}

				DIACtrlNodeEx dcn = cms.Tag as DIACtrlNodeEx;
				if(dcn == null)
				{
					return;
				}

				DefNode node = this.diaCtrlEx1.mapping.GetDefByCtrl(dcn);
				if(node == null)
				{
					return;
				}

				// Update the definition
				node.GetGroup().MoveDown(node);

				// Save state
				this.OnDefinitionChanged(this.activedefinition);

				// Update UI
				this.Fill(this.activedefinition);

				// Find the new control
				DIACtrlNodeEx newControl = (DIACtrlNodeEx)this.diaCtrlEx1.mapping.GetCtrlByDef(node);
				if(newControl == null)
				{
					return;
				}
				this.diaCtrlEx1.SelectNode(newControl);
				this.OnSelectionChangedDiagram(node);
			}
			catch(BFExceptionSingle exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_FailMoveNode, exp);
			}
			catch(Exception exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_FailMoveNode, exp);
			}
		}

		/// <summary>
		/// Same flow as the group color handler, applied to the clicked node.
		/// </summary>
		private void OnClickContextMenuItemNodeColor(object sender, System.EventArgs e)
		{
			try
			{
				ToolStripMenuItem tsmItem = sender as ToolStripMenuItem;
				if(tsmItem == null)
				{
					return;
				}

				ContextMenuStrip cms = tsmItem.Owner as ContextMenuStrip;
				if(cms == null)
				{
					return;
				}

				DIACtrlNodeEx dcn = cms.Tag as DIACtrlNodeEx;
				if(dcn == null)
				{
					return;
				}

				DefNode defnode = this.diaCtrlEx1.mapping.GetDefByCtrl(dcn);
				if(defnode == null)
				{
					return;
				}

				String definitionType = defnode.GetDefinition().GetDefinitionTypeAsString();

				Color fillColor = Color.FromArgb((Int32)defnode.GetBackgroundColor());
				Color borderColor = Color.FromArgb((Int32)defnode.GetBorderColor());

				Color defaultFillColor = Color.FromArgb(
					(Int32)defnode.GetDefaultBackgroundColor(definitionType));
				Color defaultBorderColor = Color.FromArgb(
					(Int32)defnode.GetDefaultBorderColor(definitionType));

				NodeColorForm ncForm = new NodeColorForm(
					fillColor,borderColor,
					defaultFillColor,defaultBorderColor);

				if(DialogResult.OK == ncForm.ShowDialog(this) )
				{
					fillColor = ncForm.FillColor;
					defnode.SetBackgroundColor((UInt32)fillColor.ToArgb() );
					borderColor = ncForm.BorderColor;
					defnode.SetBorderColor((UInt32)borderColor.ToArgb() );

					this.diaCtrlEx1.Redraw();

					this.OnDefinitionChanged(this.activedefinition);
				}
			}
			catch(BFExceptionSingle exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_ChangeNodeColor, exp);
			}
			catch(Exception exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_ChangeNodeColor, exp);
			}
		}

		/// <summary>
		/// Shared by the three Properties items and the diagram's ShowProperties event.
		/// </summary>
		private void OnClickContextMenuItemProperties(object sender, System.EventArgs e)
		{
			if (this.ShowProperties != null)
			{
				this.ShowProperties(sender, e);
			}
		}
		#endregion

		#region Note Context Menu Event Handlers

		/// <summary>
		/// Only Remove depends on the locale; Properties stays enabled.
		/// </summary>
		private void OnOpeningContextNote(object sender, CancelEventArgs e)
		{
			ContextMenuStrip cms = (ContextMenuStrip)sender;
			DIACtrlNote dcn = (DIACtrlNote)cms.Tag;

			Note note = (Note)this.diaCtrlEx1.mapping.GetDefByCtrl(dcn);
			if (note == null)
			{
				e.Cancel = true;
				return;
			}

			Definition def = note.GetDefinition();
			Locale locale = def.GetLocale();

			if (locale.GetIsReadOnly() == true)
			{
				this.deleteToolStripMenuItem.Enabled = false;
			}
			else
			{
				this.deleteToolStripMenuItem.Enabled = true;
			}
		}

		/// <summary>
		/// Removes the note from the definition, then its control from the diagram; the diagram is
		/// redrawn rather than rebuilt and the selection is cleared.
		/// </summary>
		private void OnClickContextMenuItemNoteRemove(object sender, EventArgs e)
		{
			ToolStripMenuItem tsmItem = (ToolStripMenuItem)sender;
			ContextMenuStrip cms = (ContextMenuStrip)tsmItem.Owner;
			DIACtrlNote note = (DIACtrlNote)cms.Tag;
			Note noteDef = (Note)this.diaCtrlEx1.mapping.GetDefByCtrl(note);

			try
			{
				// Remove from definition
				this.activedefinition.RemoveNote(noteDef);

				// Remove from diagram
				note.Remove(false);

				// Update UI
				this.OnDefinitionChanged(this.activedefinition);

				this.Redraw();
				this.OnSelectionChangedDiagram(null);
			}
			catch(BFExceptionSingle exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_FailRemoveNode, exp);
			}
			catch(Exception exp)
			{
				PopupMessageBox.Error(Resources.DiagramView_FailRemoveNode, exp);
			}
		}

		#endregion

		/// <summary>
		/// Chooses an external editor from the library path stored in the item's Tag, e.g. a path
		/// ending in .gmr becomes one ending in .gmr. and opens GrammarEditor; a path with none of
		/// these extensions launches nothing.
		/// </summary>
		private void contextMenuItemEditFileName_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem tsFileMenu = (ToolStripMenuItem)sender;
			String LibToEditName = tsFileMenu.Tag.ToString();
			String dottedpath = LibToEditName + ".";	// the vault's path ends in the file's extension
			ExternalTools t = new ExternalTools();

			// Checks run in this order, so a path containing several of these extensions opens the
			// first match.
			if (dottedpath.Contains(".chp."))
			{
				t.LaunchToolApplication(ExternalTools.ToolApplication.ChopTableEditor, LibToEditName);
			}
			else if (dottedpath.Contains(".gmr."))
			{
				t.LaunchToolApplication(ExternalTools.ToolApplication.GrammarEditor, LibToEditName);
			}
			else if (dottedpath.Contains(".vcb."))
			{
				t.LaunchToolApplication(ExternalTools.ToolApplication.VocabularyEditor, LibToEditName);
			}
			else if (dottedpath.Contains(".rgx."))  // RGX
			{
				t.LaunchToolApplication(ExternalTools.ToolApplication.RegexLibEditor, LibToEditName);
			}
			else if (dottedpath.Contains(".phx."))  // PHX
			{
				t.LaunchToolApplication(ExternalTools.ToolApplication.PhoneticsEditor, LibToEditName);
			}
			else if (dottedpath.Contains(".sch.")) // SCH
			{
				t.LaunchToolApplication(ExternalTools.ToolApplication.SchemeBuilderEditor, LibToEditName);
			}
		}
	}
}
