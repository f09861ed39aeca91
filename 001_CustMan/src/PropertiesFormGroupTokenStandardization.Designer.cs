using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
namespace FendeVel.CustMan
{
	partial class PropertiesFormGroupTokenStandardization
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// UsedByDef check box.
		/// </summary>
		private CheckBox checkBoxUsed;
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
			this.checkBoxUsed = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBoxUsed
			// 
			this.checkBoxUsed.AutoSize = true;
			this.checkBoxUsed.Location = new System.Drawing.Point(12, 12);
			this.checkBoxUsed.Name = "checkBoxUsed";
			this.checkBoxUsed.Size = new System.Drawing.Size(110, 17);
			this.checkBoxUsed.TabIndex = 0;
			this.checkBoxUsed.Text = "Used within definition";
			this.checkBoxUsed.UseVisualStyleBackColor = true;
			this.checkBoxUsed.CheckedChanged += new System.EventHandler(this.OnCheckChangedUsedByDef);
			// 
			// PropertiesFormGroupTokenStandardization
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(160, 149);
			this.Controls.Add(this.checkBoxUsed);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormGroupTokenStandardization";
			this.Text = "Token Standardization Group";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
