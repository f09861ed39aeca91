/*
 * Serves as a property page for an identification scheme group. It keeps the group passed to the
 * constructor and returns it from GetObject. It shows no controls, so the load, read-only and
 * apply steps change nothing.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;
using FendeVel.Windows.Forms;

namespace FendeVel.CustMan
{
  public class PropertiesFormGroupLibSchemeIdentification : PropertiesFormBase
  {
    FendeVel.BlueFusionPP.GroupLibSchemeIdentification group;
   private System.ComponentModel.IContainer components;
    /// <summary>
    /// Hands back the same group reference that was given to the constructor.
    /// </summary>
    public override object GetObject()
    {
      return group;
    }

    public PropertiesFormGroupLibSchemeIdentification( FendeVel.BlueFusionPP.GroupLibSchemeIdentification g )
    {
      InitializeComponent();

      group = g;
    }

    public override void LoadProperties( bool isreadonly )
    {
    }

    public override void SetReadOnly()
    {
      //
      // Disable editing
      //
    }

    /// <summary>
    /// Reports success unconditionally, since there are no control values to check.
    /// </summary>
    public override void ValidateChanges()
    {
      OnValidationSuccess();
    }

    public override void ApplyProperties()
    {
      //
      // Set object properties based on values in controls
      //
    }

   protected override void Dispose( bool disposing )
   {
    if( disposing && (components != null) )
    {
     components.Dispose();
    }
    base.Dispose( disposing );
   }
   #region Windows Form Designer generated code
   /// <summary>
   /// Required method for Designer support - do not modify 
   /// the contents of this method with the code editor.
   /// </summary>
   private void InitializeComponent()
   {
    this.SuspendLayout();
    // 
    // PropertiesFormGroupLibSchemeIdentification
    // 
    this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.AutoScroll = true;
    this.AutoScrollMinSize = new System.Drawing.Size(50, 50);
    this.ClientSize = new System.Drawing.Size(50, 50);
    this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
    this.Name = "PropertiesFormGroupLibSchemeIdentification";
    this.Text = "Identification Scheme Group";
    this.ResumeLayout(false);
   }
   #endregion
  }
}
