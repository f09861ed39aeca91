/*
 * Edits a match score threshold node through one NumericUpDown. LoadProperties shows the stored
 * threshold capped at 100, validation always succeeds because the spinner bounds the input, and
 * ApplyProperties writes the spinner value back as an unsigned integer and raises OnObjectChanged
 * with the node.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	/// <summary>
	/// Summary description for PropertiesFormNodeMatchScoreThreshold.
	/// </summary>
	public class PropertiesFormNodeMatchScoreThreshold : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelThreshold;
		private System.Windows.Forms.NumericUpDown numericUpDownThreshold;

		// Instance
		private DefNodeMatchScoreThreshold node;

		#region PropertiesFormBase
		public override object GetObject()
		{
			return node;
		}

		public PropertiesFormNodeMatchScoreThreshold(DefNodeMatchScoreThreshold n)
		{
			InitializeComponent();

			node = n;
		}

		public override void LoadProperties(bool isreadonly)
		{
			// The NumericUpDown keeps its default Maximum of 100, and assigning a larger Value
			// would throw; a stored 250 shows as 100 and is saved as 100 on apply.
			this.numericUpDownThreshold.Value = Math.Min(node.GetThreshold(), 100);
		}

		public override void SetReadOnly()
		{
			this.numericUpDownThreshold.ReadOnly = true;
			// ReadOnly only blocks typing; a zero Increment also stops the arrow buttons from
			// changing the value.
			this.numericUpDownThreshold.Increment = 0;
		}

		public override void ValidateChanges()
		{
			OnValidationSuccess();
		}

		public override void ApplyProperties()
		{
			// The spinner's default range is 0 to 100 with no decimals, so the decimal always fits
			// the uint cast.
			node.SetThreshold((uint)this.numericUpDownThreshold.Value);

			OnObjectChanged(node);
		}
		#endregion

		private void OnValueChangedThreshold(object sender, System.EventArgs e)
		{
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
			this.labelThreshold = new System.Windows.Forms.Label();
			this.numericUpDownThreshold = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).BeginInit();
			this.SuspendLayout();
			// 
			// labelThreshold
			// 
			this.labelThreshold.AutoSize = true;
			this.labelThreshold.Location = new System.Drawing.Point(9, 12);
			this.labelThreshold.Name = "labelThreshold";
			this.labelThreshold.Size = new System.Drawing.Size(83, 13);
			this.labelThreshold.TabIndex = 0;
			this.labelThreshold.Text = "Score threshold:";
			// 
			// numericUpDownThreshold
			// 
			this.numericUpDownThreshold.Location = new System.Drawing.Point(12, 28);
			this.numericUpDownThreshold.Name = "numericUpDownThreshold";
			this.numericUpDownThreshold.Size = new System.Drawing.Size(60, 20);
			this.numericUpDownThreshold.TabIndex = 1;
			this.numericUpDownThreshold.ValueChanged += new System.EventHandler(this.OnValueChangedThreshold);
			// 
			// PropertiesFormNodeMatchScoreThreshold
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(100, 60);
			this.ClientSize = new System.Drawing.Size(160, 60);
			this.Controls.Add(this.numericUpDownThreshold);
			this.Controls.Add(this.labelThreshold);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeMatchScoreThreshold";
			this.Text = "Match Score Threshold";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownThreshold)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
