namespace FendeVel.CustMan
{
    partial class RuleConditionSelectionForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.labelToken = new System.Windows.Forms.Label();
            this.comboBoxToken = new System.Windows.Forms.ComboBox();
            this.labelCategory = new System.Windows.Forms.Label();
            this.comboBoxCategory = new System.Windows.Forms.ComboBox();
            this.labelLikelihood = new System.Windows.Forms.Label();
            this.comboBoxLikelihood = new System.Windows.Forms.ComboBox();
            this.checkBoxNegate = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelToken
            // 
            this.labelToken.AutoSize = true;
            this.labelToken.Location = new System.Drawing.Point(12, 15);
            this.labelToken.Name = "labelToken";
            this.labelToken.Size = new System.Drawing.Size(41, 13);
            this.labelToken.TabIndex = 0;
            this.labelToken.Text = "&Token:";
            // 
            // comboBoxToken
            // 
            this.comboBoxToken.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToken.FormattingEnabled = true;
            this.comboBoxToken.Location = new System.Drawing.Point(84, 12);
            this.comboBoxToken.Name = "comboBoxToken";
            this.comboBoxToken.Size = new System.Drawing.Size(228, 21);
            this.comboBoxToken.TabIndex = 1;
            this.comboBoxToken.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // labelCategory
            // 
            this.labelCategory.AutoSize = true;
            this.labelCategory.Location = new System.Drawing.Point(12, 42);
            this.labelCategory.Name = "labelCategory";
            this.labelCategory.Size = new System.Drawing.Size(52, 13);
            this.labelCategory.TabIndex = 2;
            this.labelCategory.Text = "&Category:";
            // 
            // comboBoxCategory
            // 
            this.comboBoxCategory.DisplayMember = "LongFormat";
            this.comboBoxCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCategory.FormattingEnabled = true;
            this.comboBoxCategory.Location = new System.Drawing.Point(84, 39);
            this.comboBoxCategory.Name = "comboBoxCategory";
            this.comboBoxCategory.Size = new System.Drawing.Size(228, 21);
            this.comboBoxCategory.TabIndex = 3;
            this.comboBoxCategory.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // labelLikelihood
            // 
            this.labelLikelihood.AutoSize = true;
            this.labelLikelihood.Location = new System.Drawing.Point(12, 69);
            this.labelLikelihood.Name = "labelLikelihood";
            this.labelLikelihood.Size = new System.Drawing.Size(58, 13);
            this.labelLikelihood.TabIndex = 4;
            this.labelLikelihood.Text = "&Likelihood:";
            // 
            // comboBoxLikelihood
            // 
            this.comboBoxLikelihood.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLikelihood.FormattingEnabled = true;
            this.comboBoxLikelihood.Location = new System.Drawing.Point(84, 66);
            this.comboBoxLikelihood.Name = "comboBoxLikelihood";
            this.comboBoxLikelihood.Size = new System.Drawing.Size(121, 21);
            this.comboBoxLikelihood.TabIndex = 5;
            // 
            // checkBoxNegate
            // 
            this.checkBoxNegate.AutoSize = true;
            this.checkBoxNegate.Location = new System.Drawing.Point(84, 95);
            this.checkBoxNegate.Name = "checkBoxNegate";
            this.checkBoxNegate.Size = new System.Drawing.Size(61, 17);
            this.checkBoxNegate.TabIndex = 6;
            this.checkBoxNegate.Text = "&Negate";
            this.checkBoxNegate.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(156, 126);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 7;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 126);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // RuleConditionSelectionForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 161);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxNegate);
            this.Controls.Add(this.comboBoxLikelihood);
            this.Controls.Add(this.labelLikelihood);
            this.Controls.Add(this.comboBoxCategory);
            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.comboBoxToken);
            this.Controls.Add(this.labelToken);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RuleConditionSelectionForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Rule Condition";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelToken;
        private System.Windows.Forms.ComboBox comboBoxToken;
        private System.Windows.Forms.Label labelCategory;
        private System.Windows.Forms.ComboBox comboBoxCategory;
        private System.Windows.Forms.Label labelLikelihood;
        private System.Windows.Forms.ComboBox comboBoxLikelihood;
        private System.Windows.Forms.CheckBox checkBoxNegate;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
