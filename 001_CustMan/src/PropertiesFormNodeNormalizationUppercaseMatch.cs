/*
 * Serves as a property page that edits one flag of an uppercase-match normalization node,
 * automatic uppercasing, through a single checkbox. LoadProperties copies the node's flag into the
 * checkbox, and ApplyProperties writes it back and raises the object-changed notification. Every
 * checkbox change runs validation, which always succeeds.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;
using FendeVel.Windows.Forms;
using FendeVel.Utilities.Threading;

namespace FendeVel.CustMan
{
  public class PropertiesFormNodeNormalizationUppercaseMatch : PropertiesFormBase
  {
    private System.ComponentModel.IContainer components;
    FendeVel.BlueFusionPP.DefNodeNormalizationUppercaseMatch node;
    private System.Windows.Forms.CheckBox checkBoxAutoUpper;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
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
			this.checkBoxAutoUpper = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// checkBoxAutoUpper
			// 
			this.checkBoxAutoUpper.AutoSize = true;
			this.checkBoxAutoUpper.Location = new System.Drawing.Point(12, 12);
			this.checkBoxAutoUpper.Name = "checkBoxAutoUpper";
			this.checkBoxAutoUpper.Size = new System.Drawing.Size(134, 17);
			this.checkBoxAutoUpper.TabIndex = 0;
			this.checkBoxAutoUpper.Text = "Automatic uppercasing";
			this.checkBoxAutoUpper.UseVisualStyleBackColor = true;
			this.checkBoxAutoUpper.CheckedChanged += new System.EventHandler(this.OnCheckChangedAutoUpper);
			// 
			// PropertiesFormNodeNormalizationUppercaseMatch
			// 
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(164, 50);
			this.ControlBox = false;
			this.Controls.Add(this.checkBoxAutoUpper);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeNormalizationUppercaseMatch";
			this.ResumeLayout(false);
			this.PerformLayout();

    }
    #endregion

    public override object GetObject()
    {
      return node;
    }

    public PropertiesFormNodeNormalizationUppercaseMatch( DefNodeNormalizationUppercaseMatch n )
    {
      InitializeComponent();

      node = n;
    }

    /// <summary>
    /// Setting Checked raises OnCheckChangedAutoUpper whenever the node's flag differs from the
    /// checkbox, so loading can itself trigger validation.
    /// </summary>
    public override void LoadProperties( bool isreadonly )
    {
      //
      // Populate controls
      //

      checkBoxAutoUpper.Checked = node.GetAutomaticUppercasing();
    }

    /// <summary>
    /// Clearing AutoCheck keeps the checkbox visible and enabled but stops clicks from toggling it,
    /// so the flag cannot be changed through it.
    /// </summary>
    public override void SetReadOnly()
    {
      //
      // Disable editing
      //
      checkBoxAutoUpper.AutoCheck = false;
    }

    public override void ValidateChanges()
    {
      OnValidationSuccess();
    }

    /// <summary>
    /// The node is changed only here, not while the checkbox is being toggled.
    /// </summary>
    public override void ApplyProperties()
    {
      //
      // Set object properties based on values in controls
      //

      node.SetAutomaticUppercasing( checkBoxAutoUpper.Checked );

      // Fire object changed event

      OnObjectChanged( node );
    }

    private void OnCheckChangedAutoUpper( object sender, EventArgs e )
    {
      ValidateChanges();
    }
  }
}
