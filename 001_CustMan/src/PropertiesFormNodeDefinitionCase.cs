/*
 * Provides a borderless properties panel that edits a case-definition node. LoadProperties copies
 * the node's surface flag, Unicode flag and output case into two check boxes and a combo box, and
 * ApplyProperties writes all three back and then raises OnObjectChanged. Every control change
 * calls ValidateChanges, which here always reports success because no value can be invalid.
 * SetReadOnly blocks edits without disabling or hiding the controls.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Controls;
using FendeVel.Foundation;
using Message = FendeVel.Windows.Forms.PopupMessageBox;

namespace FendeVel.CustMan
{
	/// <summary>
	/// Summary description for PropertiesFormNodeDefinitionCase.
	/// </summary>
	public class PropertiesFormNodeDefinitionCase : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components;
		#region W.B. properties
		private System.Windows.Forms.CheckBox checkBoxSurface;
		private System.Windows.Forms.Label label3;
		private ComboBoxEx comboBoxOutputCase;
		private System.Windows.Forms.CheckBox checkBoxUnicode;
		#endregion
	
		// Instance
		private DefNodeDefinitionCase node;

		#region PropertiesFormBase
		/// <summary>
		/// Hands the base class the node being edited, which is the same instance later passed to
		/// OnObjectChanged.
		/// </summary>
		public override object GetObject()
		{
			return node;
		}


		/// <summary>
		/// Constructor.
		/// </summary>
		public PropertiesFormNodeDefinitionCase(DefNodeDefinitionCase n)
		{
			// The controls must exist before LoadProperties or SetReadOnly touch them.
			InitializeComponent();

			node = n;
		}
	

		public override void LoadProperties(bool isreadonly)
		{
			this.checkBoxSurface.Checked = node.GetSurface();
			this.checkBoxUnicode.Checked = node.GetUnicode();
			CaseType caseType = node.GetOutputCase();
			// The base helper fills the combo and selects the node's current case type.
			LoadCaseTypeCombo(this.comboBoxOutputCase, caseType);
		}

		public override void SetReadOnly()
		{
			// With AutoCheck off, clicks no longer toggle the box, but it stays enabled and
			// readable.
			this.checkBoxSurface.AutoCheck = false;
			this.comboBoxOutputCase.ReadOnly = true;
			this.checkBoxUnicode.AutoCheck = false;
		}

		public override void ValidateChanges()
		{
			// None of the three settings can be invalid, so every change passes.
			OnValidationSuccess();
		}

		
		public override void ApplyProperties()
		{
			node.SetSurface(this.checkBoxSurface.Checked);
			node.SetUnicode(this.checkBoxUnicode.Checked);
			CaseType caseType = GetSelectedCaseTypeCombo(this.comboBoxOutputCase);
			// The combo's selection is read back through the base helper that loaded it.
			node.SetOutputCase(caseType);

			// Notifies listeners only after all three values are on the node.
			OnObjectChanged(node);
		}

		#endregion

		private void OnCheckChangedCheckBoxSurface(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

		private void OnCheckChangedUnicode(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

		private void OnTextChangedTextBoxNotes(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}
		private void OnSelectedIndexChangedComboBoxCase(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer container only on an explicit dispose, not from a finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.checkBoxSurface = new System.Windows.Forms.CheckBox();
            this.comboBoxOutputCase = new ComboBoxEx();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxUnicode = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // checkBoxSurface
            // 
            this.checkBoxSurface.AutoSize = true;
            this.checkBoxSurface.Location = new System.Drawing.Point(10, 12);
            this.checkBoxSurface.Name = "checkBoxSurface";
            this.checkBoxSurface.Size = new System.Drawing.Size(63, 17);
            this.checkBoxSurface.TabIndex = 0;
            this.checkBoxSurface.Text = "Surface";
            this.checkBoxSurface.UseVisualStyleBackColor = true;
            this.checkBoxSurface.CheckedChanged += new System.EventHandler(this.OnCheckChangedCheckBoxSurface);
            // 
            // comboBoxOutputCase
            // 
            this.comboBoxOutputCase.AutoShowTooltip = true;
            this.comboBoxOutputCase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutputCase.FormattingEnabled = true;
            this.comboBoxOutputCase.Location = new System.Drawing.Point(10, 82);
            this.comboBoxOutputCase.Name = "comboBoxOutputCase";
            this.comboBoxOutputCase.ReadOnly = false;
            this.comboBoxOutputCase.Size = new System.Drawing.Size(95, 21);
            this.comboBoxOutputCase.Sorted = true;
            this.comboBoxOutputCase.TabIndex = 2;
            this.comboBoxOutputCase.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboBoxCase);
            this.comboBoxOutputCase.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 66);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(68, 13);
            this.label3.TabIndex = 1;
            this.label3.Text = "Output case:";
            // 
            // checkBoxUnicode
            // 
            this.checkBoxUnicode.AutoSize = true;
            this.checkBoxUnicode.Location = new System.Drawing.Point(10, 36);
            this.checkBoxUnicode.Name = "checkBoxUnicode";
            this.checkBoxUnicode.Size = new System.Drawing.Size(100, 17);
            this.checkBoxUnicode.TabIndex = 3;
            this.checkBoxUnicode.Text = "Unicode casing";
            this.checkBoxUnicode.UseVisualStyleBackColor = true;
            this.checkBoxUnicode.CheckedChanged += new System.EventHandler(this.OnCheckChangedUnicode);
            // 
            // PropertiesFormNodeDefinitionCase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.ClientSize = new System.Drawing.Size(115, 155);
            this.Controls.Add(this.checkBoxUnicode);
            this.Controls.Add(this.comboBoxOutputCase);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBoxSurface);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeDefinitionCase";
            this.Text = "Case Definition";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
