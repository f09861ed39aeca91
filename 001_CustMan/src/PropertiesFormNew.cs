using System;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	/// <summary>
	/// The base of an editor that either shows an object or, in a PropertiesPopupForm, makes a new one:
	/// the OK and Cancel buttons of the popup (OK applies, and closes once the object is made).
	/// </summary>
	public abstract class PropertiesFormNew : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;

		// True until the new object is made
		protected bool isnew;

		protected PropertiesFormNew(bool adding)
		{
			InitializeComponent();

			// Only an editor that is making a new object shows OK and Cancel.
			isnew = adding;
			this.buttonOK.Visible = adding;
			this.buttonCancel.Visible = adding;
		}

		public override void SetReadOnly()
		{
			this.buttonOK.Visible = false;
			this.buttonCancel.Visible = false;
		}

		// Signals the result of the derived editor's check: null when it passed.
		protected void ShowValidation(string error)
		{
			if (error == null)
			{
				OnValidationSuccess();
			}
			else
			{
				OnValidationFailed(error);
			}
			// OK stays disabled while the last check failed. PressOK then also ignores Enter.
			this.buttonOK.Enabled = error == null;
		}

		// Enter: in a box that takes lines it adds a line, elsewhere it presses OK
		public override void ClickOKButton()
		{
			TextBox box = this.ActiveControl as TextBox;
			// A box with AcceptsReturn keeps Enter for a new line.
			if (box == null || !box.AcceptsReturn)
			{
				PressOK();
			}
		}

		private void PressOK()
		{
			// OK does nothing when an existing object is shown, or while the check fails.
			if (!isnew || !this.buttonOK.Enabled)
			{
				return;
			}
			ApplyProperties();
			// isnew is cleared once the new object is made. While it is still set, the popup stays
			// open.
			if (!isnew)
			{
				// closes the modal popup
				this.ParentForm.DialogResult = DialogResult.OK;
			}
		}

		public override void ClickCancelButton()
		{
			this.ParentForm.DialogResult = DialogResult.Cancel;
		}

		private void OnClickButtonOK(object sender, EventArgs e)
		{
			PressOK();
		}

		private void OnClickButtonCancel(object sender, EventArgs e)
		{
			ClickCancelButton();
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
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonOK.Location = new System.Drawing.Point(82, 167);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(70, 23);
			this.buttonOK.TabIndex = 10;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OnClickButtonOK);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.buttonCancel.Location = new System.Drawing.Point(158, 167);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(70, 23);
			this.buttonCancel.TabIndex = 11;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			this.buttonCancel.Click += new System.EventHandler(this.OnClickButtonCancel);
			// 
			// PropertiesFormNew
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(150, 150);
			this.ClientSize = new System.Drawing.Size(240, 200);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNew";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
