#region Using directives

using System;
using System.Drawing;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Platform;
using FendeVel.Windows.Forms;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// Base of the forms that show the test output of a node kind inside the Test window.
	/// </summary>
	public class TestingFormBase : FormEx
	{
		//-----------------------------------------------------------------------------
		/// <summary>
		/// The type of the definition whose node is tested.
		/// </summary>
		public DefinitionType DefinitionType { get; set; }

		//-----------------------------------------------------------------------------
		/// <summary>
		/// The font of the test data, as the user set it up for the platform.
		/// </summary>
		protected Font DataFont
		{
			// Falls back to the form's own font when the configured data font is not installed on
			// this machine, so the test data always shows in a font that can be drawn.
			get
			{
				Font datafont = DFRegistryAccess.GetDataFont();
				return DFHelpers.DFIsFontInstalled(datafont.Name) ? datafont : this.Font;
			}
		}

		//-----------------------------------------------------------------------------
		/// <summary>
		/// Shows the output of the tested node.
		/// </summary>
		public virtual void Reload(Output output)
		{
		}
	}
}
