using System;
using System.Collections.Generic;

using System.Windows.Forms;

namespace FendeVel.CustMan
{
    public partial class PropertiesFormNodeDefinitionGender
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.listViewGenderValues = new FendeVel.Controls.ListViewEx();
            this.columnValue = new System.Windows.Forms.ColumnHeader();
            this.columnDescription = new System.Windows.Forms.ColumnHeader();
            this.columnDefault = new System.Windows.Forms.ColumnHeader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // buttonEdit
            // 
            this.buttonEdit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonEdit.FlatAppearance.BorderSize = 0;
            this.buttonEdit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonEdit.Image = FendeVel.CustMan.Properties.Resources.Edit2;
            this.buttonEdit.Location = new System.Drawing.Point(262, 32);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(25, 23);
            this.buttonEdit.TabIndex = 2;
            this.toolTip1.SetToolTip(this.buttonEdit, "Edit the selected gender value");
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.OnClickButtonEditValue);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonDelete.FlatAppearance.BorderSize = 0;
            this.buttonDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDelete.Image = FendeVel.CustMan.Properties.Resources.delete_enable;
            this.buttonDelete.Location = new System.Drawing.Point(262, 52);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(25, 23);
            this.buttonDelete.TabIndex = 3;
            this.toolTip1.SetToolTip(this.buttonDelete, "Delete the selected gender value");
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.OnClickButtonDeleteValue);
            // 
            // buttonAdd
            // 
            this.buttonAdd.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonAdd.FlatAppearance.BorderSize = 0;
            this.buttonAdd.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonAdd.Image = FendeVel.CustMan.Properties.Resources.Add_enable;
            this.buttonAdd.Location = new System.Drawing.Point(262, 12);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(25, 23);
            this.buttonAdd.TabIndex = 1;
            this.toolTip1.SetToolTip(this.buttonAdd, "Add a gender value");
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.OnClickButtonAddValue);
            // 
            // listViewGenderValues
            // 
            this.listViewGenderValues.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.listViewGenderValues.CheckBoxes = true;
            this.listViewGenderValues.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnDefault,
            this.columnValue,
            this.columnDescription});
            this.listViewGenderValues.FullRowSelect = true;
            this.listViewGenderValues.Location = new System.Drawing.Point(10, 12);
            this.listViewGenderValues.MultiSelect = false;
            this.listViewGenderValues.Name = "listViewGenderValues";
            this.listViewGenderValues.Size = new System.Drawing.Size(246, 106);
            this.listViewGenderValues.TabIndex = 0;
            this.listViewGenderValues.UseCompatibleStateImageBehavior = false;
            this.listViewGenderValues.View = System.Windows.Forms.View.Details;
            this.listViewGenderValues.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedGenderValues);
            this.listViewGenderValues.DoubleClick += new System.EventHandler(this.OnDoubleClickGenderValues);
            this.listViewGenderValues.ItemCheck += new ItemCheckEventHandler(this.OnCheckChangingGenderValue);
            this.listViewGenderValues.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDownGenderValues);
            // 
            // columnDefault
            // 
            this.columnDefault.Text = "Default";
            this.columnDefault.Width = 47;
            // 
            // columnValue
            // 
            this.columnValue.Text = "Value";
            this.columnValue.Width = 83;
            // 
            // columnDescription
            // 
            this.columnDescription.Text = "Description";
            this.columnDescription.Width = 93;

            // 
            // PropertiesFormNodeDefinitionGender
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.ClientSize = new System.Drawing.Size(297, 130);
            this.Controls.Add(this.buttonEdit);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonAdd);
            this.Controls.Add(this.listViewGenderValues);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeDefinitionGender";
            this.Text = "Gender Definition";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.ResumeLayout(false);

        }

        #endregion

        private Button buttonEdit;
        private Button buttonDelete;
        private Button buttonAdd;
        private Controls.ListViewEx listViewGenderValues;
        private ColumnHeader columnValue;
        private ColumnHeader columnDescription;
        private ColumnHeader columnDefault;
        private ToolTip toolTip1;
    }
}
