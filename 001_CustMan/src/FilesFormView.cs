/*
 * Shows the files of one QKB in a tree with six category groups, puts the selected file's details
 * in a list, and offers context menus to open, find usage of, delete, export or import files.
 * ThreadSafeLoad stores the path and name and fetches the six file lists from the Vault singleton
 * without touching any control. Fill then rebuilds the tree from those stored lists, so new data
 * appears only after Fill runs. Group nodes carry a folder path string in Tag and file nodes carry
 * their VaultFile, and every mouse and menu handler branches on that. A right-click parks the
 * clicked file in the Tag of the first item of contextMenuStrip1, where Open, Find Usage and
 * Delete read it back.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using FendeVel.BlueFusionPP;
using System;
using FendeVel.Windows.Forms;
using FendeVel.Platform;

namespace FendeVel.CustMan
{
	public partial class FilesFormView : Form
    {
        // delegate
        public event ObjectChangedEventHandler NavigateToNode;

        // vars
        private List<VaultFile> choptablefiles = new List<VaultFile>();
        /// <summary>
        /// Like choptablefiles, each list holds one category's files, is replaced wholesale by
        /// ThreadSafeLoad and is read only by Fill.
        /// </summary>
        private List<VaultFile> grammarfiles = new List<VaultFile>();
        private List<VaultFile> phoneticsfiles = new List<VaultFile>();
        private List<VaultFile> regexfiles = new List<VaultFile>();
        private List<VaultFile> schemefiles = new List<VaultFile>();
        private List<VaultFile> vocabfiles = new List<VaultFile>();
        /// <summary>
        /// Open find-usage windows: added by OpenFindUsageForm and removed by
        /// OnFindUsageFormClosed. Its count drives the limit of ten and IsFindUsageActive.
        /// </summary>
        private List<FindForm> findusageforms = new List<FindForm>();

        /// <summary>
        /// Root folder of the loaded QKB; empty means nothing is loaded. Group node tags are built
        /// from it, and the import menu is suppressed while it is empty.
        /// </summary>
        private string qkbpath = string.Empty;
        private string qkbname = string.Empty;


        // properties
        public string QKBName
        {
            // Derived from the path in ThreadSafeLoad. Clear does not reset it, so it keeps the
            // last name after a Clear.
            get { return qkbname; }
        }

        public FilesFormView()
        {
            InitializeComponent();
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
        }
        
        /// <summary>
        /// Each Vault query is called with null and VaultFileFilter.NoFilter, and its result
        /// replaces the matching list. No control is touched, so the tree still shows old data
        /// until Fill is called.
        /// </summary>
        public void ThreadSafeLoad(string path)
        {
            this.qkbpath = path;
            this.qkbname = SettingDictionary.QKBNameFromPath(path);

            Vault vault = FendeVel.BlueFusionPP.Vault.Instance();
            this.choptablefiles = vault.GetChopTables(null, VaultFileFilter.NoFilter);
            this.grammarfiles = vault.GetGrammars(null, VaultFileFilter.NoFilter);
            this.phoneticsfiles = vault.GetPhonetx(null, VaultFileFilter.NoFilter);
            this.regexfiles = vault.GetRegexlibs(null, VaultFileFilter.NoFilter);
            this.schemefiles = vault.GetSchemes(null, VaultFileFilter.NoFilter);
            this.vocabfiles = vault.GetVocabs(null, VaultFileFilter.NoFilter);
        }

        /// <summary>
        /// The four value cells, indexed 0 to 3, match the four rows the designer adds to
        /// listViewDetails. The file lists and qkbname are kept, so a Fill after Clear rebuilds
        /// from the old lists but with group tags built from an empty path.
        /// </summary>
        public void Clear()
        {
            treeView1.Nodes.Clear();
            qkbpath = string.Empty;
            textBoxQKBPath.Text = string.Empty;	
            listViewDetails.Items[0].SubItems[1].Text = string.Empty;
            listViewDetails.Items[1].SubItems[1].Text = string.Empty;
            listViewDetails.Items[2].SubItems[1].Text = string.Empty;
            listViewDetails.Items[3].SubItems[1].Text = string.Empty;
        }

        /// <summary>
        /// Rebuilds the whole tree from the stored lists and keeps each group's expanded state
        /// across the rebuild by matching group captions.
        /// </summary>
        public void Fill()
        {
            // - remember expanded tree nodes
            Dictionary<string, bool> expanded = new Dictionary<string, bool>();
            // Seeding every caption with false makes the expansion lookups further down succeed on
            // the first Fill, when the tree is still empty and the loop below adds nothing.
            expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_ChopTables] = false;
            expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Grammars] = false;
            expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Phonetics] = false;
            expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Regex] = false;
            expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Schemes] = false;
            expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Vocabularies] = false;

            // Top-level nodes are matched by caption text. A node whose text is not one of the six
            // captions only adds a key that is never read.
            foreach (TreeNode group in treeView1.Nodes)
            {
                expanded[group.Text] = group.IsExpanded;
            }

            // Clearing drops the selection as well, but the details list keeps whatever values it
            // showed before.
            treeView1.Nodes.Clear();
            this.textBoxQKBPath.Text = this.qkbname;


            // - chop tables
            TreeNode tn;
            // The Tag is a folder path string, which OnNodeMouseClicked treats as a target for
            // import. Image index 0 matches the first image in imageList1; the later groups use
            // indexes 1 to 5 in the same order.
            TreeNode chopgroup = new TreeNode(FendeVel.CustMan.Properties.Resources.DTDTree_Group_ChopTables);
            chopgroup.Tag = System.IO.Path.Combine(this.qkbpath, "chopinfo");
            chopgroup.ImageIndex = 0; chopgroup.SelectedImageIndex = chopgroup.ImageIndex;
            treeView1.Nodes.Add(chopgroup);
            foreach (VaultFile vfi in this.choptablefiles)
            {
                tn = new TreeNode(vfi.Name);
                tn.Tag = vfi;
                tn.ToolTipText = vfi.Path;
                // Index 6 is the generic document image used for every file node. The VaultFile in
                // Tag is what the selection, double-click and menu handlers look for.
                tn.ImageIndex = 6; tn.SelectedImageIndex = tn.ImageIndex;
                chopgroup.Nodes.Add(tn);
            }
            if (expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_ChopTables])
                chopgroup.Expand();

            // - grammars
            TreeNode grammargroup = new TreeNode(FendeVel.CustMan.Properties.Resources.DTDTree_Group_Grammars);
            // Same pattern as the chop tables group, differing only in caption, subfolder, image
            // index and source list.
            grammargroup.Tag = System.IO.Path.Combine(this.qkbpath, "grammar");
            grammargroup.ImageIndex = 1; grammargroup.SelectedImageIndex = grammargroup.ImageIndex;
            treeView1.Nodes.Add(grammargroup);
            foreach (VaultFile vfi in this.grammarfiles)
            {
                tn = new TreeNode(vfi.Name);
                tn.Tag = vfi;
                tn.ToolTipText = vfi.Path;
                tn.ImageIndex = 6; tn.SelectedImageIndex = tn.ImageIndex;
                grammargroup.Nodes.Add(tn);
            }
            if (expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Grammars])
                grammargroup.Expand();

            // - phonetics
            TreeNode phoneticsgroup = new TreeNode(FendeVel.CustMan.Properties.Resources.DTDTree_Group_Phonetics);
            phoneticsgroup.Tag = System.IO.Path.Combine(this.qkbpath, "phonetx");
            phoneticsgroup.ImageIndex = 2; phoneticsgroup.SelectedImageIndex = phoneticsgroup.ImageIndex;
            treeView1.Nodes.Add(phoneticsgroup);
            foreach (VaultFile vfi in this.phoneticsfiles)
            {
                tn = new TreeNode(vfi.Name);
                tn.Tag = vfi;
                tn.ToolTipText = vfi.Path;
                tn.ImageIndex = 6; tn.SelectedImageIndex = tn.ImageIndex;
                phoneticsgroup.Nodes.Add(tn);
            }
            if (expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Phonetics])
                phoneticsgroup.Expand();

            // - regex
            TreeNode regexgroup = new TreeNode(FendeVel.CustMan.Properties.Resources.DTDTree_Group_Regex);
            regexgroup.Tag = System.IO.Path.Combine(this.qkbpath, "regexlib");
            regexgroup.ImageIndex = 3; regexgroup.SelectedImageIndex = regexgroup.ImageIndex;
            treeView1.Nodes.Add(regexgroup);
            foreach (VaultFile vfi in this.regexfiles)
            {
                tn = new TreeNode(vfi.Name);
                tn.Tag = vfi;
                tn.ToolTipText = vfi.Path;
                tn.ImageIndex = 6; tn.SelectedImageIndex = tn.ImageIndex;
                regexgroup.Nodes.Add(tn); 
            }
            if (expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Regex])
                regexgroup.Expand();

            // - schemes
            TreeNode schemegroup = new TreeNode(FendeVel.CustMan.Properties.Resources.DTDTree_Group_Schemes);
            schemegroup.Tag = System.IO.Path.Combine(this.qkbpath, "scheme");
            schemegroup.ImageIndex = 4; schemegroup.SelectedImageIndex = schemegroup.ImageIndex;
            treeView1.Nodes.Add(schemegroup);
            foreach (VaultFile vfi in this.schemefiles)
            {
                tn = new TreeNode(vfi.Name);
                tn.Tag = vfi;
                tn.ToolTipText = vfi.Path;
                tn.ImageIndex = 6; tn.SelectedImageIndex = tn.ImageIndex;
                schemegroup.Nodes.Add(tn);
            }
            if (expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Schemes])
                schemegroup.Expand();

            // - vocabs
            TreeNode vocabgroup = new TreeNode(FendeVel.CustMan.Properties.Resources.DTDTree_Group_Vocabularies);
            vocabgroup.Tag = System.IO.Path.Combine(this.qkbpath, "vocab");
            vocabgroup.ImageIndex = 5; vocabgroup.SelectedImageIndex = vocabgroup.ImageIndex;
            treeView1.Nodes.Add(vocabgroup);
            foreach (VaultFile vfi in this.vocabfiles)
            {
                tn = new TreeNode(vfi.Name);
                tn.Tag = vfi;
                tn.ToolTipText = vfi.Path;
                tn.ImageIndex = 6; tn.SelectedImageIndex = tn.ImageIndex;
                vocabgroup.Nodes.Add(tn);
            }
            if (expanded[FendeVel.CustMan.Properties.Resources.DTDTree_Group_Vocabularies])
                vocabgroup.Expand();

            // Sort orders nodes by text at every level, so the groups end up alphabetical by
            // caption rather than in the order they were added.
            treeView1.Sort();
        }
        
        /// <summary>
        /// Reads the VaultFile that OnNodeMouseClicked stored on the first menu item, chooses a
        /// tool by the file's extension and launches it with the file path.
        /// </summary>
        private void OnClickMenuItemOpen (object sender, EventArgs e)
        {
            ToolStripItem menu = this.contextMenuStrip1.Items[0];
            if (menu == null) return;
            if (menu.Tag == null) return;
            // An exact type comparison, so a subclass of VaultFile stored in Tag would be rejected
            // here.
            if (menu.Tag.GetType().Equals(typeof (VaultFile)) == false) return;

            VaultFile vfi = (VaultFile) menu.Tag;
            if (vfi == null) return;

            ExternalTools.ToolApplication app = ExternalTools.GetApplicationByExtension(vfi.Path);
            ExternalTools apps = new ExternalTools();
            apps.LaunchToolApplication(app, vfi.Path);
        }

        /// <summary>
        /// The same launch as the Open menu item, but taken from the selected node. Group nodes
        /// hold a string Tag, so the as-cast yields null and nothing happens.
        /// </summary>
        private void OnDoubleClickTreeControlQKBFiles(object sender, EventArgs e)
        {
            if (this.treeView1.SelectedNode == null) return;
            VaultFile vfi = this.treeView1.SelectedNode.Tag as VaultFile;
            if (vfi == null) return;

            ExternalTools.ToolApplication app = ExternalTools.GetApplicationByExtension(vfi.Path);
            ExternalTools apps = new ExternalTools();
            apps.LaunchToolApplication(app, vfi.Path);
        }

        /// <summary>
        /// All four value cells are blanked first, so selecting a group node leaves the details
        /// list empty.
        /// </summary>
        private void OnAfterSelectionChangedTreeControlQKBFiles(object sender, TreeViewEventArgs e)
        {
            this.listViewDetails.Items[0].SubItems[1].Text = string.Empty;
            this.listViewDetails.Items[1].SubItems[1].Text = string.Empty;
            this.listViewDetails.Items[2].SubItems[1].Text = string.Empty;
            this.listViewDetails.Items[3].SubItems[1].Text = string.Empty;

            if (this.treeView1.SelectedNode == null) return;
            VaultFile vfi = this.treeView1.SelectedNode.Tag as VaultFile;
            if (vfi == null) return; // expected behavior - the QKB folders won't have a VaultFile as the Tag

            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            
            Vault v = FendeVel.BlueFusionPP.Vault.Instance();
            string ctime = string.Empty; string mtime = string.Empty; string desc = string.Empty; string author = string.Empty;
            // GetFileDetails fills the values through its ref parameters; creation and
            // modification times come back as strings of seconds.
            v.GetFileDetails(vfi, ref ctime, ref mtime, ref desc, ref author);

            this.listViewDetails.Items[0].SubItems[1].Text = vfi.Path;
            this.listViewDetails.Items[1].SubItems[1].Text = desc;
            // Any exception while converting the seconds or formatting the date, including a
            // failed cast, shows "Unknown" for that row only.
            try { DateTime timestamp = (DateTime)DFHelpers.SecondsToDateTime(ctime); this.listViewDetails.Items[2].SubItems[1].Text = timestamp.ToString(Properties.Resources.DTDTree_DatePattern); }
            catch (Exception) { this.listViewDetails.Items[2].SubItems[1].Text = "Unknown"; }
            try { DateTime timestamp = (DateTime)DFHelpers.SecondsToDateTime(mtime); this.listViewDetails.Items[3].SubItems[1].Text = timestamp.ToString(Properties.Resources.DTDTree_DatePattern); }
            catch (Exception) { this.listViewDetails.Items[3].SubItems[1].Text = "Unknown"; }

            // A width of -1 sizes each column to its longest item.
            this.listViewDetails.Columns[0].Width = -1;
            this.listViewDetails.Columns[1].Width = -1;

            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Only right-clicks are handled. The clicked node is selected first, so the Delete
        /// handler's SelectedNode.Remove targets this node.
        /// </summary>
        private void OnNodeMouseClicked(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Right) return;
            if (e.Node == null) return;

            treeView1.SelectedNode = e.Node;
            if (e.Node.Tag == null) return;

            // A string Tag marks a group folder, so the import menu is shown with that folder as
            // its target.
            if (e.Node.Tag.GetType().Equals(typeof(string)))
            {
                // Without a loaded QKB path there is no valid folder to import into, so no menu is
                // shown.
                if (string.IsNullOrEmpty(this.qkbpath)) return;

                string dir = e.Node.Tag as string;
                // OnClickMenuItemImport reads the target folder back from this Tag.
                this.toolStripMenuItemImport.Tag = dir;
                this.contextMenuStrip2.Show(this.treeView1, e.Location);
            }
            else if (e.Node.Tag.GetType().Equals(typeof(VaultFile)))
            {
                VaultFile vfi = e.Node.Tag as VaultFile;
                // Export receives only the path string, while Open, Find Usage and Delete share
                // the VaultFile stored on the first item.
                this.exportToolStripMenuItem.Tag = vfi.Path;

                ToolStripItem menu = this.contextMenuStrip1.Items[0];
                menu.Tag = vfi;

                // The file type is turned into an enum value by subtracting the Vault's chop
                // resource key. For example, a Type equal to that key plus the numeric value of
                // Grammar selects the Grammar case.
                switch ((PropertiesFormBase.VaultFileType)(vfi.Type - Vault.Instance().GetLibChopResourceKey()))
                {
                    case PropertiesFormBase.VaultFileType.Phonetics:
                        menu.Text = Properties.Resources.FilesView_EditPhonetics;
                        menu.Image = Properties.Resources.PhonetXEditor_16;
                        break;
                    case PropertiesFormBase.VaultFileType.ChopTable:
                        menu.Text = Properties.Resources.FilesView_EditChop;
                        menu.Image = Properties.Resources.ChopTableEditor_16;
                        break;
                    case PropertiesFormBase.VaultFileType.Regexlib:
                        menu.Text = Properties.Resources.FilesView_EditRegex;
                        menu.Image = Properties.Resources.RegexlibEditor_16;
                        break;
                    case PropertiesFormBase.VaultFileType.Grammar:
                        menu.Text = Properties.Resources.FilesView_EditGrammar;
                        menu.Image = Properties.Resources.GrammarEditor_16;
                        break;
                    case PropertiesFormBase.VaultFileType.Scheme:
                        menu.Text = Properties.Resources.FilesView_EditScheme;
                        menu.Image = Properties.Resources.SchemeBuilder_16;
                        break;
                    case PropertiesFormBase.VaultFileType.Vocab:
                        menu.Text = Properties.Resources.FilesView_EditVocab;
                        menu.Image = Properties.Resources.VocabularyEditor_16;
                        break;
                    // Any offset that matches no enum value still opens the menu, showing
                    // "Unknown" with the placeholder image.
                    default:
                        menu.Text = "Unknown";
                        menu.Image = FendeVel.CustMan.Properties.Resources.placeholder;
                        break;
                }

                this.contextMenuStrip1.Show(this.treeView1, e.Location);
            }		
        }

        /// <summary>
        /// Takes the file from the first menu item's Tag, with the same checks as the Open handler,
        /// and opens a find-usage window for it.
        /// </summary>
        private void OnClickMenuItemFindUsage(object sender, EventArgs e)
        {
            ToolStripItem menu = this.contextMenuStrip1.Items[0];
            if (menu == null) return;
            if (menu.Tag == null) return;
            if (menu.Tag.GetType().Equals(typeof(VaultFile)) == false) return;

            VaultFile vfi = (VaultFile)menu.Tag;
            if (vfi == null) return;

            this.OpenFindUsageForm(vfi, FendeVel.CustMan.FindForm.FindOperation.Find);
        }

        /// <summary>
        /// Nothing happens once ten windows are open; no message is shown.
        /// </summary>
        public void OpenFindUsageForm(VaultFile vfi, FindForm.FindOperation op)
        {
            if (findusageforms.Count >= 10) return;

            FindForm ff = new FindForm(vfi, op);
            // These handlers are detached again in OnFindUsageFormClosed.
            ff.NavigateToNode += new ObjectChangedEventHandler(BaseNavigateToNode);
            ff.FormClosed += new FormClosedEventHandler(OnFindUsageFormClosed);

            // For the Changed operation the window is unowned and topmost. Otherwise it is owned
            // by this form, so it stays above it and minimizes with it.
            if (op == FendeVel.CustMan.FindForm.FindOperation.Changed) { ff.TopMost = true; ff.Show(); } // needs to be topmost when finding usage when file is saved
            else ff.Show(this);

            findusageforms.Add(ff);
        }

        /// <summary>
        /// Removes the closed window from the list, detaches both handlers and disposes it. The
        /// cast throws on a sender that is not a FindForm, so the null check only covers a null
        /// sender.
        /// </summary>
        private void OnFindUsageFormClosed(object sender, FormClosedEventArgs e)
        {
            FindForm ff = (FindForm)sender;
            if (ff == null) return;

            findusageforms.Remove(ff);
            // Removing with a new delegate instance works because delegates compare equal when
            // their target and method match.
            ff.NavigateToNode -= new ObjectChangedEventHandler(BaseNavigateToNode);
            ff.FormClosed -= new FormClosedEventHandler(OnFindUsageFormClosed);
            ff.Dispose();
            ff = null;
        }

        private void BaseNavigateToNode(object o)
        {
            // Forwards navigation requests from any open find-usage window to subscribers of this
            // form's event, and does nothing when there are none.
            if (this.NavigateToNode != null) this.NavigateToNode(o);
        }

        public bool IsFindUsageActive()
        {
            return this.findusageforms.Count > 0;
        }

        /// <summary>
        /// Each open find-usage window reloads its results.
        /// </summary>
        public void ReloadFindUsage()
        {
            foreach (FindForm ff in this.findusageforms)
            {
                ff.Reload();
            }
        }

        /// <summary>
        /// Takes the file from the first menu item's Tag, checks which loaded definitions use it,
        /// asks for confirmation, then deletes the file and its tree node.
        /// </summary>
        private void OnClickMenuItemDelete(object sender, EventArgs e)
        {
            ToolStripItem menu = this.contextMenuStrip1.Items[0];
            if (menu == null) return;
            if (menu.Tag == null) return;
            if (menu.Tag.GetType().Equals(typeof(VaultFile)) == false) return;

            VaultFile vfi = (VaultFile)menu.Tag;
            if (vfi == null) return;

            // check usage - warn but don't cancel
            Qkb qkb = Qkb.Instance(false);
            bool delete = false;

            this.Cursor = Cursors.WaitCursor;
            List<UserOfFileLoaded> usersLoaded = new List<UserOfFileLoaded>();
            List<UserOfFileNotLoaded> usersNotLoaded = null;
            // Usage is looked up by the file's short name and locale. Only the list of loaded
            // users is examined afterwards.
            qkb.UsageOfLibrary(vfi.ShortFile, vfi.LocaleISO, true, ref usersLoaded, ref usersNotLoaded);
            this.Cursor = Cursors.Default;

            // When definitions use the file: Yes deletes; No opens a find-usage window and returns
            // without deleting; any other result falls through with delete left false.
            if (usersLoaded != null && usersLoaded.Count > 0)
            {
                System.Windows.Forms.DialogResult dr = PopupMessageBox.YesNoQuestion(
                    string.Format("The file {0} ({1}) is being used by 1 or more definitions.  Deleting this file will cause the those definitions to become invalid.\r\nWould you like to continue?\r\n\r\n(selecting 'No' will display the definitions that use this file)",
                    vfi.Name, vfi.ShortFile));
                
                delete = (dr == System.Windows.Forms.DialogResult.Yes);
                if (dr == System.Windows.Forms.DialogResult.No)
                {
                    this.OpenFindUsageForm(vfi, FendeVel.CustMan.FindForm.FindOperation.Find);
                    this.Cursor = Cursors.Default; 
                    return;
                }
            }
            else
            {
                // When no definition uses the file, a plain confirmation decides.
                System.Windows.Forms.DialogResult dr = PopupMessageBox.YesNoQuestion(
                    string.Format("The file {0} ({1}) will be deleted.  Would you like to continue?", vfi.Name, vfi.ShortFile));
                delete = (dr == System.Windows.Forms.DialogResult.Yes);
            }

            // delete
            try
            {
                if (delete)
                {
                    // If File.Delete throws, the node stays in the tree and a warning shows the
                    // exception message. The node is removed only after the call returns.
                    System.IO.File.Delete(vfi.Path);
                    this.treeView1.SelectedNode.Remove();
                }
            }
            catch (Exception ex)
            {
                PopupMessageBox.Warning(string.Format("The file {0} ({1}) could not be deleted.  Error:\r\n\r\n{2}", vfi.Name, vfi.ShortFile, ex.Message));
            }
            
        }
        
        /// <summary>
        /// The Tag holds the file path set on right-click; the modal export form receives it along
        /// with the Qkb singleton.
        /// </summary>
        private void OnClickMenuItemExport(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            Qkb qkb = Qkb.Instance(false);
            FileExportForm fef = new FileExportForm(qkb, tsmi.Tag as string);
            fef.ShowDialog();
        }

        /// <summary>
        /// The Tag holds the group folder path set on right-click; the modal import form receives
        /// it along with the Qkb singleton.
        /// </summary>
        private void OnClickMenuItemImport(object sender, EventArgs e)
        {
            ToolStripMenuItem tsmi = (ToolStripMenuItem)sender;
            Qkb qkb = Qkb.Instance(false);
            FileImportForm fif = new FileImportForm(qkb, tsmi.Tag as string);
            fif.ShowDialog();
        }
		
	}
}
