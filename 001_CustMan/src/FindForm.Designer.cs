namespace FendeVel.CustMan
{
    partial class FindForm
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
            this.listViewGroupLoaded = new System.Windows.Forms.ListViewGroup("Loaded locales", System.Windows.Forms.HorizontalAlignment.Left);
            this.listViewGroupNotLoaded = new System.Windows.Forms.ListViewGroup("Locales not loaded", System.Windows.Forms.HorizontalAlignment.Left);
            this.labelInfo = new System.Windows.Forms.Label();
            this.listViewUsers = new System.Windows.Forms.ListView();
            this.columnHeaderLocale = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDatatype = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDefinition = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // labelInfo
            // 
            this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelInfo.Location = new System.Drawing.Point(0, 0);
            this.labelInfo.Name = "labelInfo";
            this.labelInfo.Padding = new System.Windows.Forms.Padding(3);
            this.labelInfo.Size = new System.Drawing.Size(484, 36);
            this.labelInfo.TabIndex = 0;
            this.labelInfo.Text = "The file is used by these definitions:";
            // 
            // listViewUsers
            // 
            this.listViewUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderLocale,
            this.columnHeaderDatatype,
            this.columnHeaderType,
            this.columnHeaderDefinition});
            this.listViewUsers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewUsers.FullRowSelect = true;
            this.listViewUsers.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            this.listViewGroupLoaded,
            this.listViewGroupNotLoaded});
            this.listViewUsers.HideSelection = false;
            this.listViewUsers.Location = new System.Drawing.Point(0, 36);
            this.listViewUsers.MultiSelect = false;
            this.listViewUsers.Name = "listViewUsers";
            this.listViewUsers.Size = new System.Drawing.Size(484, 226);
            this.listViewUsers.TabIndex = 1;
            this.listViewUsers.UseCompatibleStateImageBehavior = false;
            this.listViewUsers.View = System.Windows.Forms.View.Details;
            this.listViewUsers.DoubleClick += new System.EventHandler(this.OnDoubleClickListViewUsers);
            // 
            // columnHeaderLocale
            // 
            this.columnHeaderLocale.Text = "Locale";
            this.columnHeaderLocale.Width = 140;
            // 
            // columnHeaderDatatype
            // 
            this.columnHeaderDatatype.Text = "Data Type";
            this.columnHeaderDatatype.Width = 100;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Definition Type";
            this.columnHeaderType.Width = 110;
            // 
            // columnHeaderDefinition
            // 
            this.columnHeaderDefinition.Text = "Definition";
            this.columnHeaderDefinition.Width = 120;
            // 
            // FindForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 262);
            this.Controls.Add(this.listViewUsers);
            this.Controls.Add(this.labelInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MinimumSize = new System.Drawing.Size(300, 150);
            this.Name = "FindForm";
            this.ShowInTaskbar = false;
            this.Text = "Find usage";
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labelInfo;
        private System.Windows.Forms.ListView listViewUsers;
        private System.Windows.Forms.ColumnHeader columnHeaderLocale;
        private System.Windows.Forms.ColumnHeader columnHeaderDatatype;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderDefinition;
        private System.Windows.Forms.ListViewGroup listViewGroupLoaded;
        private System.Windows.Forms.ListViewGroup listViewGroupNotLoaded;
    }
}
