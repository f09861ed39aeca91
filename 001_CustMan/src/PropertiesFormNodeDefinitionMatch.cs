/*
 * Edits one flag on a match-definition node: whether scores are weighted by sensitivity. The
 * constructor keeps the given node, LoadProperties copies its flag into the check box, and
 * ApplyProperties writes the box back, so changes reach the node only on apply.
 */
namespace FendeVel.CustMan
{
    public class PropertiesFormNodeDefinitionMatch : FendeVel.CustMan.PropertiesFormBase
    {
        private FendeVel.BlueFusionPP.DefNodeDefinitionMatch node;
        private System.Windows.Forms.CheckBox checkBoxWeightScoreBySens;
        private System.ComponentModel.IContainer components = null;

        public override object GetObject()
        {
            return node;
        }

        public PropertiesFormNodeDefinitionMatch(FendeVel.BlueFusionPP.DefNodeDefinitionMatch n)
        {
            InitializeComponent();

            node = n;
        }

        public override void LoadProperties(bool isreadonly)
        {
            // The isreadonly argument is not used here; locking the box is left to SetReadOnly.
            checkBoxWeightScoreBySens.Checked = node.GetWeightScoreBySensitivity();
        }

        public override void SetReadOnly()
        {
            // With AutoCheck off, clicks no longer toggle the box, but it still shows the loaded
            // state.
            checkBoxWeightScoreBySens.AutoCheck = false;
        }

        public override void ValidateChanges()
        {
            // There is nothing to check, so validation reports success at once; every toggle of
            // the box calls this.
            OnValidationSuccess();
        }

        public override void ApplyProperties()
        {
            node.SetWeightScoreBySensitivity(checkBoxWeightScoreBySens.Checked);
        }

        void checkBoxWeightScoreBySens_CheckedChanged(object sender, System.EventArgs e)
        {
            ValidateChanges();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBoxWeightScoreBySens = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxWeightScoreBySens
            // 
            this.checkBoxWeightScoreBySens.AutoSize = true;
            this.checkBoxWeightScoreBySens.Location = new System.Drawing.Point(13, 13);
            this.checkBoxWeightScoreBySens.Name = "checkBoxWeightScoreBySens";
            this.checkBoxWeightScoreBySens.Size = new System.Drawing.Size(156, 17);
            this.checkBoxWeightScoreBySens.TabIndex = 0;
            this.checkBoxWeightScoreBySens.Text = "Weight scores by sensitivity";
            this.checkBoxWeightScoreBySens.UseVisualStyleBackColor = true;
            this.checkBoxWeightScoreBySens.CheckedChanged += new System.EventHandler(this.checkBoxWeightScoreBySens_CheckedChanged);
            // 
            // PropertiesFormNodeDefinitionMatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(50, 50);
            this.ClientSize = new System.Drawing.Size(358, 170);
            this.Controls.Add(this.checkBoxWeightScoreBySens);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeDefinitionMatch";
            this.Text = "Match Definition";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
