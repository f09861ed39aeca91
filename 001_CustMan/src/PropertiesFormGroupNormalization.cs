using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan.Properties;
namespace FendeVel.CustMan
{
	/// <summary>
	/// GroupNormalization has no editable settings on this page, so loading, read-only mode and
	/// applying do nothing.
	/// </summary>
	public class PropertiesFormGroupNormalization : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components;
		private GroupNormalization group = null;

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
			this.SuspendLayout();
			// 
			// PropertiesFormGroupNormalization
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(50, 50);
			this.ClientSize = new System.Drawing.Size(142, 147);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormGroupNormalization";
			this.Text = "PropertiesFormGroupNormalization";
			this.ResumeLayout(false);

		}

		/// <summary>Gets the internal group via <see cref="PropertiesFormBase.GetObject"/>.</summary>
		/// <returns>The <c>GroupNormalization</c> object</returns>
		public override object GetObject()
		{
			return group;
		}

		/// <summary>Initializes a new instance of the <see cref="PropertiesFormGroupNormalization">PropertiesForms</see> class.</summary>
		/// <param name="g">The GroupNormalization definition group</param>
		public PropertiesFormGroupNormalization(GroupNormalization g)
			: base()
		{
			// Controls are built before the group is stored. The group stays null until this
			// constructor finishes.
			InitializeComponent();

			group = g;
		}

		/// <summary>Loads the properties form.</summary>
		/// <param name="isreadonly">Makes the form read-only</param>
		public override void LoadProperties(bool isreadonly)
		{
		}

		/// <summary>Makes the form read-only</summary>
		public override void SetReadOnly()
		{
		}

		/// <summary>Validates any changes made to the form.</summary>
		public override void ValidateChanges()
		{
			// There is nothing to check, so the page always reports success.
			this.OnValidationSuccess();
		}

		/// <summary>Applies all changes to the form.</summary>
		public override void ApplyProperties()
		{
		}
	}
}
