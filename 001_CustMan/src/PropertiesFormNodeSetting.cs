/*
 * Abstract base for editors of nodes that hold one required text setting, with three concrete
 * subclasses at the end. The constructor sets the form title and label; subclasses supply GetValue
 * and SetValue against their typed node. Each text change revalidates, and empty text fails with a
 * message built from the label. ApplyProperties writes the text through SetValue and raises
 * OnObjectChanged with the base node.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	/// <summary>
	/// The editor of a node kind that holds one required text setting.
	/// </summary>
	public abstract class PropertiesFormNodeSetting : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelSetting;
		private System.Windows.Forms.TextBox textBoxSetting;

		// Instance
		private DefNode node;

		/// <summary>
		/// Only called from LoadProperties and ApplyProperties, never from the constructor, because
		/// subclasses assign their typed node after this base constructor returns.
		/// </summary>
		protected abstract string GetValue();
		protected abstract void SetValue(string value);

		#region PropertiesFormBase
		public override object GetObject()
		{
			return node;
		}

		protected PropertiesFormNodeSetting(DefNode n, string text, string label)
		{
			InitializeComponent();

			node = n;
			this.Text = text;
			this.labelSetting.Text = label;
		}

		public override void LoadProperties(bool isreadonly)
		{
			this.textBoxSetting.Text = GetValue();
		}

		public override void SetReadOnly()
		{
			this.textBoxSetting.ReadOnly = true;
		}

		public override void ValidateChanges()
		{
			if (this.textBoxSetting.Text.Length == 0)
			{
				// The label's trailing colon is dropped, so "Separator:" gives "Separator may not
				// be empty."
				OnValidationFailed(this.labelSetting.Text.TrimEnd(':') + " may not be empty.");
				return;
			}
			OnValidationSuccess();
		}

		public override void ApplyProperties()
		{
			SetValue(this.textBoxSetting.Text);

			// The node raised is the base DefNode field, the same object the subclass holds with
			// its typed field.
			OnObjectChanged(node);
		}
		#endregion

		private void OnTextChangedTextBoxSetting(object sender, System.EventArgs e)
		{
			ValidateChanges();
		}

		#region Windows Form Designer generated code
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelSetting = new System.Windows.Forms.Label();
			this.textBoxSetting = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// labelSetting
			// 
			this.labelSetting.AutoSize = true;
			this.labelSetting.Location = new System.Drawing.Point(9, 12);
			this.labelSetting.Name = "labelSetting";
			this.labelSetting.Size = new System.Drawing.Size(45, 13);
			this.labelSetting.TabIndex = 0;
			this.labelSetting.Text = "Setting:";
			// 
			// textBoxSetting
			// 
			this.textBoxSetting.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxSetting.Location = new System.Drawing.Point(12, 28);
			this.textBoxSetting.Name = "textBoxSetting";
			this.textBoxSetting.Size = new System.Drawing.Size(176, 20);
			this.textBoxSetting.TabIndex = 1;
			this.textBoxSetting.TextChanged += new System.EventHandler(this.OnTextChangedTextBoxSetting);
			// 
			// PropertiesFormNodeSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(100, 60);
			this.ClientSize = new System.Drawing.Size(200, 60);
			this.Controls.Add(this.textBoxSetting);
			this.Controls.Add(this.labelSetting);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeSetting";
			this.Text = "Node";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	public class PropertiesFormNodeDefaultCategories : PropertiesFormNodeSetting
	{
		/// <summary>
		/// Typed copy of the node so GetValue and SetValue can reach the categories accessors;
		/// assigned in the constructor body after the base constructor runs.
		/// </summary>
		private DefNodeDefaultCategories node;
		public PropertiesFormNodeDefaultCategories(DefNodeDefaultCategories n) : base(n, "Default Categories", "Categories:") { node = n; }
		protected override string GetValue() { return node.GetCategories(); }
		protected override void SetValue(string value) { node.SetCategories(value); }
	}

	public class PropertiesFormNodeTokenConcatenator : PropertiesFormNodeSetting
	{
		private DefNodeTokenConcatenator node;
		/// <summary>
		/// Edits the separator of a token concatenator; an empty separator fails validation.
		/// </summary>
		public PropertiesFormNodeTokenConcatenator(DefNodeTokenConcatenator n) : base(n, "Token Concatenator", "Separator:") { node = n; }
		protected override string GetValue() { return node.GetSeparator(); }
		protected override void SetValue(string value) { node.SetSeparator(value); }
	}

	public class PropertiesFormNodeCaseConcatenator : PropertiesFormNodeSetting
	{
		private DefNodeCaseConcatenator node;
		/// <summary>
		/// Same separator editing as the token concatenator, bound to a case concatenator node.
		/// </summary>
		public PropertiesFormNodeCaseConcatenator(DefNodeCaseConcatenator n) : base(n, "Case Concatenator", "Separator:") { node = n; }
		protected override string GetValue() { return node.GetSeparator(); }
		protected override void SetValue(string value) { node.SetSeparator(value); }
	}
}
