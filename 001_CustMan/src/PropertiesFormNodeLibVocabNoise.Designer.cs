namespace FendeVel.CustMan
{
	partial class PropertiesFormNodeLibVocabNoise
	{
		System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxVocab = new FendeVel.Controls.ComboBoxEx();
			this.label2 = new System.Windows.Forms.Label();
			this.rangeBarSensitivity = new FendeVel.Controls.RangeBar();
			this.buttonOpen = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Vocabulary:";
			// 
			// comboBoxVocab
			// 
			this.comboBoxVocab.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.comboBoxVocab.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxVocab.FormattingEnabled = true;
			this.comboBoxVocab.Location = new System.Drawing.Point(10, 25);
			this.comboBoxVocab.Name = "comboBoxVocab";
			this.comboBoxVocab.Size = new System.Drawing.Size(111, 21);
			this.comboBoxVocab.Sorted = true;
			this.comboBoxVocab.TabIndex = 1;
			this.comboBoxVocab.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboBoxVocab);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(7, 84);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Sensitivity:";
			// 
			// rangeBarSensitivity
			// 
			this.rangeBarSensitivity.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.rangeBarSensitivity.DivisionNum = 10;
			this.rangeBarSensitivity.HeightOfBar = 7;
			this.rangeBarSensitivity.HeightOfMark = 10;
			this.rangeBarSensitivity.HeightOfTick = 3;
			this.rangeBarSensitivity.InnerColor = System.Drawing.Color.Gray;
			this.rangeBarSensitivity.Location = new System.Drawing.Point(10, 87);
			this.rangeBarSensitivity.Name = "rangeBarSensitivity";
			this.rangeBarSensitivity.Orientation = FendeVel.Controls.RangeBar.RangeBarOrientation.Horizontal;
			this.rangeBarSensitivity.RangeMaximum = 10;
			this.rangeBarSensitivity.RangeMinimum = 10;
			this.rangeBarSensitivity.ScaleOrientation = FendeVel.Controls.RangeBar.TopBottomOrientation.Bottom;
			this.rangeBarSensitivity.Size = new System.Drawing.Size(111, 44);
			this.rangeBarSensitivity.TabIndex = 4;
			this.rangeBarSensitivity.TotalMaximum = 100;
			this.rangeBarSensitivity.TotalMinimum = 0;
			this.rangeBarSensitivity.RangeChanged += new FendeVel.Controls.RangeBar.RangeChangedEventHandler(this.OnRangeChanged);
			// 
			// buttonOpen
			// 
			this.buttonOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonOpen.Location = new System.Drawing.Point(51, 52);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(70, 23);
			this.buttonOpen.TabIndex = 2;
			this.buttonOpen.Text = "Edit...";
			this.buttonOpen.UseVisualStyleBackColor = true;
			this.buttonOpen.Click += new System.EventHandler(this.OnClickButtonOpen);
			// 
			// PropertiesFormNodeLibVocabNoise
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(131, 141);
			this.ClientSize = new System.Drawing.Size(131, 141);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.rangeBarSensitivity);
			this.Controls.Add(this.buttonOpen);
			this.Controls.Add(this.comboBoxVocab);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeLibVocabNoise";
			this.Text = "Noise";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Label label1;
		private FendeVel.Controls.ComboBoxEx comboBoxVocab;
		private System.Windows.Forms.Label label2;
		private FendeVel.Controls.RangeBar rangeBarSensitivity;
		private System.Windows.Forms.Button buttonOpen;
	}
}
