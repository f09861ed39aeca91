/*
 * Wraps a PropertiesFormBase page in a window with a red status line. The constructor builds the
 * title from the page's own text and the product name, prefixing the New resource when adding, and
 * restores saved window state. On Load the page is docked into panel1, its validation events are
 * wired to the status line, and its properties are loaded and validated. Enter and Escape presses
 * go to the page's OK and Cancel buttons, and closing unhooks, closes and disposes the page before
 * saving window state.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.Utilities;
using FendeVel.Windows.Forms;
using FendeVel.BlueFusionPP;
using FendeVel.CustMan;
using FendeVel.Controls;

namespace FendeVel.CustMan
{
	public class PropertiesPopupForm : FormEx
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;

		private PropertiesFormBase ef = null;

		#region Destructor
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();
			
			base.Dispose(disposing);
		}
		#endregion

		#region InitializeComponent
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PropertiesPopupForm));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.panel1 = new System.Windows.Forms.Panel();
			this.statusStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.AutoSize = false;
			this.statusStrip1.GripMargin = new System.Windows.Forms.Padding(0);
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
			this.statusStrip1.Location = new System.Drawing.Point(0, 330);
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.Size = new System.Drawing.Size(366, 20);
			this.statusStrip1.TabIndex = 0;
			this.statusStrip1.Text = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			this.toolStripStatusLabel1.ForeColor = System.Drawing.Color.Red;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			this.toolStripStatusLabel1.Size = new System.Drawing.Size(109, 15);
			this.toolStripStatusLabel1.Text = "toolStripStatusLabel1";
			// 
			// panel1
			// 
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(366, 330);
			this.panel1.TabIndex = 1;
			// 
			// PropertiesPopupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(366, 350);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.statusStrip1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PropertiesPopupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "PropertiesPopupForm";
			this.Load += new System.EventHandler(this.OnFormLoad);
			this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnKeyPress);
			this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		protected override string HelpFile()
		{
			return "dfU_Cstm_11000.html";
		}

		#region Constructor
		/// <summary>
		/// Without the flag the title is treated as being for a new item.
		/// </summary>
		public PropertiesPopupForm(PropertiesFormBase embeddedform)
		{
			ConstructHelper(embeddedform,true);
		}
		public PropertiesPopupForm(PropertiesFormBase embeddedform, bool addNew)
		{
			ConstructHelper(embeddedform, addNew);
		}
		private void ConstructHelper(PropertiesFormBase embeddedform, bool addNew)
		{
			InitializeComponent();
			ef = embeddedform;
            this.Text = ef.Text + " - " + Application.ProductName;
            if( addNew )
                this.Text = Properties.Resources.New + this.Text;
			this.LoadState();
		}
		#endregion
		#region OnFormLoad
		private void OnFormLoad(object sender, System.EventArgs e)
		{
			if( null == ef )
				return;
            // Clears the designer placeholder text in the status label before the page can report
            // anything.
            OnValidationSuccess();
            // TopLevel false lets the page form sit inside panel1 as an ordinary control.
            ef.TopLevel = false;
            ef.Dock = DockStyle.Fill;
            this.panel1.Controls.Add(ef);
			// Handlers are attached before LoadProperties and ValidateChanges run, so messages
			// raised during loading already reach the status line.
			ef.ValidationFailed += new ValidationFailedEventHandler(this.OnValidationFailed);
			ef.ValidationSuccess += new ValidationSuccessEventHandler(this.OnValidationSuccess);
			ef.Show();

            // Load failures are shown in an error box and the window stays open.
            try
            {
                ef.LoadProperties(false);
                ef.ValidateChanges();                
            }
            catch (BFExceptionSingle ex)
            {
                PopupMessageBox.Error(FendeVel.CustMan.Properties.Resources.PropertiesView_FailedLoadingProperties, ex);
            }
            catch (Exception ex)
            {
                PopupMessageBox.Error(FendeVel.CustMan.Properties.Resources.PropertiesView_FailedLoadingProperties, ex);
            }
		}
		#endregion
		#region OnValidationSuccess
		private void OnValidationSuccess()
		{
            this.toolStripStatusLabel1.Text = string.Empty;
		}
		#endregion
		#region OnValidationFailed
		private void OnValidationFailed(string text)
		{
            this.toolStripStatusLabel1.Text = text;
		}
		#endregion
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // The page is unhooked, removed from panel1 and disposed, and ef is cleared, so this
            // form keeps no reference to the disposed page.
            ef.ValidationSuccess -= OnValidationSuccess;
            ef.ValidationFailed -= OnValidationFailed;
            ef.Hide();
            ef.Close();
            this.panel1.Controls.Remove(ef);
            ef.Dispose();
            ef = null;
            this.SaveState();
        }

        private void OnKeyPress( object sender, KeyPressEventArgs e )
        {
            // The enter key & the escape key should activate the
            // OK and Cancel buttons of the embedded form
            if( e.KeyChar == (char)Keys.Enter )	// Enter key
            {
                ef.ClickOKButton();
            }
            if( e.KeyChar == (char)Keys.Escape )	// Escape key
            {
                ef.ClickCancelButton();
            }
        }

    }
}
