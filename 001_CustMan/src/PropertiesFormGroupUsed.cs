/*
 * Gives four group kinds one editor that adds a used check box to the group editor. LoadProperties
 * fills the base fields and then sets the box from the group. Ticking the box only re-runs
 * validation. ApplyProperties writes the flag back when it differs and then raises a reload of the
 * group's definition. The subclasses differ only in the group type they accept and the title they
 * pass down.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    // The editor of a group kind that can be left out of its definition:
    // a "used" check box (Group.GetUsed/SetUsed) below the group information.
    public class PropertiesFormGroupUsed : PropertiesFormGroup
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBoxUsed;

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
            this.checkBoxUsed.Location = new System.Drawing.Point(12, 56);
            this.checkBoxUsed.Name = "checkBoxUsed";
            this.checkBoxUsed.Size = new System.Drawing.Size(110, 17);
            this.checkBoxUsed.TabIndex = 2;
            this.checkBoxUsed.Text = "Used within definition";
            this.checkBoxUsed.UseVisualStyleBackColor = true;
            this.checkBoxUsed.CheckedChanged += new System.EventHandler(this.OnCheckChangedUsedByDef);
            // 
            // PropertiesFormGroupUsed
            // 
            this.ClientSize = new System.Drawing.Size(160, 100);
            this.Controls.Add(this.checkBoxUsed);
            this.Name = "PropertiesFormGroupUsed";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Protected, so only the subclasses below create it, each choosing its group type and
        /// title.
        /// </summary>
        protected PropertiesFormGroupUsed(Group g, string text) : base(g, text)
        {
            InitializeComponent();
        }

        public override void LoadProperties(bool isreadonly)
        {
            base.LoadProperties(isreadonly);
            // Setting Checked raises CheckedChanged, and so ValidateChanges, only when the value
            // differs from the box's current state.
            checkBoxUsed.Checked = group.GetUsed();
        }

        public override void SetReadOnly()
        {
            // With AutoCheck off the box still shows the value, but clicks no longer toggle it.
            checkBoxUsed.AutoCheck = false;
        }

        public override void ApplyProperties()
        {
            // An unchanged box causes no write and no definition reload.
            if (group.GetUsed() != checkBoxUsed.Checked)
            {
                group.SetUsed(checkBoxUsed.Checked);
                // The reload is raised only after SetUsed, so handlers already see the new flag.
                OnDefinitionReload(group.GetDefinition());
            }
        }

        private void OnCheckChangedUsedByDef(object sender, EventArgs e)
        {
            ValidateChanges();
        }
    }

    public class PropertiesFormGroupExtraction : PropertiesFormGroupUsed
    {
        public PropertiesFormGroupExtraction(GroupExtraction g) : base(g, "Extraction Group") { }
    }

    public class PropertiesFormGroupTokenMatch : PropertiesFormGroupUsed
    {
        public PropertiesFormGroupTokenMatch(GroupTokenMatch g) : base(g, "Token Match Group") { }
    }

    public class PropertiesFormGroupTokenMatchCat : PropertiesFormGroupUsed
    {
        public PropertiesFormGroupTokenMatchCat(GroupTokenMatchCat g) : base(g, "Token Match Category Group") { }
    }

    public class PropertiesFormGroupTokenGender : PropertiesFormGroupUsed
    {
        public PropertiesFormGroupTokenGender(GroupTokenGender g) : base(g, "Token Gender Group") { }
    }

}
