namespace FendeVel.CustMan
{
	partial class AboutForm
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
			this.labelProduct = new System.Windows.Forms.Label();
			this.labelVersion = new System.Windows.Forms.Label();
			this.labelVersionValue = new System.Windows.Forms.Label();
			this.labelEngineVersion = new System.Windows.Forms.Label();
			this.labelEngineVersionValue = new System.Windows.Forms.Label();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelProduct
			// 
			this.labelProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelProduct.Location = new System.Drawing.Point(12, 12);
			this.labelProduct.Name = "labelProduct";
			this.labelProduct.Size = new System.Drawing.Size(290, 24);
			this.labelProduct.TabIndex = 0;
			this.labelProduct.Text = "Customize";
			// 
			// labelVersion
			// 
			this.labelVersion.AutoSize = true;
			this.labelVersion.Location = new System.Drawing.Point(12, 48);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(45, 13);
			this.labelVersion.TabIndex = 1;
			this.labelVersion.Text = "Version:";
			// 
			// labelVersionValue
			// 
			this.labelVersionValue.Location = new System.Drawing.Point(110, 48);
			this.labelVersionValue.Name = "labelVersionValue";
			this.labelVersionValue.Size = new System.Drawing.Size(192, 13);
			this.labelVersionValue.TabIndex = 2;
			this.labelVersionValue.Text = "0.0.0.0";
			// 
			// labelEngineVersion
			// 
			this.labelEngineVersion.AutoSize = true;
			this.labelEngineVersion.Location = new System.Drawing.Point(12, 70);
			this.labelEngineVersion.Name = "labelEngineVersion";
			this.labelEngineVersion.Size = new System.Drawing.Size(81, 13);
			this.labelEngineVersion.TabIndex = 3;
			this.labelEngineVersion.Text = "Engine version:";
			// 
			// labelEngineVersionValue
			// 
			this.labelEngineVersionValue.Location = new System.Drawing.Point(110, 70);
			this.labelEngineVersionValue.Name = "labelEngineVersionValue";
			this.labelEngineVersionValue.Size = new System.Drawing.Size(192, 13);
			this.labelEngineVersionValue.TabIndex = 4;
			this.labelEngineVersionValue.Text = "0.0.0.0";
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(227, 100);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// AboutForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(314, 135);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.labelEngineVersionValue);
			this.Controls.Add(this.labelEngineVersion);
			this.Controls.Add(this.labelVersionValue);
			this.Controls.Add(this.labelVersion);
			this.Controls.Add(this.labelProduct);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label labelProduct;
		private System.Windows.Forms.Label labelVersion;
		private System.Windows.Forms.Label labelVersionValue;
		private System.Windows.Forms.Label labelEngineVersion;
		private System.Windows.Forms.Label labelEngineVersionValue;
		private System.Windows.Forms.Button buttonOK;
	}
}
