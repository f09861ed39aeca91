/*
 * Shows a guess scoring node in an empty, borderless 50 by 50 panel with no editable fields. The
 * constructor keeps the node and GetObject returns it. Loading, applying and read-only switching
 * do nothing, and validation reports success at once.
 */
#region Imports

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace FendeVel.CustMan
{
    public class PropertiesFormNodeGuessScoring : PropertiesFormBase
    {
        #region Methods

        public PropertiesFormNodeGuessScoring(BlueFusionPP.DefNodeGuessScoring n)
        {
            InitializeComponent();

            node = n;
        }


        public override object GetObject()
        {
            return node;
        }


        public override void LoadProperties(bool isreadonly)
        {
        }


        public override void SetReadOnly()
        {
        }


        public override void ValidateChanges()
        {
            // No values can be edited, so success is reported without any checks.
            OnValidationSuccess();
        }


        public override void ApplyProperties()
        {
        }

        #endregion

        #region Members

        IContainer components;

        /// <summary>
        /// Held only to be handed back by GetObject; nothing in this class reads or changes it.
        /// </summary>
        BlueFusionPP.DefNodeGuessScoring node;

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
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
            // PropertiesFormNodeGuessScoring
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(50, 50);
            this.ClientSize = new System.Drawing.Size(50, 50);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeGuessScoring";
            this.Text = "PropertiesNodeFormLanguageCode";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
