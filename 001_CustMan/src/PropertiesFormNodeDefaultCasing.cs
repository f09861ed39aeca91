/*
 * Properties panel for a DefNodeDefaultCasing with no editable fields: it holds the node for
 * GetObject, reports validation success every time, and its load, read-only and apply steps are
 * empty. The form itself is an empty, borderless, scrollable 50x50 panel.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;


namespace FendeVel.CustMan
{
    public class PropertiesFormNodeDefaultCasing : PropertiesFormBase
    {
        #region Controls and Component

        private IContainer components;

        #endregion

        DefNodeDefaultCasing node;

        public override object GetObject()
        {
            return node;
        }

        public PropertiesFormNodeDefaultCasing(DefNodeDefaultCasing n)
        {
            this.InitializeComponent();
            this.node = n;
        }
        public override void LoadProperties(bool isreadonly)
        {
        }
        public override void SetReadOnly()
        {
        }
        /// <summary>
        /// Validation always succeeds because the panel has no inputs.
        /// </summary>
        public override void ValidateChanges()
        {
            this.OnValidationSuccess();
        }
        public override void ApplyProperties()
        {
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds only the form itself, with no child controls and no use of components.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // PropertiesFormNodeDefaultCasing
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(50, 50);
            this.ClientSize = new System.Drawing.Size(50, 50);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeDefaultCasing";
            this.Text = "PropertiesFormNodeDefaultCasing";
            this.ResumeLayout(false);

        }

        #endregion
    }
};
