/*
 * Edits which named definition a node embeds, chosen from a sorted drop-down list. LoadProperties
 * collects the names of the fixed definition type across the locale's data types, drops repeats,
 * and selects the name GetCalled returns. ApplyProperties hands the selection to SetCalled and
 * reports the node as changed. Each subclass keeps its own typed reference to the node, so its
 * GetCalled and SetCalled can reach that node kind's accessors. Edit... does not edit here; it
 * raises a request to open the selected definition.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Controls;

namespace FendeVel.CustMan
{
	/// <summary>
	/// The editor of a node that calls a definition of one type: the called definition and an Edit... button.
	/// </summary>
	public abstract class PropertiesFormNodeEmbedDefinition : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelDefn;
		private ComboBoxEx comboBoxDefinition;
		private System.Windows.Forms.Button btnEdit;

		// Instance
		private DefNode node;
		/// <summary>
		/// The definition type that fills the list, also sent with each edit request.
		/// </summary>
		private DefinitionType type;

		/// <summary>
		/// Read and write the embedded name on the concrete node, since the base holds it only as
		/// DefNode.
		/// </summary>
		protected abstract string GetCalled();
		protected abstract void SetCalled(string definition);

		#region PropertiesFormBase
		public override object GetObject()
		{
			return node;
		}

		protected PropertiesFormNodeEmbedDefinition(DefNode n, DefinitionType t, string text)
		{
			InitializeComponent();

			node = n;
			type = t;
			this.Text = text;
		}

		// The definitions of the type in the node's locale and the locales it inherits from, of any data type.
		public override void LoadProperties(bool isreadonly)
		{
			// One name can exist under several data types and is listed once. Contains compares
			// case-sensitively, so "Addr" and "addr" would both appear.
			StringCollection names = new StringCollection();
			Locale locale = node.GetDefinition().GetLocale();
			foreach (Datatype datatype in locale.GetDatatypes(true))
			{
				foreach (Definition d in locale.GetDefinitions(datatype, type, true))
				{
					if (!names.Contains(d.GetName()))
					{
						names.Add(d.GetName());
					}
				}
			}
			LoadStringsCombo(this.comboBoxDefinition, GetCalled(), names, true);
		}

		public override void SetReadOnly()
		{
			this.comboBoxDefinition.ReadOnly = true;
			this.btnEdit.Enabled = false;
		}

		public override void ValidateChanges()
		{
			OnValidationSuccess();
		}

		public override void ApplyProperties()
		{
			SetCalled(GetSelectedStringsCombo(this.comboBoxDefinition));

			OnObjectChanged(node);
		}
		#endregion

		private void OnSelectedIndexChangedComboBoxDefinition(object sender, System.EventArgs e)
		{
			// Edit... is enabled only for an editable combo with a non-empty selection, so after
			// SetReadOnly a change of selection cannot re-enable it.
			this.btnEdit.Enabled = !this.comboBoxDefinition.ReadOnly && GetSelectedStringsCombo(this.comboBoxDefinition).Length > 0;
			ValidateChanges();
		}

		private void btnEdit_Click(object sender, System.EventArgs e)
		{
			string defName = GetSelectedStringsCombo(this.comboBoxDefinition);
			if (!string.IsNullOrEmpty(defName))
			{
				// The request carries the name, the type and the node's own locale, so the handler
				// can look the definition up from that locale.
				EditDefinitionArgs args = new EditDefinitionArgs();
				args.DefinitionName = defName;
				args.DefinitionType = type;
				args.BaseLocale = node.GetDefinition().GetLocale();

				OnEditDefinition(args);
			}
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
			this.comboBoxDefinition = new ComboBoxEx();
			this.labelDefn = new System.Windows.Forms.Label();
			this.btnEdit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// comboBoxDefinition
			// 
			this.comboBoxDefinition.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBoxDefinition.AutoShowTooltip = true;
			this.comboBoxDefinition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDefinition.FormattingEnabled = true;
			this.comboBoxDefinition.Location = new System.Drawing.Point(12, 28);
			this.comboBoxDefinition.Name = "comboBoxDefinition";
			this.comboBoxDefinition.ReadOnly = false;
			this.comboBoxDefinition.Size = new System.Drawing.Size(221, 21);
			this.comboBoxDefinition.Sorted = true;
			this.comboBoxDefinition.TabIndex = 1;
			this.comboBoxDefinition.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedComboBoxDefinition);
			// 
			// labelDefn
			// 
			this.labelDefn.AutoSize = true;
			this.labelDefn.Location = new System.Drawing.Point(9, 12);
			this.labelDefn.Name = "labelDefn";
			this.labelDefn.Size = new System.Drawing.Size(54, 13);
			this.labelDefn.TabIndex = 0;
			this.labelDefn.Text = "Definition:";
			// 
			// btnEdit
			// 
			this.btnEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			this.btnEdit.Location = new System.Drawing.Point(163, 55);
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Size = new System.Drawing.Size(70, 23);
			this.btnEdit.TabIndex = 2;
			this.btnEdit.Text = "Edit...";
			this.btnEdit.UseVisualStyleBackColor = true;
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// PropertiesFormNodeEmbedDefinition
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(152, 85);
			this.ClientSize = new System.Drawing.Size(241, 90);
			this.Controls.Add(this.btnEdit);
			this.Controls.Add(this.comboBoxDefinition);
			this.Controls.Add(this.labelDefn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeEmbedDefinition";
			this.Text = "Embedded Definition";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	public class PropertiesFormNodeEmbedDefinitionCase : PropertiesFormNodeEmbedDefinition
	{
		/// <summary>
		/// A second, typed reference to the same node the base stores.
		/// </summary>
		private DefNodeEmbedDefinitionCase node;
		public PropertiesFormNodeEmbedDefinitionCase(DefNodeEmbedDefinitionCase n) : base(n, DefinitionType.DEFINITION_CASE, "Embedded Case Definition") { node = n; }
		/// <summary>
		/// On this typed reference GetDefinition returns the embedded name as a string, while the
		/// base calls GetDefinition through DefNode to reach the owning definition.
		/// </summary>
		protected override string GetCalled() { return node.GetDefinition(); }
		protected override void SetCalled(string definition) { node.SetDefinition(definition); }
	}

	public class PropertiesFormNodeEmbedDefinitionGuessLanguage : PropertiesFormNodeEmbedDefinition
	{
		private DefNodeEmbedDefinitionGuessLanguage node;
		public PropertiesFormNodeEmbedDefinitionGuessLanguage(DefNodeEmbedDefinitionGuessLanguage n) : base(n, DefinitionType.DEFINITION_GUESS_LANGUAGE, "Embedded Language Guess Definition") { node = n; }
		protected override string GetCalled() { return node.GetEmbeddedDefinition(); }
		protected override void SetCalled(string definition) { node.SetEmbeddedDefinition(definition); }
	}
}
