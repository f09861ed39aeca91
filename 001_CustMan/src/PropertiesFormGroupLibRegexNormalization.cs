/*
 * Edits one on/off setting of a GroupLibRegexNormalization through a single check box. The
 * constructor builds the control and then stores the group. LoadProperties copies the group's flag
 * into the box, and ApplyProperties writes the box back. Toggling the box only re-runs
 * ValidateChanges, which always reports success.
 */
using System;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan.Properties;


namespace FendeVel.CustMan
{
	public class PropertiesFormGroupLibRegexNormalization : PropertiesFormBase
	{
		#region Fields (2)

		private System.Windows.Forms.CheckBox checkBoxRemoveEmptyWords;
		private FendeVel.BlueFusionPP.GroupLibRegexNormalization group = null;

		#endregion Fields

		#region Public Methods

		/// <summary>Gets the internal group via <see cref="PropertiesFormBase.GetObject"/>.</summary>
		/// <returns>The definition group object</returns>
		public override object GetObject()
		{
			return group;
		}

		#endregion Public Methods

		#region Constructors (1)

		/// <summary>Initializes a new instance of the PropertiesFormGroupLibRegexNormalization class.</summary>
		/// <param name="g">The definition group</param>
		public PropertiesFormGroupLibRegexNormalization(FendeVel.BlueFusionPP.GroupLibRegexNormalization g)
			: base()
		{
			InitializeComponent();

			// The group is stored after the control exists, and it is not read until
			// LoadProperties. A null g would make LoadProperties and ApplyProperties throw.
			group = g;
		}

		#endregion Constructors

		/// <summary>Loads the properties form.</summary>
		/// <param name="isreadonly">Makes the form read-only</param>
		public override void LoadProperties(bool isreadonly)
		{
			// The isreadonly argument is ignored here; read-only mode comes only from SetReadOnly.
			checkBoxRemoveEmptyWords.Checked = group.GetRemoveEmptyWords();
		}

		/// <summary>Makes the form read-only</summary>
		public override void SetReadOnly()
		{
			// With AutoCheck off, clicks no longer toggle the box, but it stays enabled and looks
			// normal.
			checkBoxRemoveEmptyWords.AutoCheck = false;
		}

		/// <summary>Validates any changes made to the form.</summary>
		public override void ValidateChanges()
		{
			this.OnValidationSuccess();
		}

		/// <summary>Applies all changes to the form.</summary>
		public override void ApplyProperties()
		{
			// This is the only place the group is modified, so edits stay on the form until apply.
			group.SetRemoveEmptyWords(checkBoxRemoveEmptyWords.Checked);
		}

		#region Control Event Handling Code

		private void OnCheckChangedRemoveEmptyWords(object sender, EventArgs e)
		{
			this.ValidateChanges();
		}

		#endregion Control Event Handling Code



		private System.ComponentModel.IContainer components;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.checkBoxRemoveEmptyWords = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBoxRemoveEmptyWords
			// 
			this.checkBoxRemoveEmptyWords.AutoSize = true;
			this.checkBoxRemoveEmptyWords.Location = new System.Drawing.Point(10, 10);
			this.checkBoxRemoveEmptyWords.Name = "checkBoxRemoveEmptyWords";
			this.checkBoxRemoveEmptyWords.Size = new System.Drawing.Size(100, 17);
			this.checkBoxRemoveEmptyWords.TabIndex = 3;
			this.checkBoxRemoveEmptyWords.Text = "Remove empty normalized words from further consideration";
			this.checkBoxRemoveEmptyWords.UseVisualStyleBackColor = true;
			this.checkBoxRemoveEmptyWords.CheckedChanged += new System.EventHandler(this.OnCheckChangedRemoveEmptyWords);
			// 
			// PropertiesFormGroupLibRegexNormalization
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(50, 50);
			this.ClientSize = new System.Drawing.Size(50, 50);
			this.Controls.Add(this.checkBoxRemoveEmptyWords);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormGroupLibRegexNormalization";
			this.Text = "Normalization Regex Group";
			this.ResumeLayout(false);

		}
	}
}
