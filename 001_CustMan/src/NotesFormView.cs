/*
 * Shows the comment text of one selected object in a multiline text box, lets the user edit it,
 * and writes it back when Apply is pressed. Fill chooses the object by its runtime type, records
 * it in activenode or activedatatype and loads its comment. Each text change compares the box with
 * the stored comment to enable or disable Apply. Saving calls SetComment and then raises
 * ObjectChanged. Callers should call CheckUnsavedChanges before calling Fill with a new selection.
 */
#region Imports

using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.CustMan.Properties;
using FendeVel.Windows.Forms;

#endregion Imports

namespace FendeVel.CustMan
{
    /// <summary>
    /// Shows and edits the notes of the selected definition node or datatype.
    /// </summary>
    public class NotesFormView : Form
    {
        #region --- Constructors ---

        public NotesFormView()
        {
            InitializeComponent();
            // Clears the placeholder text set by the designer and disables the box, because no
            // object is loaded yet.
            Fill(null);
            buttonSave.Enabled = false;
        }

        #endregion --- Constructors ---

        #region --- Public Methods ---

        /// <summary>
        /// Returns true only when the user cancels, which tells the caller to stop switching
        /// selection; returns false when nothing is pending, after saving, or after discarding.
        /// </summary>
        public bool CheckUnsavedChanges()
        {
            // Apply being enabled is the only marker of unsaved edits, which OnTextChangedNotes
            // maintains.
            if (!buttonSave.Enabled)
            {
                return false;
            }

            DialogResult dia = DialogResult.None;
            string message = string.Format(Resources.PropertiesView_SaveChangesObject, "the embedded notes");
            dia = PopupMessageBox.YesNoCancelQuestion(message);

            if (dia == DialogResult.Yes)
            {
                buttonSave.PerformClick();
                return false;
            }
            else if (dia == DialogResult.No)
            {
                // Discarding reloads the same object through Fill, which restores the stored
                // comment in the box.
                buttonSave.Enabled = false;

                if (activedatatype != null)
                {
                    Fill(activedatatype);
                }
                else if (activenode != null)
                {
                    Fill(activenode);
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the active object before assigning Text, because that assignment fires
        /// OnTextChangedNotes, which must compare against the new object's comment; the box then
        /// equals the stored comment, so Apply stays disabled.
        /// </summary>
        public void Fill(object o)
        {
            buttonSave.Enabled = false;

            // Both are cleared first so that at most one of them is set when Fill returns.
            activenode = null;
            activedatatype = null;

            if (o == null)
            {
                UpdateWindowTitle(Resources.NotesView_Title);
                textBoxContents.Text = string.Empty;
                textBoxContents.Enabled = false;
            }
            // Fill for a note
            else if (o.GetType().Equals(typeof(Note)))
            {
                UpdateWindowTitle(Resources.NotesView_Title);
                textBoxContents.Text = string.Empty;
                textBoxContents.Enabled = false;
            }
            // Fill for the definitions view
            else if (o.GetType().BaseType.Equals(typeof(Group)))
            {
                activenode = (DefNode)o;

                UpdateWindowTitle(Resources.NotesView_Title + " - " + activenode.GetTitle());
                textBoxContents.Text = activenode.GetComment();

                // Comments of read-only locales can be viewed but not edited.
                if (activenode.GetDefinition().GetLocale().GetIsReadOnly())
                {
                    textBoxContents.Enabled = false;
                }
                else
                {
                    textBoxContents.Enabled = true;
                }
            }
            // Fill for the definitions view
            else if (o.GetType().BaseType.Equals(typeof(DefNode)))
            {
                activenode = (DefNode)o;

                // A node whose GetNull returns true is shown as empty and locked, and the window
                // title is not changed.
                if (activenode.GetNull())
                {
                    textBoxContents.Text = string.Empty;
                    textBoxContents.Enabled = false;
                }
                else
                {
                    UpdateWindowTitle(Resources.NotesView_Title + " - " + activenode.GetTitle());
                    textBoxContents.Text = activenode.GetComment();

                    if (activenode.GetDefinition().GetLocale().GetIsReadOnly())
                    {
                        textBoxContents.Enabled = false;
                    }
                    else
                    {
                        textBoxContents.Enabled = true;
                    }
                }
            }
            // Fill for the BDE view
            else if (o.GetType().Equals(typeof(Datatype)))
            {
                activedatatype = (Datatype)o;

                UpdateWindowTitle(Resources.NotesView_Title + " - " + activedatatype.GetName());
                textBoxContents.Text = activedatatype.GetComment();

                if (activedatatype.GetLocale().GetIsReadOnly())
                {
                    textBoxContents.Enabled = false;
                }
                else
                {
                    textBoxContents.Enabled = true;
                }
            }
            else
            {
                activenode = null;
                UpdateWindowTitle(Resources.NotesView_Title);
                textBoxContents.Text = string.Empty;
                textBoxContents.Enabled = false;
            }
        }

        #endregion Public Methods

        #region --- Event Handling ---

        private ObjectChangedEventHandler objectChanged;
        /// <summary>
        /// Use to update properties view if valid node/datatype
        /// </summary>
        public event ObjectChangedEventHandler ObjectChanged
        {
            // Synchronized accessors lock on this instance while handlers are added or removed.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.objectChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.objectChanged -= value;
            }
        }

        #endregion --- Event Handling ---

        #region --- Private Methods ---

        /// <summary>
        /// The title is shown by the host window rather than by this form. Docked, the parent is
        /// MainForm; floating, the parent's Owner is cast to MainForm; with no parent form, nothing
        /// happens.
        /// </summary>
        private void UpdateWindowTitle(string title)
        {
            if (this.ParentForm != null)
            {
                if (this.ParentForm.GetType().Equals(typeof(MainForm)))
                {
                    ((MainForm)this.ParentForm).UpdateNotesDockingWindowTitle(title);
                }
                else if (this.ParentForm.GetType().Equals(typeof(Crownwood.DotNetMagic.Docking.FloatingForm)))
                {
                    ((MainForm)this.ParentForm.Owner).UpdateNotesDockingWindowTitle(title);
                }
            }
        }

        /// <summary>
        /// Whichever of these is non-null decides which comment is compared and saved; activenode
        /// is checked first.
        /// </summary>
        private FendeVel.BlueFusionPP.DefNode activenode;
        private FendeVel.BlueFusionPP.Datatype activedatatype;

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
            this.buttonSave = new System.Windows.Forms.Button();
            this.textBoxContents = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // buttonSave
            // 
            this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonSave.Location = new System.Drawing.Point(74, 219);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 6;
            this.buttonSave.Text = "Apply";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.OnClickButtonSave);
            // 
            // textBoxContents
            // 
            this.textBoxContents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxContents.Location = new System.Drawing.Point(0, 0);
            this.textBoxContents.Multiline = true;
            this.textBoxContents.Name = "textBoxContents";
            this.textBoxContents.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxContents.Size = new System.Drawing.Size(161, 213);
            this.textBoxContents.TabIndex = 5;
            this.textBoxContents.Text = "Note contents";
            this.textBoxContents.TextChanged += new System.EventHandler(this.OnTextChangedNotes);
            // 
            // NotesFormView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(161, 254);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxContents);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MinimumSize = new System.Drawing.Size(105, 78);
            this.Name = "NotesFormView";
            this.Text = "NotesFormView";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion Designer

        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.TextBox textBoxContents;
        private IContainer components;

        #region --- Event Handling ---

        /// <summary>
        /// Example: with the stored comment "abc", typing "abcd" enables Apply, and deleting back
        /// to "abc" disables it again; the comparison is exact and case-sensitive.
        /// </summary>
        private void OnTextChangedNotes(object sender, EventArgs e)
        {
            if (activenode != null)
            {
                buttonSave.Enabled = (activenode.GetComment() != textBoxContents.Text);
            }
            else if (activedatatype != null)
            {
                buttonSave.Enabled = (activedatatype.GetComment() != textBoxContents.Text);
            }
        }

        private void OnClickButtonSave(object sender, EventArgs e)
        {
            // Disabled before saving so that CheckUnsavedChanges no longer reports pending edits.
            buttonSave.Enabled = false;

            if (activenode != null)
            {
                activenode.SetComment(textBoxContents.Text);

                // The null check skips raising the event when no handler is subscribed; a handler
                // receives the object just changed.
                if (objectChanged != null)
                {
                    objectChanged(activenode);
                }
            }
            else if (activedatatype != null)
            {
                activedatatype.SetComment(textBoxContents.Text);

                if (objectChanged != null)
                {
                    objectChanged(activedatatype);
                }
            }
        }

        #endregion --- Event Handling ---
    }
}
