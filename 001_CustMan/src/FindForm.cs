/*
 * Lists every definition that uses one library file, split into a group for loaded locales and a
 * greyed group for locales not loaded. The constructor sets the title and group headers, then
 * calls Reload, which queries the QKB and rebuilds the list; Reload can be called again later to
 * refresh the same form. The file and operation stored at construction are the only state Reload
 * depends on. Double-clicking a row of a loaded locale raises NavigateToNode with that row's user
 * object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    /// <summary>
    /// Modeless list of the definitions that use a library file. A definition of a loaded
    /// locale can be double-clicked to navigate to it; the others are shown greyed.
    /// </summary>
    public partial class FindForm : Form
    {
        /// <summary>
        /// Only changes the wording of the info label in Reload: Changed selects the changed text,
        /// anything else the found text.
        /// </summary>
        public enum FindOperation
        {
            Find,
            Changed
        }

        // delegate
        public event ObjectChangedEventHandler NavigateToNode;

        // vars
        private VaultFile file;
        private FindOperation operation;

        public FindForm(VaultFile file, FindOperation op)
        {
            InitializeComponent();

            this.file = file;
            this.operation = op;
            this.Text = string.Format(Properties.Resources.FindForm_Title, file.ShortFile);
            this.listViewGroupLoaded.Header = Properties.Resources.FindForm_EmbeddedLoaded;
            this.listViewGroupNotLoaded.Header = Properties.Resources.FindForm_EmbeddedNotLoaded;

            Reload();
        }

        /// <summary>
        /// Searches the QKB again for the definitions that use the file.
        /// </summary>
        public void Reload()
        {
            this.Cursor = Cursors.WaitCursor;

            List<UserOfFileLoaded> usersLoaded = new List<UserOfFileLoaded>();
            List<UserOfFileNotLoaded> usersNotLoaded = new List<UserOfFileNotLoaded>();
            // Both lists go in by ref, so the call may replace them; that is why each is tested
            // for null below.
            Qkb.Instance(false).UsageOfLibrary(this.file.ShortFile, this.file.LocaleISO, true, ref usersLoaded, ref usersNotLoaded);

            string text = (this.operation == FindOperation.Changed) ? Properties.Resources.FindForm_Changed : Properties.Resources.FindForm_Found;
            this.labelInfo.Text = string.Format(text, this.file.ShortFile);

            // Clear makes repeated Reload calls replace rows instead of appending; BeginUpdate
            // holds redrawing until EndUpdate.
            this.listViewUsers.BeginUpdate();
            this.listViewUsers.Items.Clear();
            if (usersLoaded != null)
            {
                foreach (UserOfFileLoaded user in usersLoaded)
                {
                    this.listViewUsers.Items.Add(CreateItem(user, this.listViewGroupLoaded));
                }
            }
            if (usersNotLoaded != null)
            {
                foreach (UserOfFileNotLoaded user in usersNotLoaded)
                {
                    ListViewItem item = CreateItem(user, this.listViewGroupNotLoaded);
                    item.ForeColor = SystemColors.GrayText;
                    this.listViewUsers.Items.Add(item);
                }
            }
            this.listViewUsers.EndUpdate();

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Takes the loaded type so not-loaded users fit too; Tag keeps the user for the
        /// double-click handler.
        /// </summary>
        private ListViewItem CreateItem(UserOfFileLoaded user, ListViewGroup group)
        {
            ListViewItem item = new ListViewItem(new string[] {
                user.GetLocaleName(),
                user.GetDatatypeName(),
                user.GetDefinitionType().ToString(),
                user.GetDefinitionName() }, group);
            item.Tag = user;
            return item;
        }

        private void OnDoubleClickListViewUsers(object sender, EventArgs e)
        {
            if (this.listViewUsers.SelectedItems.Count == 0) return;

            UserOfFileLoaded user = this.listViewUsers.SelectedItems[0].Tag as UserOfFileLoaded;
            // A not-loaded user also passes the "as" cast, so the explicit type test is what
            // blocks navigation.
            if (user == null || user is UserOfFileNotLoaded) return; // its locale is not loaded

            if (this.NavigateToNode != null) this.NavigateToNode(user);
        }
    }
}
