/*
 * Property page with one "Used within definition" checkbox for a GroupWordAnalysis. LoadProperties
 * copies GetUsed into the box, and toggling the box triggers ValidateChanges, which always
 * succeeds. ApplyProperties writes the value back only when it differs from the group's value and
 * then requests a definition reload.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    public class PropertiesFormGroupWordAnalysis : PropertiesFormBase
    {
        public override object GetObject()
        {
            return group;
        }

        FendeVel.BlueFusionPP.GroupWordAnalysis group;
        private System.Windows.Forms.CheckBox checkBoxUsed;
        private System.ComponentModel.IContainer components = null;

        public PropertiesFormGroupWordAnalysis(GroupWordAnalysis g)
        {
            InitializeComponent();
            group = g;
        }

        public override void LoadProperties(bool isreadonly)
        {
            checkBoxUsed.Checked = group.GetUsed();
        }

        public override void SetReadOnly()
        {
            // With AutoCheck off, the box still shows its state, but clicks no longer toggle it.
            checkBoxUsed.AutoCheck = false;
        }

        public override void ValidateChanges()
        {
            OnValidationSuccess();
        }

        public override void ApplyProperties()
        {
            // Comparing first means an unchanged box leads to neither SetUsed nor
            // OnDefinitionReload; the reload is given group.GetDefinition().
            if (group.GetUsed() != checkBoxUsed.Checked)
            {
                group.SetUsed(checkBoxUsed.Checked);
                OnDefinitionReload(group.GetDefinition());
            }
        }

        private void OnCheckChangedUsedByDef(object sender, EventArgs e)
        {
            ValidateChanges();
        }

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
            this.checkBoxUsed = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxUsed
            // 
            this.checkBoxUsed.AutoSize = true;
            this.checkBoxUsed.Location = new System.Drawing.Point(12, 12);
            this.checkBoxUsed.Name = "checkBoxUsed";
            this.checkBoxUsed.Size = new System.Drawing.Size(110, 17);
            this.checkBoxUsed.TabIndex = 0;
            this.checkBoxUsed.Text = "Used within definition";
            this.checkBoxUsed.UseVisualStyleBackColor = true;
            this.checkBoxUsed.CheckedChanged += new System.EventHandler(this.OnCheckChangedUsedByDef);
            // 
            // PropertiesFormGroupWordAnalysis
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(132, 57);
            this.Controls.Add(this.checkBoxUsed);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormGroupWordAnalysis";
            this.Text = "PropertiesFormGroupWordAnalysis";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

    }

}
