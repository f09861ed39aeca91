/*
 * Shows a block of log text in a read-only, non-wrapping text box that fills the whole form, and
 * renames the docking window around it. Fill puts the text in and then passes the title to the
 * main window, which owns that docking window's caption. UpdateWindowTitle reaches the main window
 * in one of two ways: it is the direct parent while docked, or it owns the floating form while
 * floating.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.CustMan.Properties;

#endregion Imports

namespace FendeVel.CustMan
{
    /// <summary>
    /// Shows the errors and warnings of the last QKB load.
    /// </summary>
    public class ErrorLogFormView : Form
    {
        #region --- Constructors ---

        public ErrorLogFormView()
        {
            InitializeComponent();
        }

        #endregion --- Constructors ---

        #region --- Public Methods ---

        public void Fill(string text)
        {
            textBoxLog.Text = text;
            // The title is set after the text, so each Fill call also refreshes the caption.
            UpdateWindowTitle(Resources.ErrorLogView_Title);
        }

        #endregion Public Methods

        #region --- Private Methods ---

        private void UpdateWindowTitle(string title)
        {
            // When the view has no parent form, nothing happens and the caption keeps its old
            // text.
            if (this.ParentForm != null)
            {
                // GetType().Equals matches only the exact type, so a parent of any other type,
                // including a subclass, is skipped.
                if (this.ParentForm.GetType().Equals(typeof(MainForm)))
                {
                    ((MainForm)this.ParentForm).UpdateErrorLogDockingWindowTitle(title);
                }
                else if (this.ParentForm.GetType().Equals(typeof(Crownwood.DotNetMagic.Docking.FloatingForm)))
                {
                    ((MainForm)this.ParentForm.Owner).UpdateErrorLogDockingWindowTitle(title);
                }
            }
        }

        #endregion Private Methods

        #region Designer

        /// <summary> 
        /// Clean up any resources being used.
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
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBoxLog
            // 
            this.textBoxLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLog.Location = new System.Drawing.Point(0, 0);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.ReadOnly = true;
            this.textBoxLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxLog.Size = new System.Drawing.Size(161, 254);
            this.textBoxLog.TabIndex = 0;
            this.textBoxLog.WordWrap = false;
            // 
            // ErrorLogFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(161, 254);
            this.Controls.Add(this.textBoxLog);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(105, 78);
            this.Name = "ErrorLogFormView";
            this.Text = "ErrorLogFormView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer

        private System.Windows.Forms.TextBox textBoxLog;
        private IContainer components;
    }
}
