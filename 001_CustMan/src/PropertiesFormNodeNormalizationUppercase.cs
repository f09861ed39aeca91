/*
 * Property page with one checkbox for a DefNodeNormalizationUppercase node's automatic
 * uppercasing. LoadProperties copies GetAutomaticUppercasing into the box, toggling it runs
 * ValidateChanges, which always succeeds, and SetReadOnly blocks toggling through AutoCheck.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    public class PropertiesFormNodeNormalizationUppercase : PropertiesFormBase
    {
        private System.Windows.Forms.CheckBox checkBoxAutoUpper;
        private System.ComponentModel.IContainer components = null;

        DefNodeNormalizationUppercase node;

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
            this.checkBoxAutoUpper = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxAutoUpper
            // 
            this.checkBoxAutoUpper.AutoSize = true;
            this.checkBoxAutoUpper.Location = new System.Drawing.Point(13, 13);
            this.checkBoxAutoUpper.Name = "checkBoxAutoUpper";
            this.checkBoxAutoUpper.Size = new System.Drawing.Size(134, 17);
            this.checkBoxAutoUpper.TabIndex = 0;
            this.checkBoxAutoUpper.Text = "Automatic uppercasing";
            this.checkBoxAutoUpper.UseVisualStyleBackColor = true;
            this.checkBoxAutoUpper.CheckedChanged += new System.EventHandler(this.OnCheckChangedAutoUpper);
            // 
            // PropertiesFormNodeNormalizationUppercase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(190, 135);
            this.Controls.Add(this.checkBoxAutoUpper);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeNormalizationUppercase";
            this.Text = "PropertiesFormNodeNormalization";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public override object GetObject()
        {
            return node;
        }

        public PropertiesFormNodeNormalizationUppercase(DefNodeNormalizationUppercase n)
        {
            InitializeComponent();
            node = n;
        }

        public override void LoadProperties(bool isreadonly)
        {
            checkBoxAutoUpper.Checked = node.GetAutomaticUppercasing();
        }

        public override void SetReadOnly()
        {
            checkBoxAutoUpper.AutoCheck = false;
        }

        public override void ValidateChanges()
        {
            OnValidationSuccess();
        }

        public override void ApplyProperties()
        {
            // The setting is written and OnObjectChanged is raised on every apply, even when the
            // box still matches the node's current value.
            node.SetAutomaticUppercasing(checkBoxAutoUpper.Checked);
            OnObjectChanged(node);

        }

        /// <summary>
        /// Wired to CheckedChanged in InitializeComponent, so assigning Checked in LoadProperties
        /// also runs validation.
        /// </summary>
        private void OnCheckChangedAutoUpper(object sender, EventArgs e)
        {
            ValidateChanges();
        }

    }

}
