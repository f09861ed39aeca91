/*
 * Edits a definition note's title and text in two text boxes. Both boxes share OnTextChanged,
 * which reruns validation, and validation always succeeds, so an empty title or text is accepted.
 * ApplyProperties writes the title and then the text back as the note's comment, and raises
 * OnObjectChanged with the note.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	/// <summary>
	/// A note of a definition: its title and its text.
	/// </summary>
	public class PropertiesFormNote : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.TextBox textBoxTitle;
		private System.Windows.Forms.Label labelText;
		private System.Windows.Forms.TextBox textBoxText;

		// Instance
		private Note note;

		#region PropertiesFormBase
		public override object GetObject()
		{
			return note;
		}

		public PropertiesFormNote(Note n)
		{
			InitializeComponent();

			note = n;
		}

		public override void LoadProperties(bool isreadonly)
		{
			this.textBoxTitle.Text = note.GetTitle();
			// The multiline text box holds the note's comment; ApplyProperties writes it back
			// through SetComment.
			this.textBoxText.Text = note.GetComment();
		}

		public override void SetReadOnly()
		{
			// ReadOnly keeps both texts selectable and copyable while blocking edits.
			this.textBoxTitle.ReadOnly = true;
			this.textBoxText.ReadOnly = true;
		}

		public override void ValidateChanges()
		{
			OnValidationSuccess();
		}

		public override void ApplyProperties()
		{
			note.SetTitle(this.textBoxTitle.Text);
			note.SetComment(this.textBoxText.Text);

			OnObjectChanged(note);
		}
		#endregion

		private void OnTextChanged(object sender, System.EventArgs e)
		{
			// Shared by both text boxes; it still goes through ValidateChanges so the base's
			// validation events fire on every edit.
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
			this.labelTitle = new System.Windows.Forms.Label();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.labelText = new System.Windows.Forms.Label();
			this.textBoxText = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.AutoSize = true;
			this.labelTitle.Location = new System.Drawing.Point(9, 12);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(30, 13);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.Text = "Title:";
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxTitle.Location = new System.Drawing.Point(12, 28);
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.Size = new System.Drawing.Size(216, 20);
			this.textBoxTitle.TabIndex = 1;
			this.textBoxTitle.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// labelText
			// 
			this.labelText.AutoSize = true;
			this.labelText.Location = new System.Drawing.Point(9, 56);
			this.labelText.Name = "labelText";
			this.labelText.Size = new System.Drawing.Size(31, 13);
			this.labelText.TabIndex = 2;
			this.labelText.Text = "Text:";
			// 
			// textBoxText
			// 
			this.textBoxText.AcceptsReturn = true;
			this.textBoxText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxText.Location = new System.Drawing.Point(12, 72);
			this.textBoxText.Multiline = true;
			this.textBoxText.Name = "textBoxText";
			this.textBoxText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxText.Size = new System.Drawing.Size(216, 96);
			this.textBoxText.TabIndex = 3;
			this.textBoxText.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// PropertiesFormNote
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(150, 150);
			this.ClientSize = new System.Drawing.Size(240, 180);
			this.Controls.Add(this.textBoxText);
			this.Controls.Add(this.labelText);
			this.Controls.Add(this.textBoxTitle);
			this.Controls.Add(this.labelTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNote";
			this.Text = "Note";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
