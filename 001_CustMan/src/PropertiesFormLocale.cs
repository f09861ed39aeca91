/*
 * Shows a locale's facts in one label, with nothing to edit. LoadProperties rebuilds the text from
 * the locale's getters on every call. SetReadOnly and ApplyProperties do nothing, and
 * ValidateChanges always reports success, so the host never waits on this page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	/// <summary>
	/// The locale's ISO name, description, type, parent and whether it is read-only, as information only.
	/// </summary>
	public class PropertiesFormLocale : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelInfo;

		// Instance
		private Locale locale;

		#region PropertiesFormBase
		public override object GetObject()
		{
			return locale;
		}

		public PropertiesFormLocale(Locale l)
		{
			InitializeComponent();

			locale = l;
		}

		public override void LoadProperties(bool isreadonly)
		{
			// A locale without a parent shows the resource text for none instead of a description.
			Locale parent = locale.GetParent();
			// The five lines are joined with \n, and the label is AutoSize, so it grows to show
			// them all.
			this.labelInfo.Text = "ISO name: " + locale.GetISOName()
				+ "\nDescription: " + locale.GetDescription()
				+ "\nType: " + Program.GetEnumDescription(locale.GetLocaleType())
				+ "\nParent: " + (parent == null ? Properties.Resources.TreeItem_None : parent.GetDescription())
				+ "\nRead-only: " + (locale.GetIsReadOnly() ? "Yes" : "No");
		}

		public override void SetReadOnly()
		{
		}

		public override void ValidateChanges()
		{
			OnValidationSuccess();
		}

		public override void ApplyProperties()
		{
		}
		#endregion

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
			this.labelInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.Location = new System.Drawing.Point(10, 12);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(55, 13);
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = "ISO name:";
			// 
			// PropertiesFormLocale
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(100, 80);
			this.ClientSize = new System.Drawing.Size(200, 90);
			this.Controls.Add(this.labelInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormLocale";
			this.Text = "Locale";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
