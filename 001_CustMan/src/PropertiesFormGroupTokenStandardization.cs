using System;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	/// <summary>
	/// The control that manages the properties of a token standardization group.
	/// </summary>
	public partial class PropertiesFormGroupTokenStandardization : PropertiesFormBase
	{
		/// <summary>
		/// The group this editor shows and changes; GetObject hands it out.
		/// </summary>
		private GroupTokenStandardization group;
		
		#region Methods: Public

		/// <summary>
		/// Returns the underlying encapsulated object.
		/// </summary>
		public override object GetObject() { return group; }
		
		#endregion
		
		#region Methods: Public ts

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="g">The incoming <see cref="GroupTokenStandardization"/>.</param>
		public PropertiesFormGroupTokenStandardization(GroupTokenStandardization g)
		{
			InitializeComponent();
			this.group = g;
		}

		/// <summary>
		/// Sets the properties on the form based on the underlying encapsulated item.
		/// </summary>
		public override void LoadProperties(bool isreadonly)
		{
			// isreadonly is not used here; locking the box is left to SetReadOnly.
			checkBoxUsed.Checked = this.group.GetUsed();
		}
		
		/// <summary>
		/// This allows the user to only see the form, but not manipulate it.
		/// </summary>
		public override void SetReadOnly()
		{
			// With AutoCheck off the box still shows its state, but clicks no longer toggle it.
			checkBoxUsed.AutoCheck = false;
		}
		
		/// <summary>
		/// Checks the changes the user has made.
		/// </summary>
		public override void ValidateChanges()
		{
			OnValidationSuccess();
		}

		/// <summary>
		/// Applies the changes the user has made.
		/// </summary>
		public override void ApplyProperties()
		{
			// The flag is written only when it differs, because any change reloads the whole
			// definition.
			if (this.group.GetUsed() != this.checkBoxUsed.Checked)
			{
				this.group.SetUsed(this.checkBoxUsed.Checked);
				OnDefinitionReload(this.group.GetDefinition());
			}
		}
		
		#endregion
		
		#region Methods: Event handlers

		/// <summary>
		/// Is fired when the user checks the usage box.
		/// </summary>
		void OnCheckChangedUsedByDef(object sender, EventArgs e)
		{
			// Re-runs the check, which always passes here.
			ValidateChanges();
		}		
		
		#endregion
	}
}
