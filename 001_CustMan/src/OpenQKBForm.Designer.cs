namespace FendeVel.CustMan
{
	partial class OpenQKBForm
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
			this.labelPath = new System.Windows.Forms.Label();
			this.textBoxPath = new System.Windows.Forms.TextBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.labelError = new System.Windows.Forms.Label();
			this.labelLocales = new System.Windows.Forms.Label();
			this.checkedListBoxLocales = new System.Windows.Forms.CheckedListBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.SuspendLayout();
			// 
			// labelPath
			// 
			this.labelPath.AutoSize = true;
			this.labelPath.Location = new System.Drawing.Point(12, 15);
			this.labelPath.Name = "labelPath";
			this.labelPath.Size = new System.Drawing.Size(65, 13);
			this.labelPath.TabIndex = 0;
			this.labelPath.Text = "QKB folder:";
			// 
			// textBoxPath
			// 
			this.textBoxPath.Location = new System.Drawing.Point(83, 12);
			this.textBoxPath.Name = "textBoxPath";
			this.textBoxPath.Size = new System.Drawing.Size(256, 20);
			this.textBoxPath.TabIndex = 1;
			this.textBoxPath.TextChanged += new System.EventHandler(this.OnTextChangedPath);
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.Location = new System.Drawing.Point(345, 10);
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.Size = new System.Drawing.Size(75, 23);
			this.buttonBrowse.TabIndex = 2;
			this.buttonBrowse.Text = "Browse...";
			this.buttonBrowse.UseVisualStyleBackColor = true;
			this.buttonBrowse.Click += new System.EventHandler(this.OnClickButtonBrowse);
			// 
			// labelError
			// 
			this.labelError.ForeColor = System.Drawing.Color.Red;
			this.labelError.Location = new System.Drawing.Point(80, 36);
			this.labelError.Name = "labelError";
			this.labelError.Size = new System.Drawing.Size(340, 28);
			this.labelError.TabIndex = 3;
			// 
			// labelLocales
			// 
			this.labelLocales.AutoSize = true;
			this.labelLocales.Location = new System.Drawing.Point(12, 68);
			this.labelLocales.Name = "labelLocales";
			this.labelLocales.Size = new System.Drawing.Size(47, 13);
			this.labelLocales.TabIndex = 4;
			this.labelLocales.Text = "Locales:";
			// 
			// checkedListBoxLocales
			// 
			this.checkedListBoxLocales.CheckOnClick = true;
			this.checkedListBoxLocales.FormattingEnabled = true;
			this.checkedListBoxLocales.IntegralHeight = false;
			this.checkedListBoxLocales.Location = new System.Drawing.Point(15, 86);
			this.checkedListBoxLocales.Name = "checkedListBoxLocales";
			this.checkedListBoxLocales.Size = new System.Drawing.Size(405, 184);
			this.checkedListBoxLocales.TabIndex = 5;
			this.checkedListBoxLocales.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.OnItemCheckLocales);
			// 
			// buttonOK
			// 
			this.buttonOK.Enabled = false;
			this.buttonOK.Location = new System.Drawing.Point(264, 282);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.OnClickButtonOK);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(345, 282);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// folderBrowserDialog1
			// 
			this.folderBrowserDialog1.ShowNewFolderButton = false;
			// 
			// OpenQKBForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(432, 317);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkedListBoxLocales);
			this.Controls.Add(this.labelLocales);
			this.Controls.Add(this.labelError);
			this.Controls.Add(this.buttonBrowse);
			this.Controls.Add(this.textBoxPath);
			this.Controls.Add(this.labelPath);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "OpenQKBForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Open QKB";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label labelPath;
		private System.Windows.Forms.TextBox textBoxPath;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.Label labelError;
		private System.Windows.Forms.Label labelLocales;
		private System.Windows.Forms.CheckedListBox checkedListBoxLocales;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
	}
}
