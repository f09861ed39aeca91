/*
 * Properties panel for a GroupPatternParse that has nothing to edit. It keeps the object so
 * GetObject can return it, reports validation success whenever asked, and loading, read-only and
 * apply do nothing. The designer code only sets up an empty, borderless, scrollable 50x50 form.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.Controls;


namespace FendeVel.CustMan
{
    public class PropertiesFormGroupPatternParse : PropertiesFormBase
    {
        GroupPatternParse group;

        #region Controls and Component

        private System.ComponentModel.IContainer components;


        #endregion

        public override object GetObject()
        {
            return group;
        }
        public PropertiesFormGroupPatternParse(GroupPatternParse g)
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
        /// <summary>
        /// Nothing can be invalid, so validation succeeds at once.
        /// </summary>
        public override void ValidateChanges()
        {
            OnValidationSuccess();
        }
        public override void ApplyProperties()
        {
        }

        /// <summary>
        /// InitializeComponent never assigns components here, so the null check skips disposing it.
        /// </summary>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PropertiesFormGroupPatternParse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(50, 50);
            this.ClientSize = new System.Drawing.Size(50, 50);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "PropertiesFormGroupPatternParse";
            this.Text = "PropertiesFormGroupPatternParse";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
