/*
 * Shows the loaded locales as a four-level tree (locale, data type, definition-type group,
 * definition) and lets the user add, copy, delete, deprecate and search items in it. Each node's
 * Tag holds its model object; group nodes hold the DefinitionType enum value instead, and the
 * selection logic depends on this. Fill rebuilds the whole tree from the knowledge base.
 * SaveTreeState/RestoreTreeState and SaveOffSelection/ReturnSelection record expansion and
 * selection as displayed node texts and reapply them by matching the same texts, sharing the
 * previousTreeItemStates list and the beforereload field. Edit handlers change the model through
 * the locale, rebuild with Fill, reselect the affected object by searching for it, then mark it
 * and its owners dirty and raise ObjectChanged for each.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;

namespace FendeVel.CustMan
{
    /// <summary>
    /// Signature of SelectionChanged; the argument is the Tag of the node selected after the
    /// change, or null when the tree has no selection.
    /// </summary>
    public delegate void SelectedEventHandler(object selected);
    /// <summary>
    /// Signature of BeforeSelectionChanged; it passes the Tag of the node selected before the
    /// change together with the tree control's own cancel arguments, so a handler sets Cancel on
    /// the same object the tree raised.
    /// </summary>
    public delegate void CancelSelectedEventHandler(object selected, CancelEventArgs e);

    /// <summary>
    /// Borderless form holding a toolbar, a search box with a find button, and a tree that allows
    /// multiple selection under one parent; the host subscribes to its events and reaches the tree
    /// through the TreeView property.
    /// </summary>
    public class DTDFormView : Form
    {
        /// <summary>
        /// Raised at the end of OnAfterSelectTreeNode with the selected Tag, including the explicit
        /// call made after the ancestor toggle rebuilds the tree.
        /// </summary>
        public event SelectedEventHandler SelectionChanged = null;
        /// <summary>
        /// Raised from the tree's BeforeSelect with the Tag of the node that is still selected, not
        /// the node about to be selected.
        /// </summary>
        public event CancelSelectedEventHandler BeforeSelectionChanged = null;
        /// <summary>
        /// Raised once for every object this view marks dirty, in order from the edited object up
        /// to its locale, so the host can react to each change.
        /// </summary>
        public event ObjectChangedEventHandler ObjectChanged = null;
        /// <summary>
        /// Forwarded unchanged from the Properties context-menu item, with the original sender and
        /// arguments.
        /// </summary>
        public event EventHandler ShowProperties = null;

        /// <summary>
        /// Source of the tree's image list; every ImageIndex set on a node is an index into the
        /// images it supplies.
        /// </summary>
        private FendeVel.Windows.Forms.FlagIcons flagicons;
        /// <summary>
        /// Selection recorded by SaveOffSelection as a path of displayed texts; null means
        /// ReturnSelection has nothing to restore.
        /// </summary>
        private PreviousSelection beforereload;
        /// <summary>
        /// Expansion records written by SaveTreeState and replayed in the same order by
        /// RestoreTreeState.
        /// </summary>
        private List<PreviousTreeItemState> previousTreeItemStates = new List<PreviousTreeItemState>();

        #region initialize

        /// <summary>
        /// Only stores the icon source; the image list is taken from it in OnFormLoad, after
        /// InitializeComponent has created the tree.
        /// </summary>
        public DTDFormView(FendeVel.Windows.Forms.FlagIcons fi)
        {
            InitializeComponent();
            this.flagicons = fi;
        }

        /// <summary>
        /// Runs once when the form loads: it styles the tree, attaches the flag images, and starts
        /// with an empty tree and every command disabled until a caller runs Fill.
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            this.treeControl1.SetTreeControlStyle(Crownwood.DotNetMagic.Controls.TreeControlStyles.RootLines |
                                                    Crownwood.DotNetMagic.Controls.TreeControlStyles.LinesAtRoot);
            this.treeControl1.ImageList = this.flagicons.GetFlagImages();
            // Clear empties the tree and switches off all add, copy, delete, deprecate and approve
            // commands.
            this.Clear();

            // The Report context-menu item stays hidden; its handler can be reached only if
            // something makes it visible again.
            reportToolStripMenuItem.Visible = false;

            // The tree is empty at this point, so the find button starts disabled whatever the
            // search box holds.
            RefreshFindButtonEnabledStatus();
        }
        #endregion

        #region public methods
        /// <summary>
        /// Resets the view to an empty tree: the five command flags all go off, and the find button
        /// is recomputed, which disables it because the tree now has no nodes.
        /// </summary>
        public void Clear()
        {
            this.treeControl1.Nodes.Clear();
            this.SetToolStripMenusAndButtons(false, false, false, false, false);
            RefreshFindButtonEnabledStatus();
        }

        /// <summary>
        /// Rebuilds the tree from scratch under a wait cursor. Locales are added in the order the
        /// knowledge base returns them, and FillLocales decides which ones appear and brings in
        /// missing ancestors. The tree then takes focus and its first root is selected. Because the
        /// rebuild replaces every node, expansion and selection made by the user are lost unless a
        /// caller saves and restores them around this call.
        /// </summary>
        public void Fill()
        {
            this.Cursor = Cursors.WaitCursor;
            // Clear comes first because FillLocales only adds nodes; without it each Fill would
            // append a second copy of every locale.
            this.Clear();

            var qkb = BlueFusionPP.Qkb.Instance(false);
            foreach (BlueFusionPP.Locale locale in qkb.GetLoadedLocalesOrdered())
            {
                // In non-ancestor mode this call adds nothing for locales that are not of the
                // country type.
                this.FillLocales(locale);
            }

            this.treeControl1.Focus();
            if (this.treeControl1.Nodes.Count > 0)
            {
                // Selecting the first root gives the rebuilt tree a current node; handlers such as
                // OnCheckChangedShowAncestors recompute the command state from it afterwards.
                this.treeControl1.Nodes[0].Select();
            }

            // Recomputed after the rebuild because the result depends on whether the tree now has
            // any nodes.
            RefreshFindButtonEnabledStatus();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// update a single node based on object type. for speed, use more specific refresh methods to avoid scanning all objects before finding the one to update
        /// </summary>
        /// <param name="o"></param>
        public void RefreshObject(object o)
        {
            // Dispatches on the exact runtime type. Locale and Datatype must match exactly, while
            // definitions are matched through their direct base type, so only classes derived
            // straight from Definition are refreshed. Any other type, such as the DefinitionType
            // tag of a group node, is ignored.
            Type objecttype = o.GetType();
            if (objecttype.Equals(typeof(BlueFusionPP.Locale)))
            {
                this.RefreshLocale((BlueFusionPP.Locale)o);
            }
            else if (objecttype.Equals(typeof(BlueFusionPP.Datatype)))
            {
                this.RefreshDataType((BlueFusionPP.Datatype)o);
            }
            else if (objecttype.BaseType.Equals(typeof(BlueFusionPP.Definition)))
            {
                this.RefreshDefinition((BlueFusionPP.Definition)o);
            }
        }

        /// <summary>
        /// Recursively restores normal weight on every bold node and strips its "*" markers; gray
        /// read-only colouring is left as it is.
        /// </summary>
        public void ClearIndicators()
        {
            this.ClearIndicatorsRecur(this.treeControl1.Nodes);
        }

        /// <summary>
        /// Re-applies text, colour, icon and tooltip to every definition node without rebuilding
        /// the tree, so expansion and selection stay as they are.
        /// </summary>
        public void UpdateIcons()
        {
            this.UpdateIconsRecur(this.treeControl1.Nodes);
        }

        /// <summary>
        /// Walks the tree level by level: locale description, then data type name, then group text,
        /// then definition name, taken from the given user record. It selects the first definition
        /// that matches and returns true, or returns false when any level finds no match. Names are
        /// read from the node Tags wherever a Tag carries a model object, so read-only or dirty
        /// decorations on the node text do not affect the comparison.
        /// </summary>
        public bool SelectDefinition(BlueFusionPP.UserOfFileLoaded user)
        {
            foreach (Crownwood.DotNetMagic.Controls.Node nodelocale in this.treeControl1.Nodes)
            {
                // Every root node is a locale node, so casting each root Tag to Locale holds for
                // trees built by Fill.
                if (((BlueFusionPP.Locale)nodelocale.Tag).GetDescription() == user.GetLocaleName())
                {
                    foreach (Crownwood.DotNetMagic.Controls.Node nodedatatype in nodelocale.Nodes)
                    {
                        if (((BlueFusionPP.Datatype)nodedatatype.Tag).GetName() == user.GetDatatypeName())
                        {
                            foreach (Crownwood.DotNetMagic.Controls.Node nodedeftype in nodedatatype.Nodes)
                            {
                                // Group nodes are compared by text because their Tag is only the
                                // enum value. Every "*" is removed first, the same character
                                // ClearIndicatorsRecur strips, so a group marked dirty still
                                // matches its plain enum description.
                                if (nodedeftype.Text.Replace("*", "") == Program.GetEnumDescription(user.GetDefinitionType()))
                                {
                                    foreach (Crownwood.DotNetMagic.Controls.Node nodedef in nodedeftype.Nodes)
                                    {
                                        if (((BlueFusionPP.Definition)nodedef.Tag).GetName() == user.GetDefinitionName())
                                        {
                                            // Selection goes through the tree control, so the node
                                            // is selected the same way as a user click.
                                            this.treeControl1.SelectNode(nodedef);
                                            return true;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// select this definition in the treeview
        /// </summary>
        /// <param name="defnName"></param>
        /// <param name="defnType"></param>
        /// <param name="baseLocale">the selection method starts with this locale, then moves to ancestor locales</param>
        /// <returns></returns>
        public bool SelectDefinition(string defnName, BlueFusionPP.DefinitionType defnType, BlueFusionPP.Locale baseLocale)
        {
            // The loop ends when GetParent returns null; a null baseLocale skips the loop and the
            // method returns false straight away.
            for (var locale = baseLocale; locale != null; locale = locale.GetParent())
            {
                foreach (Crownwood.DotNetMagic.Controls.Node locnode in this.treeControl1.Nodes)
                {
                    // Locales are matched by description rather than by reference, so any tree
                    // node tagged with an equally described locale counts.
                    if (((BlueFusionPP.Locale)locnode.Tag).GetDescription() == locale.GetDescription())
                    {
                        foreach (Crownwood.DotNetMagic.Controls.Node dtnode in locnode.Nodes)
                        {
                            foreach (Crownwood.DotNetMagic.Controls.Node dtdefnode in dtnode.Nodes)
                            {
                                if (dtdefnode.Text.Replace("*", "") == Program.GetEnumDescription(defnType))
                                {
                                    foreach (Crownwood.DotNetMagic.Controls.Node defnnode in dtdefnode.Nodes)
                                    {
                                        if (((BlueFusionPP.Definition)defnnode.Tag).GetName() == defnName)
                                        {
                                            this.treeControl1.SelectNode(defnnode);
                                            return true;
                                        }
                                    }
                                }
                            }

                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// PerformClick goes through OnCheckChangedShowAncestors, which sets Checked and rebuilds
        /// the whole tree with Fill. The existing expansion and selection are therefore replaced
        /// whenever ancestors were hidden. When they are already shown, nothing happens.
        /// </summary>
        public void EnsureAncestorsShown()
        {
            if (!this.toolStripButtonShowHideAncestors.Checked)
            {
                this.toolStripButtonShowHideAncestors.PerformClick();
            }
        }

        /// <summary>
        /// Saves the state of the Nodes and TreeNodes that are expanded in TreeView
        /// </summary>
        public void SaveTreeState()
        {
            // Cleared before the null check so that an earlier snapshot is never replayed when the
            // tree is missing.
            this.previousTreeItemStates.Clear();

            if (null == treeControl1)
            {
                return;
            }

            try
            {
                // record which nodes are expanded
                foreach (Crownwood.DotNetMagic.Controls.Node nodelocale in this.treeControl1.Nodes)
                {
                    if (nodelocale.IsExpanded)
                    {
                        foreach (Crownwood.DotNetMagic.Controls.Node nodedatatype in nodelocale.Nodes)
                        {
                            if (nodedatatype.IsExpanded)
                            {
                                // The data-type entry is added before its groups, so on replay the
                                // data type is expanded before any of its groups.
                                this.previousTreeItemStates.Add(new PreviousTreeItemState(nodelocale.Text, nodedatatype.Text, null));

                                foreach (Crownwood.DotNetMagic.Controls.Node nodedefinition in nodedatatype.Nodes)
                                {
                                    if (nodedefinition.IsExpanded)
                                    {
                                        this.previousTreeItemStates.Add(new PreviousTreeItemState(nodelocale.Text, nodedatatype.Text, nodedefinition.Text));
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        this.previousTreeItemStates.Add(new PreviousTreeItemState(nodelocale.Text, null, null));
                    }
                }
            }
            catch (System.Exception)
            {
                // Any failure discards the partial snapshot, so RestoreTreeState then does nothing
                // instead of applying half a state.
                this.previousTreeItemStates.Clear();
            }
        }

        /// <summary>
        /// Restores the old state of the given TreeView
        /// </summary>
        public void RestoreTreeState()
        {
            foreach (PreviousTreeItemState item in this.previousTreeItemStates)
            {
                foreach (Crownwood.DotNetMagic.Controls.Node locnode in this.treeControl1.Nodes)
                {
                    if (locnode.Text == item.LocaleName)
                    {
                        if (string.IsNullOrEmpty(item.DataTypeName))
                        {
                            locnode.Collapse();
                            // Only the first locale with this text is used; the break leaves the
                            // search for this record.
                            break;
                        }

                        foreach (Crownwood.DotNetMagic.Controls.Node dtnode in locnode.Nodes)
                        {
                            if (dtnode.Text == item.DataTypeName)
                            {
                                if (string.IsNullOrEmpty(item.DefinitionType))
                                {
                                    dtnode.Expand();
                                    // The data type is expanded and the search for this record
                                    // ends, since a record without a group names no deeper node.
                                    break;
                                }

                                foreach (Crownwood.DotNetMagic.Controls.Node deftypenode in dtnode.Nodes)
                                {
                                    if (deftypenode.Text == item.DefinitionType)
                                    {
                                        deftypenode.Expand();
                                        // Stops at the first group with this text; the outer
                                        // breaks then end the search for this record.
                                        break;
                                    }
                                }

                                break;
                            }
                        }

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Saves the selected node in the given TreeView
        /// </summary>
        public void SaveOffSelection()
        {
            try
            {
                if (null == treeControl1 || null == treeControl1.SelectedNode ||
                    null == treeControl1.SelectedNode.Tag)
                {
                    this.beforereload = null;
                    return;
                }

                Type objtype = treeControl1.SelectedNode.Tag.GetType();

                if (objtype == typeof(BlueFusionPP.Locale))
                {
                    string screenlocalename = this.treeControl1.SelectedNode.Text;
                    this.beforereload = new PreviousSelection(screenlocalename, string.Empty, string.Empty, string.Empty);
                }
                else if (objtype == typeof(BlueFusionPP.Datatype))
                {
                    string screendatatypename = this.treeControl1.SelectedNode.Text;
                    string screenlocalename = this.treeControl1.SelectedNode.Parent.Text;
                    this.beforereload = new PreviousSelection(screenlocalename, screendatatypename, string.Empty, string.Empty);
                }
                else if (objtype.BaseType == typeof(BlueFusionPP.Definition))
                {
                    string screendefname = this.treeControl1.SelectedNode.Text;
                    string screendeftype = this.treeControl1.SelectedNode.Parent.Text;
                    string screendatatypename = this.treeControl1.SelectedNode.Parent.Parent.Text;
                    // Reaches three levels up because a definition always sits under group, data
                    // type and locale nodes in trees built by Fill.
                    string screenlocalename = this.treeControl1.SelectedNode.Parent.Parent.Parent.Text;
                    this.beforereload = new PreviousSelection(screenlocalename, screendatatypename, screendeftype, screendefname);
                }
                else
                {
                    this.beforereload = null;
                }
            }
            catch (System.Exception)
            {
                // Any failure while reading the path clears the saved selection instead of keeping
                // a partial one.
                this.beforereload = null;
            }
        }

        /// <summary>
        /// Returns to the old values in the treeView
        /// </summary>
        public void ReturnSelection()
        {
            if (null == this.beforereload)
            {
                return;
            }

            foreach (Crownwood.DotNetMagic.Controls.Node locnode in this.treeControl1.Nodes)
            {
                if (locnode.Text == this.beforereload.LocaleName)
                {
                    if (0 == beforereload.DataTypeName.Length)
                    {
                        this.treeControl1.EnsureDisplayed(locnode, true, true);
                        // A node that is already selected is deselected before Select is called
                        // again.
                        if (locnode.IsSelected) locnode.Deselect();
                        locnode.Select();
                        return;
                    }

                    foreach (Crownwood.DotNetMagic.Controls.Node dtnode in locnode.Nodes)
                    {
                        if (dtnode.Text == this.beforereload.DataTypeName)
                        {
                            if (0 == this.beforereload.DefinitionType.Length)
                            {
                                this.treeControl1.EnsureDisplayed(dtnode, true, true);
                                if (dtnode.IsSelected) dtnode.Deselect();
                                dtnode.Select();
                                return;
                            }

                            foreach (Crownwood.DotNetMagic.Controls.Node deftypenode in dtnode.Nodes)
                            {
                                if (deftypenode.Text == this.beforereload.DefinitionType)
                                {
                                    if (0 == this.beforereload.DefinitionName.Length)
                                    {
                                        this.treeControl1.EnsureDisplayed(deftypenode, true, true);
                                        if (deftypenode.IsSelected) deftypenode.Deselect();
                                        deftypenode.Select();
                                        return;
                                    }

                                    foreach (Crownwood.DotNetMagic.Controls.Node defnnode in deftypenode.Nodes)
                                    {
                                        if (defnnode.Text == this.beforereload.DefinitionName)
                                        {
                                            this.treeControl1.EnsureDisplayed(defnnode, true, true);
                                            if (defnnode.IsSelected) defnnode.Deselect();
                                            defnnode.Select();
                                            return;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the persisted ancestor flag and sets the toggle's Checked state, image and tooltip
        /// to match. The tree is not rebuilt here, so the setting takes effect at the next Fill.
        /// The image and tooltip describe what the next click will do: when Checked, they offer to
        /// hide ancestors.
        /// </summary>
        public void LoadUserSettings()
        {
            var show = SettingDictionary.ReadRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.ShowAncestors);

            if (!show)
            {
                this.toolStripButtonShowHideAncestors.Checked = false;
                this.toolStripButtonShowHideAncestors.Image = Properties.Resources.ExpandAllNodes;
                this.toolStripButtonShowHideAncestors.ToolTipText = Properties.Resources.DTDTooltip_ShowAncestors;
            }
            else
            {
                this.toolStripButtonShowHideAncestors.Checked = true;
                this.toolStripButtonShowHideAncestors.Image = Properties.Resources.CollapseAllNodes;
                this.toolStripButtonShowHideAncestors.ToolTipText = Properties.Resources.DTDTooltip_HideAncestors;
            }
        }

        /// <summary>
        /// Persists the toggle's current Checked state under the same key that LoadUserSettings
        /// reads.
        /// </summary>
        public void SaveUserSettings()
        {
            SettingDictionary.WriteRegistryBool(SettingDictionary.Section.Application, SettingDictionary.SettingKey.ShowAncestors, this.toolStripButtonShowHideAncestors.Checked);
        }
        #endregion

        #region events
        /// <summary>
        /// Reports the selection that is about to be replaced, or null when nothing is selected.
        /// Passing e through lets a BeforeSelectionChanged handler cancel the change.
        /// </summary>
        private void OnBeforeSelectTreeNode(Crownwood.DotNetMagic.Controls.TreeControl tc, Crownwood.DotNetMagic.Controls.CancelNodeEventArgs e)
        {
            object selected = null;
            if (0 == this.treeControl1.SelectedCount)
            {
                selected = null;
            }
            else
            {
                selected = this.treeControl1.SelectedNode.Tag;
            }

            if (this.BeforeSelectionChanged != null)
            {
                this.BeforeSelectionChanged(selected, e);
            }
        }

        /// <summary>
        /// Sets which commands are available from the Tag of the selected node. The flags are
        /// passed as (add, copy, delete, deprecate, approve). A locale allows add only. A data type
        /// allows add and copy, allows delete when CanBeRemoved returns true, and shows the
        /// shallow-copy item. A group allows add only. A definition allows add and copy, allows
        /// delete when removable, and shows either deprecate or approve. If the owning locale is
        /// read-only, every command is turned off. Example: a writable data type that cannot be
        /// removed gives (true, true, false, false, false).
        /// </summary>
        private void OnAfterSelectTreeNode(Crownwood.DotNetMagic.Controls.TreeControl tc, Crownwood.DotNetMagic.Controls.NodeEventArgs e)
        {
            object selected = null;
            if (0 == this.treeControl1.SelectedCount)
            {
                selected = null;
                // With no selection all five flags go off, while the shallow-copy item keeps
                // whatever visibility it had before.
                this.SetToolStripMenusAndButtons(false, false, false, false, false);
            }
            else
            {
                selected = this.treeControl1.SelectedNode.Tag;

                Type objtype = this.treeControl1.SelectedNode.Tag.GetType();

                if (objtype.Equals(typeof(BlueFusionPP.Locale)))
                {
                    // Shallow copy applies only to data types, so the item is hidden for every
                    // other node type.
                    this.toolStripMenuCreateCopyShallow.Visible = false;

                    BlueFusionPP.Locale locale = (BlueFusionPP.Locale)this.treeControl1.SelectedNode.Tag;
                    if (locale.GetIsReadOnly())
                    {
                        this.SetToolStripMenusAndButtons(false, false, false, false, false);
                    }
                    else
                    {
                        this.SetToolStripMenusAndButtons(true, false, false, false, false);
                    }
                }
                else if (objtype.Equals(typeof(BlueFusionPP.Datatype)))
                {
                    this.toolStripMenuCreateCopyShallow.Visible = true;

                    BlueFusionPP.Datatype datatype = (BlueFusionPP.Datatype)this.treeControl1.SelectedNode.Tag;
                    if (datatype.GetLocale().GetIsReadOnly())
                    {
                        this.SetToolStripMenusAndButtons(false, false, false, false, false);
                    }
                    else
                    {
                        this.SetToolStripMenusAndButtons(true, true, datatype.CanBeRemoved(), false, false);
                    }
                }
                else if (objtype.Equals(typeof(BlueFusionPP.DefinitionType)))
                {
                    this.toolStripMenuCreateCopyShallow.Visible = false;

                    BlueFusionPP.DefinitionType deftype = (BlueFusionPP.DefinitionType)this.treeControl1.SelectedNode.Tag;
                    // A group node's Tag is just the enum value and has no link to a locale, so
                    // the locale is taken from the tree's selection context through GetSelected.
                    BlueFusionPP.Locale locale = (BlueFusionPP.Locale)this.treeControl1.GetSelected(typeof(BlueFusionPP.Locale));
                    if (locale.GetIsReadOnly())
                    {
                        this.SetToolStripMenusAndButtons(false, false, false, false, false);
                    }
                    else
                    {
                        this.SetToolStripMenusAndButtons(true, false, false, false, false);
                    }
                }
                else if (objtype.BaseType.Equals(typeof(BlueFusionPP.Definition)))
                {
                    this.toolStripMenuCreateCopyShallow.Visible = false;

                    BlueFusionPP.Definition def = (BlueFusionPP.Definition)this.treeControl1.SelectedNode.Tag;
                    if (def.GetLocale().GetIsReadOnly())
                    {
                        this.SetToolStripMenusAndButtons(false, false, false, false, false);
                    }
                    else
                    {
                        string depreason = string.Empty;
                        bool isdeprecated = def.GetDeprecated(ref depreason);
                        // A writable definition always shows exactly one of deprecate and approve,
                        // depending on its current deprecation state.
                        this.SetToolStripMenusAndButtons(true, true, def.CanBeRemoved(), !isdeprecated, isdeprecated);
                    }
                }
            }

            // Raised after the command state is set, so handlers see toolbar and menus already
            // matching the new selection.
            if (null != this.SelectionChanged)
            {
                this.SelectionChanged(selected);
            }

            this.Select();
        }

        /// <summary>
        /// Swaps image 20 for 21 when a node collapses. Group nodes are created with 21, so only
        /// nodes carrying one of these two indexes change icons on collapse and expand.
        /// </summary>
        private void OnAfterCollapseTreeNode(Crownwood.DotNetMagic.Controls.TreeControl tc, Crownwood.DotNetMagic.Controls.NodeEventArgs e)
        {
            if (e.Node.ImageIndex == 20)
            {
                e.Node.ImageIndex = 21;
            }
        }

        /// <summary>
        /// Reverses the collapse swap, turning 21 into 20 when the node expands; nodes with any
        /// other image index are left alone.
        /// </summary>
        private void OnAfterExpandTreeNode(Crownwood.DotNetMagic.Controls.TreeControl tc, Crownwood.DotNetMagic.Controls.NodeEventArgs e)
        {
            if (e.Node.ImageIndex == 21)
            {
                e.Node.ImageIndex = 20;
            }
        }

        private void OnKeyDownTree(object sender, KeyEventArgs e)
        {
            // Delete acts only when the toolbar Delete button is enabled, so the key follows the
            // same rules OnAfterSelectTreeNode applied. The delete handler ignores its sender and
            // args, which is why nulls can be passed.
            if (e.KeyCode == Keys.Delete && this.toolStripButtonDelete.Enabled)
            {
                this.OnClickToolbarButtonDelete(null, null);
            }
        }

        /// <summary>
        /// The add flag drives both New Data Type and New Definition on the toolbar and in the
        /// menu. The copy flag drives only the deep copy commands; the shallow-copy item's
        /// visibility is set in OnAfterSelectTreeNode and is not changed here. The deprecate and
        /// approve flags set visibility rather than Enabled, so hidden items vanish from the
        /// context menu.
        /// </summary>
        private void SetToolStripMenusAndButtons(bool add, bool copy, bool delete, bool deprecate, bool approve)
        {
            this.toolStripButtonNewDefinition.Enabled = add;
            this.toolStripButtonNewDatatype.Enabled = add;
            this.toolStripButtonCreateCopy.Enabled = copy;
            this.toolStripButtonDelete.Enabled = delete;

            this.toolStripMenuNewDefinition.Enabled = add;
            this.toolStripMenuNewDatatype.Enabled = add;
            this.toolStripMenuCreateCopy.Enabled = copy;
            this.toolStripMenuDelete.Enabled = delete;
            this.toolStripMenuDeprecate.Visible = deprecate;
            this.toolStripMenuApprove.Visible = approve;
        }

        /// <summary>
        /// Handles Click for both the toolbar button and the context-menu toggle. The button does
        /// not check itself on click, so this handler flips Checked and swaps the image and
        /// tooltip. The tree is then rebuilt with the new ancestor rule. After that, command state
        /// is recomputed from whatever Fill selected, and SelectionChanged is raised again.
        /// </summary>
        private void OnCheckChangedShowAncestors(object sender, EventArgs e)
        {
            if (!this.toolStripButtonShowHideAncestors.Checked)
            {
                this.toolStripButtonShowHideAncestors.Checked = true;
                this.toolStripButtonShowHideAncestors.Image = Properties.Resources.CollapseAllNodes;
                this.toolStripButtonShowHideAncestors.ToolTipText = Properties.Resources.DTDTooltip_HideAncestors;
            }
            else
            {
                this.toolStripButtonShowHideAncestors.Checked = false;
                this.toolStripButtonShowHideAncestors.Image = Properties.Resources.ExpandAllNodes;
                this.toolStripButtonShowHideAncestors.ToolTipText = Properties.Resources.DTDTooltip_ShowAncestors;
            }

            this.Fill();
            // The node argument is not used by the handler, which reads the tree's current
            // selection instead, so a null node is enough here.
            this.OnAfterSelectTreeNode(this.treeControl1, new Crownwood.DotNetMagic.Controls.NodeEventArgs(null));
        }

        /// <summary>
        /// Creates a data type in the selected locale through the properties popup and does nothing
        /// unless the dialog returns OK. On OK the tree is rebuilt, the first node tagged with the
        /// new data type is selected, and both the data type and its locale are marked dirty and
        /// reported through ObjectChanged. The dirty flags are set after Fill, so the rebuilt nodes
        /// show the state from before that step.
        /// </summary>
        private void OnClickToolbarButtonNewDatatype(object sender, EventArgs e)
        {
            BlueFusionPP.Locale locale = (BlueFusionPP.Locale)this.treeControl1.GetSelected(typeof(BlueFusionPP.Locale));
            if (null == locale)
            {
                return;
            }

            PropertiesFormDatatype propform = new PropertiesFormDatatype(locale);

            PropertiesPopupForm popup = new PropertiesPopupForm(propform);
            if (DialogResult.OK != popup.ShowDialog(this))
            {
                return;
            }

            this.Fill();
            BlueFusionPP.Datatype datatype = (BlueFusionPP.Datatype)propform.GetObject();
            List<Crownwood.DotNetMagic.Controls.Node> nodes = new List<Crownwood.DotNetMagic.Controls.Node>();
            // Collects every node whose Tag equals the new data type, in display order, so
            // nodes[0] is the first one shown.
            this.SearchForDataTypeRecur(this.treeControl1.Nodes, datatype, nodes);
            if (nodes.Count > 0)
            {
                this.treeControl1.SelectedNode = nodes[0];
            }

            datatype.SetDirty(true);
            this.ObjectChanged(datatype);

            datatype.GetLocale().SetDirty(true);
            this.ObjectChanged(datatype.GetLocale());
        }

        /// <summary>
        /// Creates a definition from the current selection. The locale is required; the data type
        /// and definition type may be null when only a locale is selected, and they are passed to
        /// the properties form as they are. On OK the tree is rebuilt and the new definition is
        /// selected. The definition, its data type and its locale are then each marked dirty and
        /// reported, in that order.
        /// </summary>
        private void OnClickToolbarButtonNewDefinition(object sender, EventArgs e)
        {
            BlueFusionPP.Locale locale = (BlueFusionPP.Locale)this.treeControl1.GetSelected(typeof(BlueFusionPP.Locale));
            if (null == locale)
            {
                return;
            }

            BlueFusionPP.Datatype datatype = (BlueFusionPP.Datatype)this.treeControl1.GetSelected(typeof(BlueFusionPP.Datatype));
            // GetSelected returns an object; casting it to a nullable enum lets a missing group
            // selection arrive as null instead of failing.
            BlueFusionPP.DefinitionType? deftype = (BlueFusionPP.DefinitionType?)this.treeControl1.GetSelected(typeof(BlueFusionPP.DefinitionType));

            PropertiesFormDef propform = new PropertiesFormDef(datatype, locale, deftype);

            PropertiesPopupForm popup = new PropertiesPopupForm(propform);
            if (DialogResult.OK != popup.ShowDialog(this))
            {
                return;
            }

            this.Fill();
            BlueFusionPP.Definition def = (BlueFusionPP.Definition)propform.GetObject();
            List<Crownwood.DotNetMagic.Controls.Node> nodes = new List<Crownwood.DotNetMagic.Controls.Node>();
            this.SearchForDefinitionRecur(this.treeControl1.Nodes, def, nodes);
            if (nodes.Count > 0)
            {
                this.treeControl1.SelectedNode = nodes[0];
            }

            def.SetDirty(true);
            this.ObjectChanged(def);

            def.GetDatatype().SetDirty(true);
            this.ObjectChanged(def.GetDatatype());

            def.GetLocale().SetDirty(true);
            this.ObjectChanged(def.GetLocale());
        }

        /// <summary>
        /// Deletes the selected data type or definition after a yes/no confirmation, then removes
        /// its nodes in place without running Fill, so other expansion survives. Locale and group
        /// nodes are ignored. Afterwards the previous sibling is selected if there is one,
        /// otherwise the parent, where a definition's parent is its data type node because the
        /// group node may have been removed.
        /// </summary>
        private void OnClickToolbarButtonDelete(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Controls.Node node = this.treeControl1.SelectedNode;
            if (null == node || null == node.Tag)
            {
                return;
            }

            Crownwood.DotNetMagic.Controls.Node parentnode = null;
            Crownwood.DotNetMagic.Controls.Node parent = null;
            // Captured before removal because the node loses its position once removed. Example:
            // deleting the child at index 2 later selects index 1; deleting index 0 gives -1 and
            // selects the parent instead.
            int deletedpos = node.Index - 1;
            string text;

            if (node.Tag.GetType().Equals(typeof(BlueFusionPP.Datatype)))
            {
                parentnode = node.Parent;
                // For a data type, the sibling container and the fallback selection are both the
                // locale node.
                parent = parentnode;

                BlueFusionPP.Datatype datatype = (BlueFusionPP.Datatype)node.Tag;
                BlueFusionPP.Locale locale = datatype.GetLocale();

                text = string.Format(Properties.Resources.AreYouSure_RemoveDatatype, datatype.GetName());
                if (DialogResult.Yes != Windows.Forms.PopupMessageBox.YesNoQuestion(text))
                {
                    return;
                }

                try
                {
                    // Removal happens in the model first; if it throws, the tree stays untouched
                    // and the handler returns after showing the error.
                    locale.RemoveDatatype(datatype.GetName());
                }
                catch (BlueFusionPP.BFExceptionUsedByOther eused)
                {
                    text = string.Format(Properties.Resources.DTDView_FailedDatatypeInUse, datatype.GetName());
                    Windows.Forms.PopupMessageBox.Error(text, eused);
                    return;
                }
                catch (BlueFusionPP.BFExceptionSingle ex)
                {
                    text = string.Format(Properties.Resources.DTDView_FailedRemoveDatatype, datatype.GetName());
                    Windows.Forms.PopupMessageBox.Error(text, ex);
                    return;
                }

                this.RemoveDataType(datatype);

                locale.SetDirty(true);
                this.ObjectChanged(locale);
            }
            else if (node.Tag.GetType().BaseType.Equals(typeof(BlueFusionPP.Definition)))
            {
                parentnode = node.Parent;
                // For a definition, siblings live under the group node, while the fallback is the
                // data type node one level higher. RemoveDefinition drops the group when it
                // becomes empty.
                parent = parentnode.Parent;

                BlueFusionPP.Definition definition = (BlueFusionPP.Definition)node.Tag;
                BlueFusionPP.Datatype datatype = definition.GetDatatype();
                BlueFusionPP.Locale locale = definition.GetLocale();

                string deftype = Program.GetEnumDescription(definition.GetDefinitionType());

                text = string.Format(Properties.Resources.AreYouSure_RemoveDefinition, definition.GetName(), deftype);
                if (DialogResult.Yes != Windows.Forms.PopupMessageBox.YesNoQuestion(text))
                {
                    return;
                }

                try
                {
                    locale.RemoveDefinition(definition.GetDefinitionType(), definition.GetName());
                }
                catch (BlueFusionPP.BFExceptionUsedByOther eused)
                {
                    text = string.Format(Properties.Resources.DTDView_FailedDefinitionInUse, definition.GetName());
                    Windows.Forms.PopupMessageBox.Error(text, eused);
                    return;
                }
                catch (BlueFusionPP.BFExceptionSingle ex)
                {
                    text = string.Format(Properties.Resources.DTDView_FailedRemoveDefinition, definition.GetName());
                    Windows.Forms.PopupMessageBox.Error(text, ex);
                    return;
                }

                // Removes every node tagged with this definition; a group left without children is
                // removed as well.
                this.RemoveDefinition(definition);

                datatype.SetDirty(true);
                this.ObjectChanged(datatype);

                locale.SetDirty(true);
                this.ObjectChanged(locale);
            }
            else
            {
                return;
            }

            if (deletedpos >= 0)
            {
                // Reads parentnode.Nodes after removal, so deletedpos (the old index minus one)
                // now points at the former previous sibling.
                this.treeControl1.SelectedNode = parentnode.Nodes[deletedpos];
            }
            else
            {
                this.treeControl1.SelectedNode = parent;
            }
        }

        /// <summary>
        /// Copies the selected data type (deep) or definition into the locale that GetSelected
        /// reports for the current selection. The Copy_of resource text and an empty string are
        /// passed to the copy call. Only a deep data type copy asks for confirmation first. Copy
        /// failures are reported and leave the model and tree unchanged. On success the tree is
        /// rebuilt, the copy is selected, and the copy and its owners are marked dirty and
        /// reported.
        /// </summary>
        private void OnClickToolbarButtonCopy(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Controls.Node node = this.treeControl1.SelectedNode;
            if (null == node || null == node.Tag)
            {
                return;
            }

            BlueFusionPP.Locale targetlocale = (BlueFusionPP.Locale)this.treeControl1.GetSelected(typeof(BlueFusionPP.Locale));
            if (null == targetlocale)
            {
                return;
            }

            // Locale and group nodes match neither branch, so copying them does nothing.
            if (node.Tag.GetType().Equals(typeof(BlueFusionPP.Datatype)))
            {
                string text = Properties.Resources.DeepCopyWarning;
                if (DialogResult.Yes != Windows.Forms.PopupMessageBox.YesNoQuestion(text))
                {
                    return;
                }

                BlueFusionPP.Datatype old = (BlueFusionPP.Datatype)node.Tag;
                BlueFusionPP.Datatype copy = null;

                try
                {
                    copy = targetlocale.CopyDatatypeDeep(old, Properties.Resources.Copy_of, string.Empty);
                }
                catch (BlueFusionPP.BFExceptionSingle ex)
                {
                    text = string.Format(Properties.Resources.DTDView_FailedDatatypeCopy, old.GetName());
                    Windows.Forms.PopupMessageBox.Error(text, ex);
                    return;
                }

                this.Fill();
                List<Crownwood.DotNetMagic.Controls.Node> nodes = new List<Crownwood.DotNetMagic.Controls.Node>();
                this.SearchForDataTypeRecur(this.treeControl1.Nodes, copy, nodes);
                if (nodes.Count > 0)
                {
                    this.treeControl1.SelectedNode = nodes[0];
                }

                copy.SetDirty(true);
                this.ObjectChanged(copy);

                copy.GetLocale().SetDirty(true);
                this.ObjectChanged(copy.GetLocale());
            }
            else if (node.Tag.GetType().BaseType.Equals(typeof(BlueFusionPP.Definition)))
            {
                BlueFusionPP.Definition old = (BlueFusionPP.Definition)node.Tag;
                BlueFusionPP.Datatype olddt = old.GetDatatype();
                BlueFusionPP.Definition copy = null;

                try
                {
                    // Definitions are copied through the target locale, the same way as data
                    // types; their data type is then reached through the copy itself.
                    copy = targetlocale.CopyDefinition(old, Properties.Resources.Copy_of, string.Empty);
                }
                catch (BlueFusionPP.BFExceptionSingle ex)
                {
                    string text = string.Format(Properties.Resources.DTDView_FailedDefinitionCopy, old.GetName());
                    Windows.Forms.PopupMessageBox.Error(text, ex);
                    return;
                }

                this.Fill();
                List<Crownwood.DotNetMagic.Controls.Node> nodes = new List<Crownwood.DotNetMagic.Controls.Node>();
                this.SearchForDefinitionRecur(this.treeControl1.Nodes, copy, nodes);
                if (nodes.Count > 0)
                {
                    this.treeControl1.SelectedNode = nodes[0];
                }

                copy.SetDirty(true);
                this.ObjectChanged(copy);

                copy.GetDatatype().SetDirty(true);
                this.ObjectChanged(copy.GetDatatype());

                copy.GetLocale().SetDirty(true);
                this.ObjectChanged(copy.GetLocale());
            }
        }

        /// <summary>
        /// Data-type-only copy reached from the context menu. It runs without the deep-copy warning
        /// and otherwise follows the same rebuild, reselect and mark-dirty sequence as the deep
        /// copy.
        /// </summary>
        private void OnClickToolbarButtonCopyShallow(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Controls.Node node = this.treeControl1.SelectedNode;
            if (null == node || null == node.Tag)
            {
                return;
            }

            BlueFusionPP.Locale targetlocale = (BlueFusionPP.Locale)this.treeControl1.GetSelected(typeof(BlueFusionPP.Locale));
            if (null == targetlocale)
            {
                return;
            }

            if (node.Tag.GetType().Equals(typeof(BlueFusionPP.Datatype)))
            {
                BlueFusionPP.Datatype old = (BlueFusionPP.Datatype)node.Tag;
                BlueFusionPP.Datatype copy = null;

                try
                {
                    copy = targetlocale.CopyDatatypeShallow(old, Properties.Resources.Copy_of, string.Empty);
                }
                catch (BlueFusionPP.BFExceptionSingle ex)
                {
                    string text = string.Format(Properties.Resources.DTDView_FailedDatatypeCopy, old.GetName());
                    Windows.Forms.PopupMessageBox.Error(text, ex);
                    return;
                }

                this.Fill();
                List<Crownwood.DotNetMagic.Controls.Node> nodes = new List<Crownwood.DotNetMagic.Controls.Node>();
                this.SearchForDataTypeRecur(this.treeControl1.Nodes, copy, nodes);
                if (nodes.Count > 0)
                {
                    this.treeControl1.SelectedNode = nodes[0];
                }

                copy.SetDirty(true);
                this.ObjectChanged(copy);

                copy.GetLocale().SetDirty(true);
                this.ObjectChanged(copy.GetLocale());
            }
        }

        /// <summary>
        /// Forwards to the host's ShowProperties handler when one is subscribed.
        /// </summary>
        private void OnClickToolbarButtonProperties(object sender, EventArgs e)
        {
            if (null != this.ShowProperties)
            {
                this.ShowProperties(sender, e);
            }
        }

        /// <summary>
        /// Deprecates the selected definition after prompting for a reason limited to
        /// MAX_CHARS_STRING characters. Cancelling the prompt changes nothing. On OK the tree is
        /// rebuilt so the icon and tooltip show the deprecation, the definition is reselected, and
        /// the definition, its data type and its locale are marked dirty and reported.
        /// </summary>
        private void OnClickToolStripItemDeprecate(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Controls.Node node = this.treeControl1.SelectedNode;
            // Acts only on nodes whose Tag's direct base type is Definition, the same test the
            // other definition paths use.
            if (null == node || null == node.Tag || !node.Tag.GetType().BaseType.Equals(typeof(BlueFusionPP.Definition)))
            {
                return;
            }

            GenericEntryForm entryform = new GenericEntryForm(Properties.Resources.DTDView_DeprecatedPrompt, string.Empty, BlueFusionPP.Constants.MAX_CHARS_STRING, true);

            if (DialogResult.OK != entryform.ShowDialog(this))
            {
                return;
            }

            BlueFusionPP.Definition def = (BlueFusionPP.Definition)node.Tag;
            def.SetDeprecated(true, entryform.Entry);

            this.Fill();

            List<Crownwood.DotNetMagic.Controls.Node> refreshnodes = new List<Crownwood.DotNetMagic.Controls.Node>();
            this.SearchForDefinitionRecur(this.treeControl1.Nodes, def, refreshnodes);
            if (refreshnodes.Count > 0)
            {
                this.treeControl1.SelectedNode = refreshnodes[0];
            }

            def.SetDirty(true);
            this.ObjectChanged(def);

            def.GetDatatype().SetDirty(true);
            this.ObjectChanged(def.GetDatatype());

            def.GetLocale().SetDirty(true);
            this.ObjectChanged(def.GetLocale());
        }

        /// <summary>
        /// Clears the deprecation flag and reason without a prompt, then follows the same rebuild,
        /// reselect and mark-dirty sequence as deprecation.
        /// </summary>
        private void OnClickToolstripItemApprove(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Controls.Node node = this.treeControl1.SelectedNode;
            if (null == node || null == node.Tag || !node.Tag.GetType().BaseType.Equals(typeof(BlueFusionPP.Definition)))
            {
                return;
            }

            BlueFusionPP.Definition def = (BlueFusionPP.Definition)node.Tag;
            def.SetDeprecated(false, string.Empty);

            this.Fill();

            List<Crownwood.DotNetMagic.Controls.Node> refreshnodes = new List<Crownwood.DotNetMagic.Controls.Node>();
            this.SearchForDefinitionRecur(this.treeControl1.Nodes, def, refreshnodes);
            if (refreshnodes.Count > 0)
            {
                this.treeControl1.SelectedNode = refreshnodes[0];
            }

            def.SetDirty(true);
            this.ObjectChanged(def);

            def.GetDatatype().SetDirty(true);
            this.ObjectChanged(def.GetDatatype());

            def.GetLocale().SetDirty(true);
            this.ObjectChanged(def.GetLocale());
        }
        #endregion

        /// <summary>
        /// Returns the index of the root node whose locale has the same ISO name, or -1. The match
        /// is by ISO name, not by reference or description. Only root nodes are searched, which
        /// covers every locale node because locales are only added at root level.
        /// </summary>
        private int LocaleExists(BlueFusionPP.Locale locale)
        {
            foreach (Crownwood.DotNetMagic.Controls.Node node in this.treeControl1.Nodes)
            {
                if (null != node.Tag &&
                    node.Tag.GetType().Equals(typeof(BlueFusionPP.Locale)) &&
                    ((BlueFusionPP.Locale)node.Tag).GetISOName() == locale.GetISOName())
                {
                    return node.Index;
                }
            }

            return -1;
        }

        /// <summary>
        /// Adds a locale and everything under it. Without ancestor mode only country locales are
        /// shown. In ancestor mode every locale is shown, and before it is added its parent chain
        /// is added recursively whenever a parent is not yet in the tree, so ancestors appear above
        /// their descendants. Example: in ancestor mode, a country whose language parent is missing
        /// first calls FillLocales(parent), which adds the language root, and only then adds the
        /// country root.
        /// </summary>
        private void FillLocales(BlueFusionPP.Locale locale)
        {
            // if NOT ancestor mode, and !=type 2, just be done.
            if (!this.toolStripButtonShowHideAncestors.Checked && locale.GetLocaleType() != BlueFusionPP.LocaleType.LOCALE_COUNTRY)
            {
                return;
            }

            if (this.toolStripButtonShowHideAncestors.Checked)
            {
                // add this one's ancestors
                BlueFusionPP.Locale parent = locale.GetParent();
                if (null != parent)
                {
                    if (-1 == this.LocaleExists(parent))
                    {
                        this.FillLocales(parent);
                    }
                }
            }
            // end add in ancestors

            Crownwood.DotNetMagic.Controls.Node locnode;
            locnode = new Crownwood.DotNetMagic.Controls.Node(locale.GetDescription());
            this.treeControl1.Nodes.Add(locnode);
            // The node is added to the tree before it is decorated, and UpdateLocaleNode also sets
            // the Tag that later searches depend on.
            UpdateLocaleNode(locnode, locale);
            // Locale nodes start expanded so their data types are visible right after a rebuild.
            locnode.Expand();

            List<BlueFusionPP.Datatype> list = locale.GetDatatypes(true);
            foreach (BlueFusionPP.Datatype datatype in list)
            {
                var dtnode = new Crownwood.DotNetMagic.Controls.Node(datatype.GetName());
                dtnode.Tooltip = string.Format("{0} - {1}", datatype.GetLocale().GetDescription(), datatype.GetName());
                // InsertSorted places the data type among its siblings in sorted order, so display
                // order need not match the order GetDatatypes returns.
                this.treeControl1.InsertSorted(locnode, dtnode);
                UpdateDatatypeNode(dtnode, datatype);

                // Data types start collapsed; RestoreTreeState can expand them again afterwards.
                dtnode.Collapse();

                try
                {
                    // One group node per definition type that has definitions. Groups are inserted
                    // sorted, so the order of these calls does not set their display order.
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_ANALYSIS, dtnode);
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_GENDER, dtnode);
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_CASE, dtnode);
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_IDENTIFICATION, dtnode);
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_EXTRACTION, dtnode);
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_PARSE, dtnode);
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_MATCH, dtnode);
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_STANDARDIZATION, dtnode);
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_GUESS_LANGUAGE, dtnode);
                    this.FillDataTypeDefinitions(locale, datatype, BlueFusionPP.DefinitionType.DEFINITION_GUESS_LOCALE, dtnode);
                }
                catch (BlueFusionPP.BFExceptionSingle bfe)
                {
                    string text = string.Format(Properties.Resources.DTDView_FailedLoadDatatype, datatype.GetName());
                    Windows.Forms.PopupMessageBox.Error(text, bfe);
                }
                catch (System.Exception ex)
                {
                    string text = string.Format(Properties.Resources.DTDView_FailedLoadDatatype, datatype.GetName());
                    Windows.Forms.PopupMessageBox.Error(text, ex);
                }
            }
        }

        /// <summary>
        /// Adds a group node for one definition type under a data type, followed by its
        /// definitions. When the locale returns no definitions of that type, no group is created,
        /// so empty groups never appear.
        /// </summary>
        private void FillDataTypeDefinitions(BlueFusionPP.Locale locale, BlueFusionPP.Datatype datatype, BlueFusionPP.DefinitionType type, Crownwood.DotNetMagic.Controls.Node nodeParent)
        {
            List<BlueFusionPP.Definition> list = locale.GetDefinitions(datatype, type, true);
            if (0 == list.Count)
            {
                return;
            }

            Crownwood.DotNetMagic.Controls.Node deftypenode = new Crownwood.DotNetMagic.Controls.Node(Program.GetEnumDescription(type));
            // Groups start with image 21; the expand and collapse handlers swap it with 20.
            deftypenode.ImageIndex = 21;
            // The enum value as Tag is what identifies a group node in OnAfterSelectTreeNode and
            // in GetSelected(typeof(DefinitionType)).
            deftypenode.Tag = type;
            this.treeControl1.InsertSorted(nodeParent, deftypenode);

            foreach (BlueFusionPP.Definition definition in list)
            {
                Crownwood.DotNetMagic.Controls.Node dfnode = new Crownwood.DotNetMagic.Controls.Node(definition.GetName());
                // The definition is inserted before it is updated because UpdateDefinitionNode
                // reads and may restyle node.Parent, the group.
                this.treeControl1.InsertSorted(deftypenode, dfnode);
                UpdateDefinitionNode(dfnode, definition);
            }
        }

        /// <summary>
        /// Refreshes a single locale node in place; it searches root nodes only, and an unknown
        /// locale is ignored.
        /// </summary>
        private void RefreshLocale(BlueFusionPP.Locale locale)
        {
            Crownwood.DotNetMagic.Controls.Node locnode = this.SearchForLocale(this.treeControl1.Nodes, locale);
            if (null == locnode)
            {
                return;
            }

            this.UpdateLocaleNode(locnode, locale);
        }

        /// <summary>
        /// Updates every node whose Tag equals the data type; none found means nothing changes.
        /// </summary>
        private void RefreshDataType(BlueFusionPP.Datatype datatype)
        {
            List<Crownwood.DotNetMagic.Controls.Node> nodes = new List<Crownwood.DotNetMagic.Controls.Node>();
            this.SearchForDataTypeRecur(this.treeControl1.Nodes, datatype, nodes);
            foreach (Crownwood.DotNetMagic.Controls.Node node in nodes)
            {
                this.UpdateDatatypeNode(node, datatype);
            }
        }

        /// <summary>
        /// Updates every node tagged with an equal definition, which also restyles each node's
        /// group for read-only or dirty state.
        /// </summary>
        private void RefreshDefinition(BlueFusionPP.Definition definition)
        {
            List<Crownwood.DotNetMagic.Controls.Node> nodes = new List<Crownwood.DotNetMagic.Controls.Node>();
            this.SearchForDefinitionRecur(this.treeControl1.Nodes, definition, nodes);
            foreach (Crownwood.DotNetMagic.Controls.Node node in nodes)
            {
                this.UpdateDefinitionNode(node, definition);
            }
        }

        /// <summary>
        /// Removes every node tagged with an equal data type, together with its groups and
        /// definitions.
        /// </summary>
        private void RemoveDataType(BlueFusionPP.Datatype datatype)
        {
            List<Crownwood.DotNetMagic.Controls.Node> nodes = new List<Crownwood.DotNetMagic.Controls.Node>();
            this.SearchForDataTypeRecur(this.treeControl1.Nodes, datatype, nodes);
            foreach (Crownwood.DotNetMagic.Controls.Node node in nodes)
            {
                node.Remove();
            }
        }

        /// <summary>
        /// Removes each matching definition node and then its group when the group has no children
        /// left. Example: a group holding one definition disappears with it, while a group holding
        /// two keeps the survivor.
        /// </summary>
        private void RemoveDefinition(BlueFusionPP.Definition definition)
        {
            List<Crownwood.DotNetMagic.Controls.Node> nodes = new List<Crownwood.DotNetMagic.Controls.Node>();
            this.SearchForDefinitionRecur(this.treeControl1.Nodes, definition, nodes);
            foreach (Crownwood.DotNetMagic.Controls.Node node in nodes)
            {
                Crownwood.DotNetMagic.Controls.Node parent = node.Parent;
                node.Remove();
                if (0 == parent.Nodes.Count)
                {
                    parent.Remove();
                }
            }
        }

        #region search
        /// <summary>
        /// Searches only the collection passed in, with no recursion, and returns the first node
        /// whose Tag is exactly a Locale equal to searchtag, or null.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.Node SearchForLocale(Crownwood.DotNetMagic.Controls.NodeCollection searchnodes, BlueFusionPP.Locale searchtag)
        {
            Type localeType = typeof(BlueFusionPP.Locale);

            foreach (Crownwood.DotNetMagic.Controls.Node searchnode in searchnodes)
            {
                if (null != searchnode.Tag && searchnode.Tag.GetType().Equals(localeType))
                {
                    BlueFusionPP.Locale locale = (BlueFusionPP.Locale)searchnode.Tag;
                    if (locale.Equals(searchtag))
                    {
                        return searchnode;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first, pre-order search that also descends into matching nodes, so every match is
        /// collected in display order and foundnodes[0] is the topmost one.
        /// </summary>
        private void SearchForDataTypeRecur(Crownwood.DotNetMagic.Controls.NodeCollection searchnodes, BlueFusionPP.Datatype searchtag, List<Crownwood.DotNetMagic.Controls.Node> foundnodes)
        {
            Type datatypeType = typeof(BlueFusionPP.Datatype);

            foreach (Crownwood.DotNetMagic.Controls.Node searchnode in searchnodes)
            {
                if (null != searchnode.Tag && searchnode.Tag.GetType().Equals(datatypeType))
                {
                    BlueFusionPP.Datatype datatype = (BlueFusionPP.Datatype)searchnode.Tag;
                    if (datatype.Equals(searchtag))
                    {
                        foundnodes.Add(searchnode);
                    }
                }

                this.SearchForDataTypeRecur(searchnode.Nodes, searchtag, foundnodes);
            }
        }

        /// <summary>
        /// Same traversal as the data type search, but matching Tags whose direct base type is
        /// Definition.
        /// </summary>
        private void SearchForDefinitionRecur(Crownwood.DotNetMagic.Controls.NodeCollection searchnodes, BlueFusionPP.Definition searchtag, List<Crownwood.DotNetMagic.Controls.Node> foundnodes)
        {
            Type definitionType = typeof(BlueFusionPP.Definition);

            foreach (Crownwood.DotNetMagic.Controls.Node searchnode in searchnodes)
            {
                if (null != searchnode.Tag && searchnode.Tag.GetType().BaseType.Equals(definitionType))
                {
                    BlueFusionPP.Definition definition = (BlueFusionPP.Definition)searchnode.Tag;
                    if (definition.Equals(searchtag))
                    {
                        foundnodes.Add(searchnode);
                    }
                }

                this.SearchForDefinitionRecur(searchnode.Nodes, searchtag, foundnodes);
            }
        }
        #endregion

        /// <summary>
        /// Only bold nodes are reset: they get the tree font back, and when the text ends with "*",
        /// every "*" in it is removed. Non-bold nodes keep their text and colour. The recursion
        /// covers the whole tree.
        /// </summary>
        private void ClearIndicatorsRecur(Crownwood.DotNetMagic.Controls.NodeCollection nodes)
        {
            foreach (Crownwood.DotNetMagic.Controls.Node node in nodes)
            {
                if (node.NodeFont.Bold)
                {
                    node.NodeFont = this.treeControl1.Font;
                    if (node.Text.EndsWith("*"))
                    {
                        node.Text = node.Text.Replace("*", string.Empty);
                    }
                }

                this.ClearIndicatorsRecur(node.Nodes);
            }
        }

        /// <summary>
        /// Styles a locale node with a fixed precedence. Read-only wins over dirty: such nodes show
        /// the read-only text format, gray and in the normal font. Dirty nodes use the dirty format
        /// in bold black, and all others show the plain description. Language and country locales
        /// get a flag image looked up by ISO name; encoding and other types get fixed images. The
        /// Tag is set last, so a fresh node can be passed in.
        /// </summary>
        private void UpdateLocaleNode(Crownwood.DotNetMagic.Controls.Node node, BlueFusionPP.Locale locale)
        {
            if (locale.GetIsReadOnly())
            {
                node.Text = string.Format(Properties.Resources.DTDTree_ReadOnly, locale.GetDescription());
                node.ForeColor = Color.Gray;
                node.NodeFont = this.treeControl1.Font;
            }
            else if (locale.GetDirty())
            {
                node.Text = string.Format(Properties.Resources.DTDTree_Dirty, locale.GetDescription());
                node.ForeColor = Color.Black;
                node.NodeFont = new Font(this.treeControl1.Font, FontStyle.Bold);
            }
            else
            {
                node.Text = locale.GetDescription();
                node.ForeColor = Color.Black;
                node.NodeFont = this.treeControl1.Font;
            }

            BlueFusionPP.LocaleType type = locale.GetLocaleType();
            if (BlueFusionPP.LocaleType.LOCALE_LANGUAGE == type)
            {
                node.ImageIndex = FendeVel.Windows.Forms.FlagIcons.GetFlagIndex(locale.GetISOName());
            }
            else if (BlueFusionPP.LocaleType.LOCALE_ENCODING == type)
            {
                node.ImageIndex = 6;
            }
            else if (BlueFusionPP.LocaleType.LOCALE_COUNTRY == type)
            {
                node.ImageIndex = FendeVel.Windows.Forms.FlagIcons.GetFlagIndex(locale.GetISOName());
            }
            else
            {
                node.ImageIndex = 4;
            }

            node.Tag = locale;
        }

        /// <summary>
        /// Styles a data type node by the same precedence as locales. A read-only locale shows the
        /// plain name in gray even when the data type is dirty. The icon depends on the locale
        /// type, with a separate image for the language locale whose ISO name is "GB". A type that
        /// matches none of the three checks keeps index 9.
        /// </summary>
        private void UpdateDatatypeNode(Crownwood.DotNetMagic.Controls.Node node, BlueFusionPP.Datatype datatype)
        {
            BlueFusionPP.Locale locale = datatype.GetLocale();
            if (locale.GetIsReadOnly())
            {
                node.Text = datatype.GetName();
                node.ForeColor = Color.Gray;
                node.NodeFont = this.treeControl1.Font;
            }
            else if (datatype.GetDirty())
            {
                node.Text = string.Format(Properties.Resources.DTDTree_Dirty, datatype.GetName());
                node.ForeColor = Color.Black;
                node.NodeFont = new Font(this.treeControl1.Font, FontStyle.Bold);
            }
            else
            {
                node.Text = datatype.GetName();
                node.ForeColor = Color.Black;
                node.NodeFont = this.treeControl1.Font;
            }

            int imageindex = 9;
            if (null != locale)
            {
                BlueFusionPP.LocaleType type = locale.GetLocaleType();
                if (BlueFusionPP.LocaleType.LOCALE_LANGUAGE == type)
                {
                    if ("GB" == locale.GetISOName())
                    {
                        imageindex = 13;
                    }
                    else
                    {
                        imageindex = 10;
                    }
                }
                else if (BlueFusionPP.LocaleType.LOCALE_ENCODING == type)
                {
                    imageindex = 11;
                }
                else if (BlueFusionPP.LocaleType.LOCALE_COUNTRY == type)
                {
                    imageindex = 12;
                }
            }

            node.ImageIndex = imageindex;

            node.Tag = datatype;
        }

        /// <summary>
        /// Styles a definition node and keeps its group in step. Read-only grays the group when it
        /// is still black. Dirty bolds the group and wraps its text in the dirty format once, using
        /// the group's bold font as the marker, so a second dirty definition in the same group does
        /// not wrap it again. ClearIndicatorsRecur undoes the bold and markers. The icon checks
        /// validity first, then deprecation, then the locale type.
        /// </summary>
        private void UpdateDefinitionNode(Crownwood.DotNetMagic.Controls.Node node, BlueFusionPP.Definition definition)
        {
            BlueFusionPP.Locale locale = definition.GetLocale();
            if (locale.GetIsReadOnly())
            {
                node.Text = definition.GetName();
                node.ForeColor = Color.Gray;
                node.NodeFont = this.treeControl1.Font;

                // make sure the parent def type gets noted as readonly also
                if (node.Parent.ForeColor == Color.Black)
                {
                    node.Parent.ForeColor = Color.Gray;
                }
            }
            else if (definition.GetDirty())
            {
                node.Text = string.Format(Properties.Resources.DTDTree_Dirty, definition.GetName());
                node.ForeColor = Color.Black;
                node.NodeFont = new Font(this.treeControl1.Font, FontStyle.Bold);

                // make sure the parent def type gets noted as dirty also
                if (!node.Parent.NodeFont.Bold)
                {
                    node.Parent.Text = string.Format(Properties.Resources.DTDTree_Dirty, node.Parent.Text);
                    node.Parent.ForeColor = Color.Black;
                    node.Parent.NodeFont = new Font(this.treeControl1.Font, FontStyle.Bold);
                }
            }
            else
            {
                node.Text = definition.GetName();
                node.ForeColor = Color.Black;
                node.NodeFont = this.treeControl1.Font;
            }

            int imageindex = 14;
            if (null != locale)
            {
                BlueFusionPP.LocaleType type = locale.GetLocaleType();
                if (BlueFusionPP.LocaleType.LOCALE_LANGUAGE == type)
                {
                    if ("GB" == locale.GetISOName())
                    {
                        imageindex = 18;
                    }
                    else
                    {
                        imageindex = 15;
                    }
                }
                else if (BlueFusionPP.LocaleType.LOCALE_ENCODING == type)
                {
                    imageindex = 16;
                }
                else if (BlueFusionPP.LocaleType.LOCALE_COUNTRY == type)
                {
                    imageindex = 17;
                }
            }

            string reason = string.Empty;
            // Invalid definitions take precedence over deprecated ones: they get image 22 and the
            // validity reason as the whole tooltip.
            if (!definition.GetValid(ref reason))
            {
                node.ImageIndex = 22;
                node.Tooltip = reason;
            }
            else
            {
                string depreason = string.Empty;
                if (definition.GetDeprecated(ref depreason))
                {
                    node.ImageIndex = 19;
                    // Deprecated tooltips start with "locale description - name" and add a second
                    // line giving the reason, or a fixed text when no reason was recorded.
                    node.Tooltip = string.Format("{0} - {1}", definition.GetLocale().GetDescription(), definition.GetName());
                    if (depreason.Length > 0)
                    {
                        node.Tooltip += Environment.NewLine;
                        node.Tooltip += string.Format(Properties.Resources.Tooltip_deprecated_named, depreason);
                    }
                    else
                    {
                        node.Tooltip += Environment.NewLine;
                        node.Tooltip += Properties.Resources.Tooltip_deprecated_blank;
                    }
                }
                else
                {
                    node.ImageIndex = imageindex;
                    node.Tooltip = string.Format("{0} - {1}", definition.GetLocale().GetDescription(), definition.GetName());
                }
            }

            node.Tag = definition;
        }

        /// <summary>
        /// Restyles every definition node at any depth and leaves other nodes unchanged. It calls
        /// GetType on every Tag, so it relies on each node having one, as locale, data type, group
        /// and definition nodes built by Fill do.
        /// </summary>
        private void UpdateIconsRecur(Crownwood.DotNetMagic.Controls.NodeCollection nodes)
        {
            foreach (Crownwood.DotNetMagic.Controls.Node node in nodes)
            {
                if (node.Tag.GetType().BaseType.Equals(typeof(BlueFusionPP.Definition)))
                {
                    this.UpdateDefinitionNode(node, (BlueFusionPP.Definition)node.Tag);
                }

                this.UpdateIconsRecur(node.Nodes);
            }
        }

        /// <summary>
        /// Handler for the Report context-menu item, which OnFormLoad hides; it acts only when a
        /// definition node is selected.
        /// </summary>
        private void OnClickToolStripMenuItemReport(object sender, EventArgs e)
        {
            Crownwood.DotNetMagic.Controls.Node node = this.treeControl1.SelectedNode;
            if (null == node || null == node.Tag || !node.Tag.GetType().BaseType.Equals(typeof(BlueFusionPP.Definition)))
            {
                return;
            }

            BlueFusionPP.Definition definition = (BlueFusionPP.Definition)node.Tag;

            StreamWriter sw = new StreamWriter(@"C:\temp\report.xml");
            sw.WriteLine(string.Format("<Report datetime=\"{0}\">", DateTime.Now.ToString()));

            StringCollection list = new StringCollection();

            foreach (string test in list)
            {
                if (null == test || 0 == test.Length)
                {
                    continue;
                }
                sw.WriteLine(string.Format("<Test string=\"{0}\">", test));
                definition.AppendToReport(sw, test);
                sw.WriteLine("</Test>");
            }

            sw.WriteLine("</Report>");
            sw.Close();

            Process p = new Process();
            p.StartInfo.FileName = @"C:\Program Files\Internet Explorer\iexplore.exe";
            p.StartInfo.Verb = "Open";
            p.StartInfo.Arguments = @"C:\temp\report.xml";
            p.Start();
        }

        /// <summary>
        /// Finds the next node whose displayed text contains the search text, ignoring case. The
        /// first pass starts matching only after it has passed the selected node. If that fails, a
        /// second pass starts from the top, which wraps the search around. Example: with nodes A, B
        /// (selected), C, D and matches in A and D, the first search selects D. The next one finds
        /// nothing after D in its first pass and selects A in its second. Decorations such as "*"
        /// are part of the searched text.
        /// </summary>
        private void OnClickButtonSearch(object sender, EventArgs e)
        {
            if (0 == this.textBoxSearch.Text.Length)
            {
                Windows.Forms.PopupMessageBox.Warning("A search string is required.");
                return;
            }

            if (0 == this.treeControl1.Nodes.Count)
            {
                Windows.Forms.PopupMessageBox.Warning("There are no items to search.");
                return;
            }

            bool searching = false;
            if (!this.FindInDTD(this.treeControl1.Nodes, this.textBoxSearch.Text, ref searching))
            {
                searching = true;
                if (!this.FindInDTD(this.treeControl1.Nodes, this.textBoxSearch.Text, ref searching))
                {
                    Windows.Forms.PopupMessageBox.Warning("No matching items were found.");
                }
            }

            // Focus goes back to the search box so Enter or F3 can repeat the search straight
            // away.
            this.textBoxSearch.Select();
        }

        /// <summary>
        /// Walks the tree in pre-order. searching is passed by reference so that once the selected
        /// node is reached, matching stays on through all later recursion levels. The selected node
        /// itself is not tested in the step that switches matching on, but its children are.
        /// Returns true after scrolling to, selecting and focusing the first match.
        /// </summary>
        private bool FindInDTD(Crownwood.DotNetMagic.Controls.NodeCollection nodes, string text, ref bool searching)
        {
            foreach (Crownwood.DotNetMagic.Controls.Node node in nodes)
            {
                if (searching && -1 != node.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.treeControl1.EnsureDisplayed(node, true, true);
                    this.treeControl1.SelectedNode = node;
                    this.treeControl1.Select();
                    return true;
                }
                else if (!searching && node == this.treeControl1.SelectedNode)
                {
                    searching = true;
                }

                if (this.FindInDTD(node.Nodes, text, ref searching))
                {
                    return true;
                }
            }

            return false;
        }

        private void OnKeyDownTextBoxSearch(object sender, KeyEventArgs e)
        {
            // Enter clicks the find button only when it is enabled; it is marked handled in either
            // case, so the text box does not process it further.
            if (Keys.Return == e.KeyCode)
            {
                e.Handled = true;
                if (this.buttonSearch.Enabled)
                {
                    this.buttonSearch.PerformClick();
                }
            }
        }

        private void OnKeyDownView(object sender, KeyEventArgs e)
        {
            // F3 reaches this handler from anywhere on the form because KeyPreview is set in
            // InitializeComponent.
            if (Keys.F3 == e.KeyCode)
            {
                e.Handled = true;
                if (this.buttonSearch.Enabled)
                {
                    this.buttonSearch.PerformClick();
                }
            }
        }

        private void OnTextChangedSearch(object sender, EventArgs e)
        {
            this.RefreshFindButtonEnabledStatus();
        }

        /// <summary>
        /// The find button is enabled only when there is search text and the tree has at least one
        /// node; both conditions are checked again after text changes, Clear, Fill and form load.
        /// </summary>
        private void RefreshFindButtonEnabledStatus()
        {
            if (0 == this.textBoxSearch.Text.Length || 0 == this.treeControl1.Nodes.Count)
            {
                this.buttonSearch.Enabled = false;
                return;
            }

            this.buttonSearch.Enabled = true;
        }

        #region designer
        /// <summary>
        /// Immutable path of displayed texts from the root down to the saved selection; an empty
        /// string marks a level below the selected node.
        /// </summary>
        private class PreviousSelection
        {
            private string localename;
            private string datatypename;
            private string deftype;
            private string definitionname;

            public string LocaleName
            {
                get
                {
                    return this.localename;
                }
            }

            public string DataTypeName
            {
                get
                {
                    return this.datatypename;
                }
            }

            public string DefinitionType
            {
                get
                {
                    return this.deftype;
                }
            }

            public string DefinitionName
            {
                get
                {
                    return this.definitionname;
                }
            }

            public PreviousSelection(string l, string dt, string dftype, string df)
            {
                this.localename = l;
                this.datatypename = dt;
                this.deftype = dftype;
                this.definitionname = df;
            }
        }

        /// <summary>
        /// Class used to store the states of the items in a TreeView.
        /// </summary>
        private class PreviousTreeItemState
        {
            /// <summary>
            /// A null data type marks a collapsed locale, and a null group marks an expanded data
            /// type; RestoreTreeState relies on both conventions.
            /// </summary>
            public PreviousTreeItemState(string locale, string datatype, string defntype)
            {
                this.LocaleName = locale;
                this.DataTypeName = datatype;
                this.DefinitionType = defntype;
            }

            public string LocaleName { get; private set; }

            public string DataTypeName { get; private set; }

            public string DefinitionType { get; private set; }
        }

        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonNewDefinition;
        private ToolStripButton toolStripButtonNewDatatype;
        /// <summary>
        /// Allows several selected nodes under one parent; commands and events use SelectedNode
        /// only.
        /// </summary>
        private Crownwood.DotNetMagic.Controls.TreeControlEx treeControl1;
        private IContainer components;
        private ToolStripButton toolStripButtonDelete;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStripMenuNewDatatype;
        private ToolStripMenuItem toolStripMenuNewDefinition;
        private ToolStripMenuItem toolStripMenuCreateCopy;
        private ToolStripMenuItem toolStripMenuDelete;
        private ToolStripButton toolStripButtonCreateCopy;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolStripButtonShowHideAncestors;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem toolStripMenuItemToggle;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem reportToolStripMenuItem;
        /// <summary>
        /// Gives the host direct access to the tree control.
        /// </summary>
        public Crownwood.DotNetMagic.Controls.TreeControlEx TreeView
        {
            get { return this.treeControl1; }
        }

        private TextBox textBoxSearch;
        private Button buttonSearch;
        private ToolTip toolTip1;
        private ToolStripMenuItem toolStripMenuProperties;
        private ToolStripMenuItem toolStripMenuCreateCopyShallow;
        private ToolStripMenuItem toolStripMenuDeprecate;
        private ToolStripMenuItem toolStripMenuApprove;

        /// <summary>
        /// Disposes the designer's component container, which owns the context menu and the
        /// tooltip, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The toolbar buttons and their context-menu counterparts share click
        /// handlers. Both ancestor toggles go to OnCheckChangedShowAncestors. The tree's selection,
        /// expand, collapse and key events are wired here, and KeyPreview lets the form see F3
        /// before child controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTDFormView));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonNewDatatype = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonNewDefinition = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonCreateCopy = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripButtonShowHideAncestors = new System.Windows.Forms.ToolStripButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuNewDatatype = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuNewDefinition = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuCreateCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuCreateCopyShallow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemToggle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuProperties = new System.Windows.Forms.ToolStripMenuItem();
            this.reportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuDeprecate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuApprove = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.treeControl1 = new Crownwood.DotNetMagic.Controls.TreeControlEx();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonNewDatatype,
            this.toolStripButtonNewDefinition,
            this.toolStripSeparator2,
            this.toolStripButtonCreateCopy,
            this.toolStripButtonDelete,
            this.toolStripSeparator1,
            this.toolStripButtonShowHideAncestors});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(171, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripButtonNewDatatype
            // 
            this.toolStripButtonNewDatatype.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNewDatatype.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNewDatatype.Image")));
            this.toolStripButtonNewDatatype.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewDatatype.Name = "toolStripButtonNewDatatype";
            this.toolStripButtonNewDatatype.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNewDatatype.Text = "New Data Type";
            this.toolStripButtonNewDatatype.ToolTipText = "Add a Data Type";
            this.toolStripButtonNewDatatype.Click += new System.EventHandler(this.OnClickToolbarButtonNewDatatype);
            // 
            // toolStripButtonNewDefinition
            // 
            this.toolStripButtonNewDefinition.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonNewDefinition.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButtonNewDefinition.Image")));
            this.toolStripButtonNewDefinition.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonNewDefinition.Name = "toolStripButtonNewDefinition";
            this.toolStripButtonNewDefinition.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonNewDefinition.Text = "New Definition";
            this.toolStripButtonNewDefinition.ToolTipText = "Add a Definition";
            this.toolStripButtonNewDefinition.Click += new System.EventHandler(this.OnClickToolbarButtonNewDefinition);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonCreateCopy
            // 
            this.toolStripButtonCreateCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonCreateCopy.Image = global::FendeVel.CustMan.Properties.Resources.copyfile;
            this.toolStripButtonCreateCopy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonCreateCopy.Name = "toolStripButtonCreateCopy";
            this.toolStripButtonCreateCopy.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonCreateCopy.Text = "Create copy";
            this.toolStripButtonCreateCopy.ToolTipText = "Create a copy";
            this.toolStripButtonCreateCopy.Click += new System.EventHandler(this.OnClickToolbarButtonCopy);
            // 
            // toolStripButtonDelete
            // 
            this.toolStripButtonDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonDelete.Image = global::FendeVel.CustMan.Properties.Resources.delete_enable;
            this.toolStripButtonDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonDelete.Name = "toolStripButtonDelete";
            this.toolStripButtonDelete.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonDelete.Text = "Delete";
            this.toolStripButtonDelete.Click += new System.EventHandler(this.OnClickToolbarButtonDelete);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripButtonShowHideAncestors
            // 
            this.toolStripButtonShowHideAncestors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonShowHideAncestors.Image = global::FendeVel.CustMan.Properties.Resources.ExpandAllNodes;
            this.toolStripButtonShowHideAncestors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonShowHideAncestors.Name = "toolStripButtonShowHideAncestors";
            this.toolStripButtonShowHideAncestors.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonShowHideAncestors.Text = "Show/Hide locale ancestors";
            this.toolStripButtonShowHideAncestors.Click += new System.EventHandler(this.OnCheckChangedShowAncestors);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuNewDatatype,
            this.toolStripMenuNewDefinition,
            this.toolStripSeparator3,
            this.toolStripMenuCreateCopy,
            this.toolStripMenuCreateCopyShallow,
            this.toolStripMenuDelete,
            this.toolStripSeparator4,
            this.toolStripMenuItemToggle,
            this.toolStripMenuProperties,
            this.reportToolStripMenuItem,
            this.toolStripMenuDeprecate,
            this.toolStripMenuApprove});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(231, 236);
            // 
            // toolStripMenuNewDatatype
            // 
            this.toolStripMenuNewDatatype.Image = global::FendeVel.CustMan.Properties.Resources.leaf;
            this.toolStripMenuNewDatatype.Name = "toolStripMenuNewDatatype";
            this.toolStripMenuNewDatatype.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuNewDatatype.Text = "New Data Type";
            this.toolStripMenuNewDatatype.Click += new System.EventHandler(this.OnClickToolbarButtonNewDatatype);
            // 
            // toolStripMenuNewDefinition
            // 
            this.toolStripMenuNewDefinition.Image = global::FendeVel.CustMan.Properties.Resources.VariableDefinition;
            this.toolStripMenuNewDefinition.Name = "toolStripMenuNewDefinition";
            this.toolStripMenuNewDefinition.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuNewDefinition.Text = "New Definition";
            this.toolStripMenuNewDefinition.Click += new System.EventHandler(this.OnClickToolbarButtonNewDefinition);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(227, 6);
            // 
            // toolStripMenuCreateCopy
            // 
            this.toolStripMenuCreateCopy.Image = global::FendeVel.CustMan.Properties.Resources.copyfile;
            this.toolStripMenuCreateCopy.Name = "toolStripMenuCreateCopy";
            this.toolStripMenuCreateCopy.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuCreateCopy.Text = "Create Copy";
            this.toolStripMenuCreateCopy.Click += new System.EventHandler(this.OnClickToolbarButtonCopy);
            // 
            // toolStripMenuCreateCopyShallow
            // 
            this.toolStripMenuCreateCopyShallow.Image = global::FendeVel.CustMan.Properties.Resources.copyfile;
            this.toolStripMenuCreateCopyShallow.Name = "toolStripMenuCreateCopyShallow";
            this.toolStripMenuCreateCopyShallow.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuCreateCopyShallow.Text = "Create Copy (Data Type only)";
            this.toolStripMenuCreateCopyShallow.Click += new System.EventHandler(this.OnClickToolbarButtonCopyShallow);
            // 
            // toolStripMenuDelete
            // 
            this.toolStripMenuDelete.Image = global::FendeVel.CustMan.Properties.Resources.delete_enable;
            this.toolStripMenuDelete.Name = "toolStripMenuDelete";
            this.toolStripMenuDelete.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuDelete.Text = "Delete";
            this.toolStripMenuDelete.Click += new System.EventHandler(this.OnClickToolbarButtonDelete);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(227, 6);
            // 
            // toolStripMenuItemToggle
            // 
            this.toolStripMenuItemToggle.Image = global::FendeVel.CustMan.Properties.Resources.ExpandAllNodes;
            this.toolStripMenuItemToggle.Name = "toolStripMenuItemToggle";
            this.toolStripMenuItemToggle.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuItemToggle.Text = "Show/Hide locale ancestors";
            this.toolStripMenuItemToggle.Click += new System.EventHandler(this.OnCheckChangedShowAncestors);
            // 
            // toolStripMenuProperties
            // 
            this.toolStripMenuProperties.Name = "toolStripMenuProperties";
            this.toolStripMenuProperties.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuProperties.Text = "Properties";
            this.toolStripMenuProperties.Click += new System.EventHandler(this.OnClickToolbarButtonProperties);
            // 
            // reportToolStripMenuItem
            // 
            this.reportToolStripMenuItem.Name = "reportToolStripMenuItem";
            this.reportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.reportToolStripMenuItem.Text = "Report";
            this.reportToolStripMenuItem.Click += new System.EventHandler(this.OnClickToolStripMenuItemReport);
            // 
            // toolStripMenuDeprecate
            // 
            this.toolStripMenuDeprecate.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuDeprecate.Image")));
            this.toolStripMenuDeprecate.Name = "toolStripMenuDeprecate";
            this.toolStripMenuDeprecate.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuDeprecate.Text = "Deprecate usage";
            this.toolStripMenuDeprecate.Click += new System.EventHandler(this.OnClickToolStripItemDeprecate);
            // 
            // toolStripMenuApprove
            // 
            this.toolStripMenuApprove.Image = ((System.Drawing.Image)(resources.GetObject("toolStripMenuApprove.Image")));
            this.toolStripMenuApprove.Name = "toolStripMenuApprove";
            this.toolStripMenuApprove.Size = new System.Drawing.Size(230, 22);
            this.toolStripMenuApprove.Text = "Remove deprecation";
            this.toolStripMenuApprove.Click += new System.EventHandler(this.OnClickToolstripItemApprove);
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSearch.Location = new System.Drawing.Point(0, 29);
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size(141, 20);
            this.textBoxSearch.TabIndex = 3;
            this.textBoxSearch.TextChanged += new System.EventHandler(this.OnTextChangedSearch);
            this.textBoxSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownTextBoxSearch);
            // 
            // buttonSearch
            // 
            this.buttonSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSearch.FlatAppearance.BorderSize = 0;
            this.buttonSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSearch.Image = global::FendeVel.CustMan.Properties.Resources.Search;
            this.buttonSearch.Location = new System.Drawing.Point(143, 29);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(24, 20);
            this.buttonSearch.TabIndex = 4;
            this.toolTip1.SetToolTip(this.buttonSearch, "Find (F3)");
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.OnClickButtonSearch);
            // 
            // treeControl1
            // 
            this.treeControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.treeControl1.AutoEdit = false;
            this.treeControl1.ContextMenuNode = this.contextMenuStrip1;
            this.treeControl1.FocusNode = null;
            this.treeControl1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeControl1.HotBackColor = System.Drawing.Color.Empty;
            this.treeControl1.HotForeColor = System.Drawing.Color.Empty;
            this.treeControl1.LabelEdit = false;
            this.treeControl1.Location = new System.Drawing.Point(0, 52);
            this.treeControl1.Name = "treeControl1";
            this.treeControl1.SelectedNode = null;
            this.treeControl1.SelectedNoFocusBackColor = System.Drawing.SystemColors.Control;
            this.treeControl1.SelectMode = Crownwood.DotNetMagic.Controls.SelectMode.MultiSameParent;
            this.treeControl1.Size = new System.Drawing.Size(171, 291);
            this.treeControl1.TabIndex = 0;
            this.treeControl1.Text = "treeControl1";
            this.treeControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownTree);
            this.treeControl1.BeforeSelect += new Crownwood.DotNetMagic.Controls.CancelNodeEventHandler(this.OnBeforeSelectTreeNode);
            this.treeControl1.AfterExpand += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnAfterExpandTreeNode);
            this.treeControl1.AfterCollapse += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnAfterCollapseTreeNode);
            this.treeControl1.AfterSelect += new Crownwood.DotNetMagic.Controls.NodeEventHandler(this.OnAfterSelectTreeNode);
            // 
            // DTDFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(171, 343);
            this.Controls.Add(this.buttonSearch);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.treeControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "DTDFormView";
            this.Text = "DTDFormView";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownView);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
