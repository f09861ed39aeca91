/*
 * Lets the user reorder a node's gender tokens with Up and Down buttons. LoadProperties copies the
 * node's order into the list box, and each button click moves the selected entry one place.
 * ApplyProperties writes the whole list back as a new List and reports the node as changed, so
 * nothing reaches the node before then. Validation always succeeds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	/// <summary>
	/// Summary description for PropertiesFormNodeGenderTokenOrder.
	/// </summary>
	public class PropertiesFormNodeGenderTokenOrder : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTokens;
		private System.Windows.Forms.ListBox listBoxTokens;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDown;

		// Instance
		private DefNodeGenderTokenOrder node;

		#region PropertiesFormBase
		public override object GetObject()
		{
			return node;
		}

		public PropertiesFormNodeGenderTokenOrder(DefNodeGenderTokenOrder n)
		{
			InitializeComponent();

			node = n;
		}

		public override void LoadProperties(bool isreadonly)
		{
			this.listBoxTokens.Items.Clear();
			foreach (string token in node.GetTokenOrder())
			{
				this.listBoxTokens.Items.Add(token);
			}
		}

		public override void SetReadOnly()
		{
			// Disabling the buttons is enough for read-only, because the list offers no other way
			// to edit.
			this.buttonUp.Enabled = false;
			this.buttonDown.Enabled = false;
		}

		public override void ValidateChanges()
		{
			OnValidationSuccess();
		}

		public override void ApplyProperties()
		{
			List<string> order = new List<string>();
			foreach (string token in this.listBoxTokens.Items)
			{
				order.Add(token);
			}
			node.SetTokenOrder(order);

			OnObjectChanged(node);
		}
		#endregion

		private void OnClickButtonUp(object sender, System.EventArgs e)
		{
			MoveSelected(-1);
		}

		private void OnClickButtonDown(object sender, System.EventArgs e)
		{
			MoveSelected(1);
		}

		private void MoveSelected(int by)
		{
			int index = this.listBoxTokens.SelectedIndex;
			// Impossible moves do nothing: no selection (-1), Up on the first entry (0 - 1 = -1),
			// or Down on the last entry (index + 1 equals Count).
			if (index < 0 || index + by < 0 || index + by >= this.listBoxTokens.Items.Count)
			{
				return;
			}
			object token = this.listBoxTokens.Items[index];
			// Removing before inserting gives the right target. In a, b, c, d, e, moving c (index
			// 2) down removes it and inserts it at 3, giving a, b, d, c, e.
			this.listBoxTokens.Items.RemoveAt(index);
			this.listBoxTokens.Items.Insert(index + by, token);
			// Reselecting the moved entry lets repeated clicks keep moving it.
			this.listBoxTokens.SelectedIndex = index + by;
			ValidateChanges();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelTokens = new System.Windows.Forms.Label();
			this.listBoxTokens = new System.Windows.Forms.ListBox();
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDown = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelTokens
			// 
			this.labelTokens.AutoSize = true;
			this.labelTokens.Location = new System.Drawing.Point(9, 12);
			this.labelTokens.Name = "labelTokens";
			this.labelTokens.Size = new System.Drawing.Size(66, 13);
			this.labelTokens.TabIndex = 0;
			this.labelTokens.Text = "Token order:";
			// 
			// listBoxTokens
			// 
			this.listBoxTokens.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.listBoxTokens.Location = new System.Drawing.Point(12, 28);
			this.listBoxTokens.Name = "listBoxTokens";
			this.listBoxTokens.Size = new System.Drawing.Size(140, 108);
			this.listBoxTokens.TabIndex = 1;
			// 
			// buttonUp
			// 
			this.buttonUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonUp.Location = new System.Drawing.Point(158, 28);
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.Size = new System.Drawing.Size(60, 23);
			this.buttonUp.TabIndex = 2;
			this.buttonUp.Text = "Up";
			this.buttonUp.UseVisualStyleBackColor = true;
			this.buttonUp.Click += new System.EventHandler(this.OnClickButtonUp);
			// 
			// buttonDown
			// 
			this.buttonDown.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.buttonDown.Location = new System.Drawing.Point(158, 57);
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.Size = new System.Drawing.Size(60, 23);
			this.buttonDown.TabIndex = 3;
			this.buttonDown.Text = "Down";
			this.buttonDown.UseVisualStyleBackColor = true;
			this.buttonDown.Click += new System.EventHandler(this.OnClickButtonDown);
			// 
			// PropertiesFormNodeGenderTokenOrder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(200, 140);
			this.ClientSize = new System.Drawing.Size(230, 150);
			this.Controls.Add(this.buttonDown);
			this.Controls.Add(this.buttonUp);
			this.Controls.Add(this.listBoxTokens);
			this.Controls.Add(this.labelTokens);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeGenderTokenOrder";
			this.Text = "Gender Token Order";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
