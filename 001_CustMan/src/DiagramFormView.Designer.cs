namespace FendeVel.CustMan
{
	partial class DiagramFormView
	{
		#region Windows Form Designer generated code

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
			
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolStrip2 = new System.Windows.Forms.ToolStrip();
			this.toolStripButtonAddNote = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripButtonToggleGrid = new System.Windows.Forms.ToolStripButton();
			this.toolStripComboBoxZoom = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripButtonHold = new System.Windows.Forms.ToolStripButton();
			this.toolStripButtonLayout = new System.Windows.Forms.ToolStripButton();
			this.contextMenuStripNode = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuItemInsertNode = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuItemRemove = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuItemMoveUp = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuItemMoveDown = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuItemColorNode = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.contextMenuStripGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.contextMenuItemInsertGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuItemExpand = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuItemCollapse = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuItemColorGroup = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripContainer2 = new System.Windows.Forms.ToolStripContainer();
			this.contextMenuStripNote = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.propertiesToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuItemEditFile = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.contextMenuItemEditFileName = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip2.SuspendLayout();
			this.contextMenuStripNode.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
			this.contextMenuStripGroup.SuspendLayout();
			this.toolStripContainer2.TopToolStripPanel.SuspendLayout();
			this.toolStripContainer2.SuspendLayout();
			this.contextMenuStripNote.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip2
			// 
			this.toolStrip2.Dock = System.Windows.Forms.DockStyle.None;
			this.toolStrip2.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonAddNote,
            this.toolStripSeparator2,
            this.toolStripButtonToggleGrid,
            this.toolStripComboBoxZoom,
            this.toolStripButtonHold,
            this.toolStripButtonLayout});
			this.toolStrip2.Location = new System.Drawing.Point(0, 0);
			this.toolStrip2.Name = "toolStrip2";
			this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.toolStrip2.Size = new System.Drawing.Size(394, 25);
			this.toolStrip2.Stretch = true;
			this.toolStrip2.TabIndex = 0;
			this.toolStrip2.Text = "toolStrip2";
			// 
			// toolStripButtonAddNote
			// 
			this.toolStripButtonAddNote.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonAddNote.Image = global::FendeVel.CustMan.Properties.Resources.note;
			this.toolStripButtonAddNote.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonAddNote.Name = "toolStripButtonAddNote";
			this.toolStripButtonAddNote.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonAddNote.Text = "Add note";
			this.toolStripButtonAddNote.ToolTipText = "Add a note";
			this.toolStripButtonAddNote.Click += new System.EventHandler(this.OnClickNote);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
			// 
			// toolStripButtonToggleGrid
			// 
			this.toolStripButtonToggleGrid.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripButtonToggleGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonToggleGrid.Image = global::FendeVel.CustMan.Properties.Resources.ShowGrid;
			this.toolStripButtonToggleGrid.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonToggleGrid.Name = "toolStripButtonToggleGrid";
			this.toolStripButtonToggleGrid.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonToggleGrid.Text = "Toggle Grid";
			this.toolStripButtonToggleGrid.ToolTipText = "Toggle grid display";
			this.toolStripButtonToggleGrid.Click += new System.EventHandler(this.OnClickToolbarToggleGrid);
			// 
			// toolStripComboBoxZoom
			// 
			this.toolStripComboBoxZoom.AutoSize = false;
			this.toolStripComboBoxZoom.Items.AddRange(new object[] {
            "10%",
            "25%",
            "50%",
            "75%",
            "100%",
            "150%",
            "200%",
            "300%",
            "400%"});
			this.toolStripComboBoxZoom.Name = "toolStripComboBoxZoom";
			this.toolStripComboBoxZoom.Size = new System.Drawing.Size(60, 23);
			this.toolStripComboBoxZoom.Text = "100%";
			this.toolStripComboBoxZoom.ToolTipText = "Change zoom level";
			this.toolStripComboBoxZoom.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedZoom);
			this.toolStripComboBoxZoom.TextUpdate += new System.EventHandler(this.OnTextChangedZoom);
			this.toolStripComboBoxZoom.Validating += new System.ComponentModel.CancelEventHandler(this.OnValidatingZoom);
			this.toolStripComboBoxZoom.Validated += new System.EventHandler(this.OnValidatedZoom);
			// 
			// toolStripButtonHold
			// 
			this.toolStripButtonHold.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonHold.Image = global::FendeVel.CustMan.Properties.Resources.diagram_hold;
			this.toolStripButtonHold.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonHold.Name = "toolStripButtonHold";
			this.toolStripButtonHold.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonHold.Text = "Hold the diagram";
			this.toolStripButtonHold.Click += new System.EventHandler(this.OnClickToolbarHoldDiagram);
			// 
			// toolStripButtonLayout
			// 
			this.toolStripButtonLayout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButtonLayout.Image = global::FendeVel.CustMan.Properties.Resources.autolayout;
			this.toolStripButtonLayout.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButtonLayout.Name = "toolStripButtonLayout";
			this.toolStripButtonLayout.Size = new System.Drawing.Size(23, 22);
			this.toolStripButtonLayout.Text = "Return the diagram to a default layout";
			// 
			// contextMenuStripNode
			// 
			this.contextMenuStripNode.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemInsertNode,
            this.contextMenuItemRemove,
            this.contextMenuItemMoveUp,
            this.contextMenuItemMoveDown,
            this.toolStripSeparator1,
            this.contextMenuItemEditFile,
            this.toolStripSeparator4,
            this.contextMenuItemColorNode,
            this.propertiesToolStripMenuItem});
			this.contextMenuStripNode.Name = "contextMenuStrip1";
			this.contextMenuStripNode.Size = new System.Drawing.Size(153, 192);
			this.contextMenuStripNode.Opening += new System.ComponentModel.CancelEventHandler(this.OnOpeningContextNode);
			// 
			// contextMenuItemInsertNode
			// 
			this.contextMenuItemInsertNode.Image = global::FendeVel.CustMan.Properties.Resources.Add_enable;
			this.contextMenuItemInsertNode.Name = "contextMenuItemInsertNode";
			this.contextMenuItemInsertNode.Size = new System.Drawing.Size(152, 22);
			this.contextMenuItemInsertNode.Text = "Insert new [X]";
			this.contextMenuItemInsertNode.Click += new System.EventHandler(this.OnClickContextMenuItemNodeInsert);
			// 
			// contextMenuItemRemove
			// 
			this.contextMenuItemRemove.Image = global::FendeVel.CustMan.Properties.Resources.delete_enable;
			this.contextMenuItemRemove.Name = "contextMenuItemRemove";
			this.contextMenuItemRemove.Size = new System.Drawing.Size(152, 22);
			this.contextMenuItemRemove.Text = "Remove";
			this.contextMenuItemRemove.Click += new System.EventHandler(this.OnClickContextMenuItemNodeRemove);
			// 
			// contextMenuItemMoveUp
			// 
			this.contextMenuItemMoveUp.Image = global::FendeVel.CustMan.Properties.Resources.up_enable;
			this.contextMenuItemMoveUp.Name = "contextMenuItemMoveUp";
			this.contextMenuItemMoveUp.Size = new System.Drawing.Size(152, 22);
			this.contextMenuItemMoveUp.Text = "Move up";
			this.contextMenuItemMoveUp.Click += new System.EventHandler(this.OnClickContextMenuItemNodeMoveUp);
			// 
			// contextMenuItemMoveDown
			// 
			this.contextMenuItemMoveDown.Image = global::FendeVel.CustMan.Properties.Resources.down_enable;
			this.contextMenuItemMoveDown.Name = "contextMenuItemMoveDown";
			this.contextMenuItemMoveDown.Size = new System.Drawing.Size(152, 22);
			this.contextMenuItemMoveDown.Text = "Move down";
			this.contextMenuItemMoveDown.Click += new System.EventHandler(this.OnClickContextMenuItemNodeMoveDown);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(149, 6);
			// 
			// contextMenuItemColorNode
			// 
			this.contextMenuItemColorNode.Image = global::FendeVel.CustMan.Properties.Resources.color_wheel;
			this.contextMenuItemColorNode.Name = "contextMenuItemColorNode";
			this.contextMenuItemColorNode.Size = new System.Drawing.Size(152, 22);
			this.contextMenuItemColorNode.Text = "Color...";
			this.contextMenuItemColorNode.Click += new System.EventHandler(this.OnClickContextMenuItemNodeColor);
			// 
			// propertiesToolStripMenuItem
			// 
			this.propertiesToolStripMenuItem.Name = "propertiesToolStripMenuItem";
			this.propertiesToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
			this.propertiesToolStripMenuItem.Text = "Properties";
			this.propertiesToolStripMenuItem.Click += new System.EventHandler(this.OnClickContextMenuItemProperties);
			// 
			// errorProvider1
			// 
			this.errorProvider1.ContainerControl = this;
			// 
			// colorDialog1
			// 
			this.colorDialog1.FullOpen = true;
			// 
			// contextMenuStripGroup
			// 
			this.contextMenuStripGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemInsertGroup,
            this.contextMenuItemExpand,
            this.contextMenuItemCollapse,
            this.toolStripSeparator3,
            this.contextMenuItemColorGroup,
            this.propertiesToolStripMenuItem1});
			this.contextMenuStripGroup.Name = "contextMenuStripGroup";
			this.contextMenuStripGroup.Size = new System.Drawing.Size(147, 120);
			this.contextMenuStripGroup.Opening += new System.ComponentModel.CancelEventHandler(this.OnOpeningContextGroup);
			// 
			// contextMenuItemInsertGroup
			// 
			this.contextMenuItemInsertGroup.Image = global::FendeVel.CustMan.Properties.Resources.Add_enable;
			this.contextMenuItemInsertGroup.Name = "contextMenuItemInsertGroup";
			this.contextMenuItemInsertGroup.Size = new System.Drawing.Size(146, 22);
			this.contextMenuItemInsertGroup.Text = "Insert new [X]";
			this.contextMenuItemInsertGroup.Click += new System.EventHandler(this.OnClickContextMenuItemGroupInsert);
			// 
			// contextMenuItemExpand
			// 
			this.contextMenuItemExpand.Image = global::FendeVel.CustMan.Properties.Resources.maximize;
			this.contextMenuItemExpand.Name = "contextMenuItemExpand";
			this.contextMenuItemExpand.Size = new System.Drawing.Size(146, 22);
			this.contextMenuItemExpand.Text = "Expand";
			this.contextMenuItemExpand.Click += new System.EventHandler(this.OnClickContextMenuItemGroupExpand);
			// 
			// contextMenuItemCollapse
			// 
			this.contextMenuItemCollapse.Image = global::FendeVel.CustMan.Properties.Resources.minimize;
			this.contextMenuItemCollapse.Name = "contextMenuItemCollapse";
			this.contextMenuItemCollapse.Size = new System.Drawing.Size(146, 22);
			this.contextMenuItemCollapse.Text = "Collapse";
			this.contextMenuItemCollapse.Click += new System.EventHandler(this.OnClickContextMenuItemGroupCollapse);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(143, 6);
			// 
			// contextMenuItemColorGroup
			// 
			this.contextMenuItemColorGroup.Image = global::FendeVel.CustMan.Properties.Resources.color_wheel;
			this.contextMenuItemColorGroup.Name = "contextMenuItemColorGroup";
			this.contextMenuItemColorGroup.Size = new System.Drawing.Size(146, 22);
			this.contextMenuItemColorGroup.Text = "Color...";
			this.contextMenuItemColorGroup.Click += new System.EventHandler(this.OnClickContextMenuItemGroupColor);
			// 
			// propertiesToolStripMenuItem1
			// 
			this.propertiesToolStripMenuItem1.Name = "propertiesToolStripMenuItem1";
			this.propertiesToolStripMenuItem1.Size = new System.Drawing.Size(146, 22);
			this.propertiesToolStripMenuItem1.Text = "Properties";
			this.propertiesToolStripMenuItem1.Click += new System.EventHandler(this.OnClickContextMenuItemProperties);
			// 
			// toolStripContainer2
			// 
			// 
			// toolStripContainer2.ContentPanel
			// 
			this.toolStripContainer2.ContentPanel.Size = new System.Drawing.Size(394, 354);
			this.toolStripContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.toolStripContainer2.Location = new System.Drawing.Point(0, 0);
			this.toolStripContainer2.Name = "toolStripContainer2";
			this.toolStripContainer2.Size = new System.Drawing.Size(394, 379);
			this.toolStripContainer2.TabIndex = 0;
			this.toolStripContainer2.Text = "toolStripContainer2";
			// 
			// toolStripContainer2.TopToolStripPanel
			// 
			this.toolStripContainer2.TopToolStripPanel.Controls.Add(this.toolStrip2);
			this.toolStripContainer2.TopToolStripPanel.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			// 
			// contextMenuStripNote
			// 
			this.contextMenuStripNote.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.propertiesToolStripMenuItem2});
			this.contextMenuStripNote.Name = "contextMenuStripNote";
			this.contextMenuStripNote.Size = new System.Drawing.Size(128, 48);
			this.contextMenuStripNote.Opening += new System.ComponentModel.CancelEventHandler(this.OnOpeningContextNote);
			// 
			// deleteToolStripMenuItem
			// 
			this.deleteToolStripMenuItem.Image = global::FendeVel.CustMan.Properties.Resources.delete_enable;
			this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
			this.deleteToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
			this.deleteToolStripMenuItem.Text = "Remove";
			this.deleteToolStripMenuItem.Click += new System.EventHandler(this.OnClickContextMenuItemNoteRemove);
			// 
			// propertiesToolStripMenuItem2
			// 
			this.propertiesToolStripMenuItem2.Name = "propertiesToolStripMenuItem2";
			this.propertiesToolStripMenuItem2.Size = new System.Drawing.Size(127, 22);
			this.propertiesToolStripMenuItem2.Text = "Properties";
			this.propertiesToolStripMenuItem2.Click += new System.EventHandler(this.OnClickContextMenuItemProperties);
			// 
			// contextMenuItemEditFile
			// 
			this.contextMenuItemEditFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextMenuItemEditFileName});
			this.contextMenuItemEditFile.Name = "contextMenuItemEditFile";
			this.contextMenuItemEditFile.Size = new System.Drawing.Size(152, 22);
			this.contextMenuItemEditFile.Text = "Edit...";
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(149, 6);
			// 
			// contextMenuItemEditFileName
			// 
			this.contextMenuItemEditFileName.Name = "contextMenuItemEditFileName";
			this.contextMenuItemEditFileName.Size = new System.Drawing.Size(152, 22);
			this.contextMenuItemEditFileName.Text = "filename";
			this.contextMenuItemEditFileName.Click += new System.EventHandler(this.contextMenuItemEditFileName_Click);
			// 
			// DiagramFormView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(394, 379);
			this.Controls.Add(this.toolStripContainer2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "DiagramFormView";
			this.Text = "Diagram";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.toolStrip2.ResumeLayout(false);
			this.toolStrip2.PerformLayout();
			this.contextMenuStripNode.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
			this.contextMenuStripGroup.ResumeLayout(false);
			this.toolStripContainer2.TopToolStripPanel.ResumeLayout(false);
			this.toolStripContainer2.TopToolStripPanel.PerformLayout();
			this.toolStripContainer2.ResumeLayout(false);
			this.toolStripContainer2.PerformLayout();
			this.contextMenuStripNote.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip2;
		private System.Windows.Forms.ToolStripComboBox toolStripComboBoxZoom;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton toolStripButtonAddNote;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripNode;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemRemove;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemInsertNode;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemMoveUp;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemMoveDown;
		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemColorNode;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private System.Windows.Forms.ToolStripButton toolStripButtonToggleGrid;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripGroup;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemExpand;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemCollapse;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemColorGroup;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripContainer toolStripContainer2;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemInsertGroup;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripNote;
		private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
		private System.Windows.Forms.ToolStripButton toolStripButtonHold;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem propertiesToolStripMenuItem2;
		public System.Windows.Forms.ToolStripButton toolStripButtonLayout;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemEditFile;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem contextMenuItemEditFileName;
	}
}
