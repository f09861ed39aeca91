namespace FendeVel.CustMan
{
	partial class PropertiesFormNodeDefinitionGuessLanguage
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
			this.checkBoxBookends = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numericUpDownWindow = new FendeVel.Controls.NumericUpDownEx();
			this.groupBox1 = new FendeVel.Controls.TwoLineGroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.labelScoringBias = new System.Windows.Forms.Label();
			this.trackBarScoringBias = new System.Windows.Forms.TrackBar();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWindow)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarScoringBias)).BeginInit();
			this.SuspendLayout();
			// 
			// checkBoxBookends
			// 
			this.checkBoxBookends.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.checkBoxBookends.Location = new System.Drawing.Point(10, 12);
			this.checkBoxBookends.Name = "checkBoxBookends";
			this.checkBoxBookends.Size = new System.Drawing.Size(178, 32);
			this.checkBoxBookends.TabIndex = 0;
			this.checkBoxBookends.Text = "Use bookends";
			this.checkBoxBookends.UseVisualStyleBackColor = true;
			this.checkBoxBookends.CheckedChanged += new System.EventHandler(this.OnCheckChangedBookends);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(7, 47);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Window size:";
			// 
			// numericUpDownWindow
			// 
			this.numericUpDownWindow.Location = new System.Drawing.Point(84, 45);
			this.numericUpDownWindow.Name = "numericUpDownWindow";
			this.numericUpDownWindow.Size = new System.Drawing.Size(54, 20);
			this.numericUpDownWindow.TabIndex = 2;
			this.numericUpDownWindow.ValueChanged += new System.EventHandler(this.OnValueChangedWindowSize);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.labelScoringBias);
			this.groupBox1.Controls.Add(this.trackBarScoringBias);
			this.groupBox1.GroupText = "Scoring bias";
			this.groupBox1.Location = new System.Drawing.Point(10, 73);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(178, 68);
			this.groupBox1.TabIndex = 3;
			this.groupBox1.TabStop = false;
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(41, 43);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(46, 13);
			this.label3.TabIndex = 3;
			this.label3.Text = "Scheme";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(2, 43);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 13);
			this.label2.TabIndex = 2;
			this.label2.Text = "Regex";
			// 
			// labelScoringBias
			// 
			this.labelScoringBias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.labelScoringBias.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelScoringBias.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelScoringBias.Location = new System.Drawing.Point(75, 21);
			this.labelScoringBias.Name = "labelScoringBias";
			this.labelScoringBias.Size = new System.Drawing.Size(93, 18);
			this.labelScoringBias.TabIndex = 1;
			this.labelScoringBias.Text = "Scheme slightly";
			this.labelScoringBias.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// trackBarScoringBias
			// 
			this.trackBarScoringBias.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
			this.trackBarScoringBias.AutoSize = false;
			this.trackBarScoringBias.LargeChange = 1;
			this.trackBarScoringBias.Location = new System.Drawing.Point(6, 21);
			this.trackBarScoringBias.Maximum = 6;
			this.trackBarScoringBias.Name = "trackBarScoringBias";
			this.trackBarScoringBias.Size = new System.Drawing.Size(63, 18);
			this.trackBarScoringBias.TabIndex = 0;
			this.trackBarScoringBias.ValueChanged += new System.EventHandler(this.OnScoringBiasValueChanged);
			// 
			// PropertiesFormNodeDefinitionGuessLanguage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(200, 160);
			this.ClientSize = new System.Drawing.Size(200, 200);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.numericUpDownWindow);
			this.Controls.Add(this.checkBoxBookends);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeDefinitionGuessLanguage";
			this.Text = "Token Separator";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWindow)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarScoringBias)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.CheckBox checkBoxBookends;
		private System.Windows.Forms.Label label1;
		private FendeVel.Controls.NumericUpDownEx numericUpDownWindow;
		private FendeVel.Controls.TwoLineGroupBox groupBox1;
		private System.Windows.Forms.Label labelScoringBias;
		private System.Windows.Forms.TrackBar trackBarScoringBias;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label2;
	}
}
