/*
 * Edits the gender values of a gender definition node in a check-box list, where the checked row
 * marks the default value. LoadProperties builds one row per value, and each row's Tag holds that
 * value's triple. Add, edit and delete change only the rows; rows added in the form start with a
 * null Tag. ApplyProperties writes the rows back, creates triples for untagged rows and removes
 * the triples that delete queued in deletelist. The ItemCheck handler lets only one row be
 * checked, and each change ends in ValidateChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    public partial class PropertiesFormNodeDefinitionGender : PropertiesFormBase
    {
        private DefNodeDefinitionGender node;
        /// <summary>
        /// Holds triples of rows deleted since the last apply. Rows added and then deleted before
        /// an apply have a null Tag, so they are never queued.
        /// </summary>
        private List<ParameterEntityTriple> deletelist = new List<ParameterEntityTriple>();

        public PropertiesFormNodeDefinitionGender(DefNodeDefinitionGender n)
        {
            InitializeComponent();
            node = n;
        }

        /// <summary>
        /// Rebuilds all rows from the node's values. Column 0 is blank and carries only the check
        /// box, which mirrors the default flag. Columns 1 and 2 hold the name and description, the
        /// indexes that ApplyProperties and both dialogs read. The whole value collection goes into
        /// the list's Tag, so ApplyProperties adds to and removes from that same object.
        /// </summary>
        public override void LoadProperties(bool isreadonly)
        {
            listViewGenderValues.AutoSorting = true;
            LoadColumnWidths(listViewGenderValues);

            ParameterEntityValues genders = node.GetGenderValues();
            listViewGenderValues.Tag = genders;
            listViewGenderValues.Items.Clear();
            List<ParameterEntityTriple> gvlist = genders.GetList();

            foreach (ParameterEntityTriple p in gvlist)
            {
                ListViewItem item = listViewGenderValues.Items.Add(string.Empty);
                item.Tag = p;

                if (p.GetDefault())
                {
                    item.Checked = true;
                }
                else
                {
                    item.Checked = false;
                }

                item.SubItems.Add(p.GetName());
                item.SubItems.Add(p.GetDescription());
            }

            // With the rows rebuilt, sets edit and delete to match the current selection.
            UpdateAddEditDeleteButtons();
        }

        public override void SetReadOnly()
        {
            listViewGenderValues.ReadOnly = true;

            buttonAdd.Enabled = false;
            buttonEdit.Enabled = false;
            buttonDelete.Enabled = false;
        }

        /// <summary>
        /// Only an empty list is rejected. With one or more rows, success is reported whether or
        /// not any row is checked.
        /// </summary>
        public override void ValidateChanges()
        {
            if (listViewGenderValues.Items.Count == 0)
            {
                OnValidationWarning("At least 1 gender value is required");
                return;
            }

            OnValidationSuccess();
        }

        /// <summary>
        /// Writes every row back. A tagged row updates its own triple. An untagged row gets a new
        /// triple from genders.Add and keeps it in Tag, so a second apply updates that triple
        /// instead of adding it again. Each triple takes its name from column 1, its description
        /// from column 2 and its default flag from the check box.
        /// </summary>
        public override void ApplyProperties()
        {
            ParameterEntityValues genders = (ParameterEntityValues)listViewGenderValues.Tag;

            ParameterEntityTriple gvItem;
            foreach (ListViewItem item in listViewGenderValues.Items)
            {
                gvItem = null;
                if (item.Tag != null)
                {
                    gvItem = (ParameterEntityTriple)item.Tag;
                }
                else
                {
                    gvItem = genders.Add();
                    item.Tag = gvItem;
                }

                gvItem.Set(item.SubItems[1].Text, item.SubItems[2].Text, item.Checked);
            }

            if (deletelist.Count > 0)
            {
                // something is being removed from the server definition so remove it
                foreach (ParameterEntityTriple gv in deletelist)
                {
                    genders.Remove(gv);
                }
                // Cleared so that a later apply does not remove the same triples again.
                deletelist.Clear();

                // reload the entire definition (which can mean just reload certain things from the server)
                OnDefinitionReload(node.GetDefinition());
            }
            else
            {
                // something changed somewhere so set the definition modified
                OnObjectChanged(node);
            }
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // These widths are read back by LoadColumnWidths in LoadProperties.
            SaveColumnWidths(listViewGenderValues);
        }

        /// <summary>
        /// Rejects a name equal to an existing row's column 1 text. The string compare is
        /// case-sensitive, so "M" and "m" can both exist. The new row is unchecked and has a null
        /// Tag, so ApplyProperties creates its triple.
        /// </summary>
        private void OnClickButtonAddValue(object sender, EventArgs e)
        {
            GenderValueForm g = new GenderValueForm(Constants.MAX_CHARS_GENDER_ABBREV, string.Empty, string.Empty);
            if (DialogResult.OK != g.ShowDialog(this))
            {
                return;
            }

            foreach (ListViewItem lvi in listViewGenderValues.Items)
            {
                if (lvi.SubItems[1].Text == g.Valuename)
                {
                    FendeVel.Windows.Forms.PopupMessageBox.Info("A gender with this name already exists.");
                    return;
                }
            }

            // add the gender
            ListViewItem item = listViewGenderValues.Items.Add(string.Empty);
            item.Checked = false;
            item.SubItems.Add(g.Valuename);
            item.SubItems.Add(g.Description);
            item.Tag = null;

            ValidateChanges();
        }

        private void OnClickButtonEditValue(object sender, EventArgs e)
        {
            if (listViewGenderValues.SelectedItems.Count == 0) { return; }
            ListViewItem item = listViewGenderValues.SelectedItems[0];
            if (item == null) { return; }
            
            // The dialog takes the description before the name, which is why column 2 comes before
            // column 1.
            GenderValueForm g = new GenderValueForm(Constants.MAX_CHARS_GENDER_ABBREV, item.SubItems[2].Text, item.SubItems[1].Text);
            if (DialogResult.OK != g.ShowDialog(this))
            {
                return;
            }

            // Only the texts change here; the triple in Tag picks them up at apply time.
            item.SubItems[1].Text = g.Valuename;
            item.SubItems[2].Text = g.Description;

            ValidateChanges();
        }

        private void OnClickButtonDeleteValue(object sender, EventArgs e)
        {
            if (listViewGenderValues.SelectedItems.Count == 0) { return; }
            ListViewItem item = listViewGenderValues.SelectedItems[0];
            if (item == null) { return; }

            DialogResult dr = FendeVel.Windows.Forms.PopupMessageBox.YesNoQuestion("Removing a gender value also removes the nodes which depend on that gender value.  Would you like to continue?");
            // Only No cancels; any other result goes on with the delete.
            if (dr == DialogResult.No) { return; }
            bool wasChecked = item.Checked;
            listViewGenderValues.Items.Remove(item);
            // Keeps a default after removing the checked row. For example, deleting the checked
            // item 0 of three checks the item that was at index 1.
            if (wasChecked && listViewGenderValues.Items.Count > 0) { listViewGenderValues.Items[0].Checked = true; }

            // Only rows loaded from, or already applied to, the node have a triple to remove.
            if (item.Tag != null)
            {
                deletelist.Add((ParameterEntityTriple)item.Tag);
            }

            UpdateAddEditDeleteButtons();
            ValidateChanges();
        }

        private void OnDoubleClickGenderValues(object sender, EventArgs e)
        {
            // With nothing selected a double-click adds a value; otherwise it edits the selected
            // one.
            if (listViewGenderValues.SelectedItems.Count == 0)
            {
                buttonAdd.PerformClick();
                return;
            }
            buttonEdit.PerformClick();
        }

        private void OnKeyDownGenderValues(object sender, KeyEventArgs e)
        {
            // Enter acts like a double-click.
            if (e.KeyCode == Keys.Enter)
            {
                if (listViewGenderValues.SelectedItems.Count == 0)
                {
                    buttonAdd.PerformClick();
                }
                else
                {
                    buttonEdit.PerformClick();
                }
            }

            if (e.KeyCode == Keys.Delete && listViewGenderValues.SelectedItems.Count > 0)
            {
                buttonDelete.PerformClick();
            }
        }

        private void OnSelectedIndexChangedGenderValues(object sender, EventArgs e)
        {
            UpdateAddEditDeleteButtons();
        }

        private void UpdateAddEditDeleteButtons()
        {
            // Edit and delete need a selected row; add is not changed here.
            if (listViewGenderValues.SelectedItems.Count == 0)
            {
                buttonEdit.Enabled = false;
                buttonDelete.Enabled = false;
            }
            else
            {
                buttonEdit.Enabled = true;
                buttonDelete.Enabled = true;
            }
        }

        /// <summary>
        /// Set while the handler runs, so the ItemCheck events raised by its own lvi.Checked
        /// changes return at once instead of recursing.
        /// </summary>
        private bool ignorecheckchanging;
        /// <summary>
        /// Makes the check boxes act as one default choice: a checked row cannot be unchecked, and
        /// checking a row unchecks every other row. For example, with row 1 checked, checking row 2
        /// unchecks row 1; clicking row 2 again leaves it checked.
        /// </summary>
        private void OnCheckChangingGenderValue(object sender, ItemCheckEventArgs e)
        {
            if (ignorecheckchanging) { return; }
            ignorecheckchanging = true;

            // Resets the flag before this early return; without that, every later check change
            // would be ignored.
            if (e.CurrentValue == CheckState.Checked) { e.NewValue = CheckState.Checked; ignorecheckchanging = false; return; }

            foreach (ListViewItem lvi in listViewGenderValues.Items)
            {
                if (lvi.Index != e.Index) { lvi.Checked = false; }
            }

            // ItemCheck fires before the new state is committed, but validation looks only at the
            // row count.
            ValidateChanges();
            ignorecheckchanging = false;
        }
    }
}
