/*
 * Edits one token-combination rule node in a borderless property panel. LoadProperties copies the
 * node's conditions into a list view, its token replacement actions into a two-column grid, and
 * its sensitivity range, weight and enabled flag into their controls. Conditions are edited
 * through a selection dialog and replacements through the grid's combo box column, and each change
 * calls ValidateChanges, which always reports success. ApplyProperties rebuilds conditions and
 * actions from the displayed text, writes every value back to the node and raises OnObjectChanged.
 * SetReadOnly must follow LoadProperties, because loading re-enables the condition buttons.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;

#endregion

namespace FendeVel.CustMan
{
    public class PropertiesFormNodeTokenCombRule : PropertiesFormBase
    {
        #region Methods

        /// <summary>
        /// Only keeps the node; the controls stay empty until LoadProperties is called.
        /// </summary>
        public PropertiesFormNodeTokenCombRule(DefNodeTokenCombRule n)
        {
            InitializeComponent();

            node = n;
        }


        public override object GetObject()
        {
            return node;
        }


        public override void LoadProperties(bool isreadonly)
        {
            // Set first so that the CheckedChanged handler, which fires when
            // checkBoxEnable.Checked is assigned at the end, already knows whether the panel is
            // read-only.
            readonlyOn = isreadonly;

            //load condition parameters;
            listViewConditions.Items.Clear();

            // Kept in a field because the add and edit handlers reuse it for tooltips, so they
            // rely on LoadProperties having run first.
            allcategories = node.AllCategories();

            foreach (var tempC in node.Conditions())
            {
                ListViewItem tempI = listViewConditions.Items.Add(tempC.token);
                tempI.SubItems.Add(tempC.abbr);
                // Likelihood is shown as its enum description text, and ApplyProperties and the
                // edit dialog parse that text back, so the display format is also the saved
                // format.
                tempI.SubItems.Add(Program.GetEnumDescription(tempC.like));
                tempI.SubItems.Add(tempC.negate ? Properties.Resources.Yes : Properties.Resources.No);
                tempI.ToolTipText = allcategories.GetAbbreviationDescription(tempC.abbr);
            }

            LoadColumnWidths(this.listViewConditions);
            // Items are sorted by token text, so the list order can differ from the node's
            // condition order, and ApplyProperties saves them in the displayed order.
            listViewConditions.Sorting = SortOrder.Ascending;

            for (int i = 0; i < listViewConditions.Columns.Count; ++i)
            {
                ColumnHeader tempC = listViewConditions.Columns[i];

                //make sure that the columns are visible;
                tempC.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

                //if not, autoresize the column to the header size
                int tempContentW = tempC.Width;
                // Each column ends at the wider of content and header: content 80 and header 60
                // goes back to 80, while content 40 and header 60 stays 60.
                tempC.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);

                if (tempContentW > tempC.Width)
                {
                    tempC.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                }
            }

            // Enables Add, and enables Edit and Delete only when an item is selected.
            UpdateConditionsButtons();

            //load actions;
            dataGridViewActions.Rows.Clear();

            DataGridViewComboBoxColumn tempCombobox = (DataGridViewComboBoxColumn)dataGridViewActions.Columns[1];

            // The choices are rebuilt on each load from every token of the node, with the None
            // resource text inserted at index 0.
            tempCombobox.Items.Clear();

            foreach (string tempS in node.AllTokens())
            {
                tempCombobox.Items.Add(tempS);
            }

            // A combo box cell's value must be one of the column's items, so None is added to give
            // rows with an empty action a valid value.
            tempCombobox.Items.Insert(0, Properties.Resources.TreeItem_None);

            Dictionary<string, string> tempActions = node.Actions();

            string tempAct;
            // Only tokens with an entry in the node's action map get a row, and the rows follow
            // the AllTokens order.
            foreach (string tempT in node.AllTokens())
            {
                if (tempActions.TryGetValue(tempT, out tempAct))
                {
                    int tempRow = dataGridViewActions.Rows.Add();

                    dataGridViewActions.Rows[tempRow].Cells[0].Value = tempT;

                    // An empty action means no replacement and is shown as the None text;
                    // ApplyProperties maps it back to an empty string.
                    if (tempAct == "")
                        dataGridViewActions.Rows[tempRow].Cells[1].Value = Properties.Resources.TreeItem_None;
                    else
                        dataGridViewActions.Rows[tempRow].Cells[1].Value = tempAct;
                }
            }

            for (int i = 0; i < dataGridViewActions.Columns.Count; ++i)
            {
                dataGridViewActions.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            dataGridViewActions.AllowUserToResizeColumns = true;
            dataGridViewActions.AutoResizeColumns();

            //load sensitivities;
            uint minsens = 0;
            uint maxsens = 0;

            int tmpDefaultRangeBarSens_Low = Constants.SENSITIVITY_MIN;
            int tmpDefaultRangeBarSens_Hi = Constants.SENSITIVITY_MAX;

            node.GetSensitivities(ref minsens, ref maxsens);

            // The bar's total span is reset to the sensitivity constants before the stored range
            // is selected, replacing the spans set in the designer.
            rangeBarSensitivity.RangeMinimum = rangeBarSensitivity.TotalMinimum = tmpDefaultRangeBarSens_Low;
            rangeBarSensitivity.RangeMaximum = rangeBarSensitivity.TotalMaximum = tmpDefaultRangeBarSens_Hi;

            rangeBarSensitivity.SetRangeLimit((double)tmpDefaultRangeBarSens_Low, (double)tmpDefaultRangeBarSens_Hi);

            // The stored unsigned values are cast to int for the bar.
            rangeBarSensitivity.SelectRange((int)minsens, (int)maxsens);

            //load weight;
            double weight = 0;
            node.GetWeight(ref weight);

            // NumericUpDown throws ArgumentOutOfRangeException when Value is outside Minimum and
            // Maximum. The designer leaves these at the defaults 0 and 100, so a stored weight
            // outside that span fails here.
            numericUpDownWeight.Value = (decimal)weight;

            //load status;
            bool status = true;
            // status starts as true before GetUsed. Assigning the check box below raises
            // checkBoxEnable_CheckedChanged when the value changes, and that handler sets which
            // controls are enabled.
            node.GetUsed(ref status);

            checkBoxEnable.Checked = status;
        }


        public override void SetReadOnly()
        {
            // Locks every editing control. checkBoxEnable keeps its value, but setting AutoCheck
            // to false stops clicks from toggling it.
            listViewConditions.ReadOnly = true;

            dataGridViewActions.ReadOnly = true;

            buttonConditionAdd.Enabled = false;
            buttonConditionDelete.Enabled = false;
            buttonConditionEdit.Enabled = false;

            dataGridViewActions.ReadOnly = true;

            rangeBarSensitivity.ReadOnly = true;
            numericUpDownWeight.Enabled = false;

            checkBoxEnable.AutoCheck = false;
        }


        /// <summary>
        /// Every edit handler calls this, so each change reports success at once.
        /// </summary>
        public override void ValidateChanges()
        {
            OnValidationSuccess();
        }


        public override void ApplyProperties()
        {
            //set condition parameters first;
            List<Condition> conds = new List<Condition>();

            // Conditions are rebuilt from display text: the category comes from column 1, the
            // likelihood from parsing its description, and negate from comparing with the Yes
            // text, so any other text reads as not negated.
            foreach (ListViewItem tempI in listViewConditions.Items)
            {
                string token = tempI.Text;
                string cat = tempI.SubItems[1].Text;

                Likelihood like = (Likelihood)Program.GetDescriptionEnum(tempI.SubItems[2].Text, typeof(Likelihood));

                bool negate = (tempI.SubItems[3].Text == Properties.Resources.Yes) ? true : false;

                Condition tempC = new Condition(token, cat, like, negate);
                conds.Add(tempC);
            }

            // The parts are written to the node in turn (conditions, actions, sensitivity range,
            // weight and used flag), and OnObjectChanged reports the node only after all of them.
            node.Conditions(conds);

            //set actions;
            Dictionary<string, string> actions = new Dictionary<string, string>();

            // Dictionary.Add throws on a repeated key, so every grid row must carry a distinct
            // token.
            foreach (DataGridViewRow tempR in dataGridViewActions.Rows)
            {
                String token, act;

                token = (String)tempR.Cells[0].Value;
                act = (String)tempR.Cells[1].Value;

                // The None text turns back into the empty string that LoadProperties showed as
                // None.
                if (act == Properties.Resources.TreeItem_None)
                    actions.Add(token, "");
                else
                    actions.Add(token, act);
            }

            node.Actions(actions);

            //set sensitivities;
            node.SetSensitivities((uint)rangeBarSensitivity.RangeMaximum, (uint)rangeBarSensitivity.RangeMinimum);

            //set weight;
            node.SetWeight((double)numericUpDownWeight.Value);

            //set status;
            node.SetUsed(checkBoxEnable.Checked);

            //report that the node has been updated;
            OnObjectChanged(node);
        }

        #endregion

        #region Events

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Pairs with the LoadColumnWidths call in LoadProperties for the condition list.
            SaveColumnWidths(this.listViewConditions);
        }


        private void OnFormResize(object sender, EventArgs e)
        {
            // Splits the width evenly, and integer division drops remainders: a list 280 pixels
            // wide gives four columns of 70, and a grid 280 wide gives two of 140.
            columnHeaderToken.Width = listViewConditions.Width / 4;
            columnHeaderCat.Width = listViewConditions.Width / 4;
            columnHeaderLike.Width = listViewConditions.Width / 4;
            columnHeaderNegate.Width = listViewConditions.Width / 4;

            columnHeaderNominal.Width = dataGridViewActions.Width / 2;
            columnHeaderReplace.Width = dataGridViewActions.Width / 2;
        }


        private void listViewConditions_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            UpdateConditionsButtons();
        }


        private void UpdateConditionsButtons()
        {
            // Add stays enabled whatever the selection is; Edit and Delete need a selected item.
            buttonConditionAdd.Enabled = true;
            buttonConditionEdit.Enabled = true;
            buttonConditionDelete.Enabled = true;

            if (listViewConditions.SelectedItems.Count == 0)
            {
                buttonConditionEdit.Enabled = false;
                buttonConditionDelete.Enabled = false;
            }
        }


        private void buttonConditionAdd_Click(object sender, EventArgs e)
        {
            // Opens the dialog with an empty token and category, medium likelihood and no
            // negation. Any result other than OK leaves the list unchanged.
            RuleConditionSelectionForm dlg = new RuleConditionSelectionForm(node.AllCategories(), node.AllTokens(),
                                                                            string.Empty, string.Empty, Likelihood.LIKELIHOOD_MEDIUM,
                                                                            false);

            if (DialogResult.OK != dlg.ShowDialog(this))
                return;

            //get parameter;
            string token = dlg.Token;
            string cat = dlg.Category;
            Likelihood like = dlg.Likelihood;

            //add a new conditon to the listview;
            ListViewItem newC = listViewConditions.Items.Add(token);
            newC.SubItems.Add(cat);
            newC.SubItems.Add(Program.GetEnumDescription(like));
            newC.SubItems.Add(dlg.Negate ? Properties.Resources.Yes : Properties.Resources.No);

            newC.ToolTipText = allcategories.GetAbbreviationDescription(cat);
            // Selecting the new item raises ItemSelectionChanged, which also updates the buttons.
            newC.Selected = true;

            UpdateConditionsButtons();
            ValidateChanges();
        }


        private void buttonConditionEdit_Click(object sender, EventArgs e)
        {
            // MultiSelect is off, so once this check passes, index 0 is the only selected item.
            if (listViewConditions.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem item = listViewConditions.SelectedItems[0];

            // Pre-fills the dialog from the selected row, parsing the likelihood text back to the
            // enum and reading negate from the Yes text.
            RuleConditionSelectionForm dlg = new RuleConditionSelectionForm(node.AllCategories(), node.AllTokens(),
                                                                            item.Text, item.SubItems[1].Text,
                                                                            (Likelihood)
                                                                            Program.GetDescriptionEnum(
                                                                                item.SubItems[2].Text, typeof(Likelihood)),
                                                                            (item.SubItems[3].Text ==
                                                                             Properties.Resources.Yes)
                                                                                ? true
                                                                                : false);

            if (DialogResult.OK != dlg.ShowDialog(this))
                return;

            //get parameter;
            string token = dlg.Token;
            string cat = dlg.Category;
            Likelihood like = dlg.Likelihood;

            //modify selected item in listview
            item.Text = token;
            item.SubItems[1].Text = cat;
            item.SubItems[2].Text = Program.GetEnumDescription(like);
            item.SubItems[3].Text = dlg.Negate ? Properties.Resources.Yes : Properties.Resources.No;

            // The tooltip follows the category, which the edit may have changed.
            item.ToolTipText = allcategories.GetAbbreviationDescription(cat);

            UpdateConditionsButtons();
            ValidateChanges();
        }


        private void buttonConditionDelete_Click(object sender, EventArgs e)
        {
            if (listViewConditions.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem item = listViewConditions.SelectedItems[0];

            // Selection moves to the item that takes the removed one's place. Deleting index 1 of
            // 3 selects the former index 2, while deleting the last item leaves nothing selected,
            // so Edit and Delete become disabled.
            int index = item.Index;

            listViewConditions.Items.Remove(item);

            if (index < listViewConditions.Items.Count)
            {
                listViewConditions.Items[index].Selected = true;
            }

            UpdateConditionsButtons();
            ValidateChanges();
        }


        private void OnDoubleClickConditions(object sender, EventArgs e)
        {
            // A double click with nothing selected adds a condition; with a selection it edits
            // that condition.
            if (listViewConditions.SelectedItems.Count == 0)
            {
                buttonConditionAdd.PerformClick();
                return;
            }

            buttonConditionEdit.PerformClick();
        }


        private void OnKeyDownConditions(object sender, KeyEventArgs e)
        {
            // Enter acts like the double click, and Delete acts only when an item is selected.
            if (e.KeyCode == Keys.Return)
            {
                if (listViewConditions.SelectedItems.Count == 0)
                {
                    buttonConditionAdd.PerformClick();
                }
                else
                {
                    buttonConditionEdit.PerformClick();
                }
            }

            if (e.KeyCode == Keys.Delete && listViewConditions.SelectedItems.Count != 0)
            {
                buttonConditionDelete.PerformClick();
            }
        }


        private void numericUpDownWeight_ValueChanged(object sender, EventArgs e)
        {
            ValidateChanges();
        }


        private void OnRangeChanged(object sender, EventArgs e)
        {
            ValidateChanges();
        }


        //setup the combobox event to update when its value changes.
        private void dataGridViewActions_EditingControlShowing(object sender,
                                                               DataGridViewEditingControlShowingEventArgs e)
        {
            // Only the replacement column has a combo box editor; other editing controls give null
            // and are ignored.
            ComboBox comboBox = e.Control as ComboBox;

            if (comboBox != null)
            {
                //remove any existing event handler, which is particularly important if we are editing multiple cells;
                comboBox.SelectedIndexChanged -= this.ComboBox_SelectedIndexChanged;

                //now add the event handler
                comboBox.SelectedIndexChanged += this.ComboBox_SelectedIndexChanged;
            }
        }


        //handle the combobox value change event:
        private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Validation runs as soon as a replacement is picked, before the cell commits its
            // value.
            ValidateChanges();
        }


        private void checkBoxEnable_CheckedChanged(object sender, EventArgs e)
        {
            // In read-only mode the controls keep the state SetReadOnly gave them. Otherwise each
            // editing control follows the check box, and Edit and Delete still depend on the
            // selection when enabled.
            if (!readonlyOn)
            {
                listViewConditions.Enabled = checkBoxEnable.Checked;
                dataGridViewActions.ReadOnly = !checkBoxEnable.Checked;

                if (checkBoxEnable.Checked)
                {
                    UpdateConditionsButtons();
                }
                else
                {
                    buttonConditionAdd.Enabled = false;
                    buttonConditionDelete.Enabled = false;
                    buttonConditionEdit.Enabled = false;
                }

                dataGridViewActions.ReadOnly = !checkBoxEnable.Checked;

                rangeBarSensitivity.ReadOnly = !checkBoxEnable.Checked;

                numericUpDownWeight.Enabled = checkBoxEnable.Checked;
            }

            // Runs whether or not the panel is read-only.
            ValidateChanges();
        }

        #endregion

        #region Members

        IContainer components;

        /// <summary>
        /// The edited node; nothing reaches it until ApplyProperties writes the control values into
        /// it.
        /// </summary>
        DefNodeTokenCombRule node;
        AbbrevDescDictionary allcategories;

        // Initialized to false
        bool readonlyOn;

        private Label label1;
        private Label label2;
        private RangeBar rangeBarSensitivity;
        private Label label3;
        private Button buttonConditionAdd;
        private Button buttonConditionEdit;
        private Button buttonConditionDelete;
        private ListViewEx listViewConditions;
        private ColumnHeader columnHeaderToken;
        private ColumnHeader columnHeaderCat;
        private ColumnHeader columnHeaderLike;
        private DataGridViewEx dataGridViewActions;
        private DataGridViewTextBoxColumn columnHeaderNominal;
        private DataGridViewComboBoxColumn columnHeaderReplace;
        private Label label4;
        private NumericUpDown numericUpDownWeight;
        private ColumnHeader columnHeaderNegate;
        private CheckBox checkBoxEnable;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///  Clean up any resources being used.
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
        /// Lays out the controls and wires the handlers above. The token column is read-only, so
        /// only the replacement can be edited. The grid allows no user-added, deleted or resized
        /// rows, and the condition list allows a single full-row selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.rangeBarSensitivity = new FendeVel.Controls.RangeBar();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonConditionAdd = new System.Windows.Forms.Button();
            this.buttonConditionEdit = new System.Windows.Forms.Button();
            this.buttonConditionDelete = new System.Windows.Forms.Button();
            this.listViewConditions = new FendeVel.Controls.ListViewEx();
            this.columnHeaderToken = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCat = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderLike = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNegate = new System.Windows.Forms.ColumnHeader();
            this.dataGridViewActions = new FendeVel.Controls.DataGridViewEx();
            this.columnHeaderNominal = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnHeaderReplace = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.label4 = new System.Windows.Forms.Label();
            this.numericUpDownWeight = new System.Windows.Forms.NumericUpDown();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewActions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeight)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Conditions:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 196);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Actions:";
            // 
            // rangeBarSensitivity
            // 
            this.rangeBarSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rangeBarSensitivity.DivisionNum = 10;
            this.rangeBarSensitivity.HeightOfBar = 7;
            this.rangeBarSensitivity.HeightOfMark = 10;
            this.rangeBarSensitivity.HeightOfTick = 3;
            this.rangeBarSensitivity.InnerColor = System.Drawing.Color.Gray;
            this.rangeBarSensitivity.Location = new System.Drawing.Point(12, 349);
            this.rangeBarSensitivity.Name = "rangeBarSensitivity";
            this.rangeBarSensitivity.Orientation = FendeVel.Controls.RangeBar.RangeBarOrientation.Horizontal;
            this.rangeBarSensitivity.RangeMaximum = 10;
            this.rangeBarSensitivity.RangeMinimum = 10;
            this.rangeBarSensitivity.ScaleOrientation = FendeVel.Controls.RangeBar.TopBottomOrientation.Bottom;
            this.rangeBarSensitivity.Size = new System.Drawing.Size(158, 44);
            this.rangeBarSensitivity.TabIndex = 5;
            this.rangeBarSensitivity.TotalMaximum = 100;
            this.rangeBarSensitivity.TotalMinimum = 0;
            this.rangeBarSensitivity.RangeChanged += new FendeVel.Controls.RangeBar.RangeChangedEventHandler(this.OnRangeChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 333);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Sensitivity:";
            // 
            // buttonConditionAdd
            // 
            this.buttonConditionAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConditionAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConditionAdd.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonConditionAdd.Image = global::FendeVel.CustMan.Properties.Resources.Add_enable;
            this.buttonConditionAdd.Location = new System.Drawing.Point(293, 75);
            this.buttonConditionAdd.Name = "buttonConditionAdd";
            this.buttonConditionAdd.Size = new System.Drawing.Size(20, 20);
            this.buttonConditionAdd.TabIndex = 1;
            this.buttonConditionAdd.UseVisualStyleBackColor = true;
            this.buttonConditionAdd.Click += new System.EventHandler(this.buttonConditionAdd_Click);
            // 
            // buttonConditionEdit
            // 
            this.buttonConditionEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConditionEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConditionEdit.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonConditionEdit.Image = global::FendeVel.CustMan.Properties.Resources.Edit2;
            this.buttonConditionEdit.Location = new System.Drawing.Point(293, 101);
            this.buttonConditionEdit.Name = "buttonConditionEdit";
            this.buttonConditionEdit.Size = new System.Drawing.Size(20, 20);
            this.buttonConditionEdit.TabIndex = 2;
            this.buttonConditionEdit.UseVisualStyleBackColor = true;
            this.buttonConditionEdit.Click += new System.EventHandler(this.buttonConditionEdit_Click);
            // 
            // buttonConditionDelete
            // 
            this.buttonConditionDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonConditionDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonConditionDelete.ForeColor = System.Drawing.SystemColors.Control;
            this.buttonConditionDelete.Image = global::FendeVel.CustMan.Properties.Resources.delete_enable;
            this.buttonConditionDelete.Location = new System.Drawing.Point(293, 122);
            this.buttonConditionDelete.Name = "buttonConditionDelete";
            this.buttonConditionDelete.Size = new System.Drawing.Size(20, 20);
            this.buttonConditionDelete.TabIndex = 3;
            this.buttonConditionDelete.UseVisualStyleBackColor = true;
            this.buttonConditionDelete.Click += new System.EventHandler(this.buttonConditionDelete_Click);
            // 
            // listViewConditions
            // 
            this.listViewConditions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewConditions.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderToken,
            this.columnHeaderCat,
            this.columnHeaderLike,
            this.columnHeaderNegate});
            this.listViewConditions.FullRowSelect = true;
            this.listViewConditions.HideSelection = false;
            this.listViewConditions.Location = new System.Drawing.Point(12, 75);
            this.listViewConditions.MultiSelect = false;
            this.listViewConditions.Name = "listViewConditions";
            this.listViewConditions.Size = new System.Drawing.Size(279, 103);
            this.listViewConditions.TabIndex = 0;
            this.listViewConditions.UseCompatibleStateImageBehavior = false;
            this.listViewConditions.View = System.Windows.Forms.View.Details;
            this.listViewConditions.DoubleClick += new System.EventHandler(this.OnDoubleClickConditions);
            this.listViewConditions.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listViewConditions_ItemSelectionChanged);
            this.listViewConditions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownConditions);
            // 
            // columnHeaderToken
            // 
            this.columnHeaderToken.Text = "Token";
            // 
            // columnHeaderCat
            // 
            this.columnHeaderCat.Text = "Category";
            // 
            // columnHeaderLike
            // 
            this.columnHeaderLike.Text = "Likelihood";
            // 
            // columnHeaderNegate
            // 
            this.columnHeaderNegate.Text = "Negate";
            // 
            // dataGridViewActions
            // 
            this.dataGridViewActions.AllowUserToAddRows = false;
            this.dataGridViewActions.AllowUserToDeleteRows = false;
            this.dataGridViewActions.AllowUserToResizeRows = false;
            this.dataGridViewActions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewActions.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridViewActions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewActions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnHeaderNominal,
            this.columnHeaderReplace});
            this.dataGridViewActions.Location = new System.Drawing.Point(12, 218);
            this.dataGridViewActions.MultiSelect = false;
            this.dataGridViewActions.Name = "dataGridViewActions";
            this.dataGridViewActions.RowHeadersVisible = false;
            this.dataGridViewActions.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewActions.Size = new System.Drawing.Size(279, 103);
            this.dataGridViewActions.TabIndex = 4;
            this.dataGridViewActions.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridViewActions_EditingControlShowing);
            // 
            // columnHeaderNominal
            // 
            this.columnHeaderNominal.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.columnHeaderNominal.HeaderText = "Nominal Token";
            this.columnHeaderNominal.Name = "columnHeaderNominal";
            this.columnHeaderNominal.ReadOnly = true;
            this.columnHeaderNominal.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // columnHeaderReplace
            // 
            this.columnHeaderReplace.HeaderText = "Replacement";
            this.columnHeaderReplace.MaxDropDownItems = 100;
            this.columnHeaderReplace.Name = "columnHeaderReplace";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(14, 419);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(106, 13);
            this.label4.TabIndex = 28;
            this.label4.Text = "Weight: (default 100)";
            // 
            // numericUpDownWeight
            // 
            this.numericUpDownWeight.Location = new System.Drawing.Point(17, 444);
            this.numericUpDownWeight.Name = "numericUpDownWeight";
            this.numericUpDownWeight.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownWeight.TabIndex = 6;
            this.numericUpDownWeight.ValueChanged += new System.EventHandler(this.numericUpDownWeight_ValueChanged);
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new System.Drawing.Point(13, 15);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(98, 17);
            this.checkBoxEnable.TabIndex = 29;
            this.checkBoxEnable.Text = "Enable this rule";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // PropertiesFormNodeTokenCombRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.ClientSize = new System.Drawing.Size(324, 499);
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.numericUpDownWeight);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.dataGridViewActions);
            this.Controls.Add(this.listViewConditions);
            this.Controls.Add(this.buttonConditionAdd);
            this.Controls.Add(this.buttonConditionEdit);
            this.Controls.Add(this.buttonConditionDelete);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.rangeBarSensitivity);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeTokenCombRule";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewActions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWeight)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
