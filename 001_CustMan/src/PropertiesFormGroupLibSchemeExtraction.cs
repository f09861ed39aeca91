/*
 * Property page for a GroupLibSchemeExtraction that has no editable fields. It keeps the group
 * only so that GetObject can return it. Loading, read-only mode and applying do nothing, and
 * validation always reports success.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    public class PropertiesFormGroupLibSchemeExtraction : PropertiesFormBase
    {
        private System.ComponentModel.IContainer components = null;
        FendeVel.BlueFusionPP.GroupLibSchemeExtraction group;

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
            // PropertiesFormGroupLibSchemeExtraction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(50, 50);
            this.ClientSize = new System.Drawing.Size(50, 50);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormGroupLibSchemeExtraction";
            this.Text = "PropertiesFormGroupLibSchemeExtraction";
            this.ResumeLayout(false);

        }
        public override object GetObject()
        {
            return group;
        }

        public PropertiesFormGroupLibSchemeExtraction(GroupLibSchemeExtraction g)
        {
            InitializeComponent();
            group = g;
        }

        public override void LoadProperties(bool isreadonly)
        {
        }

        public override void SetReadOnly()
        {
        }

        public override void ValidateChanges()
        {
            // There is nothing to check, so success is reported straight away and the host is
            // never blocked by this page.
            OnValidationSuccess();
        }

        public override void ApplyProperties()
        {
        }
    }

}
