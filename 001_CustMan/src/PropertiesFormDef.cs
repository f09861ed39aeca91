/*
 * Edits one definition in a properties pane. An existing definition shows its name, data type and
 * definition type locked. A new one picks a data type of its locale and a definition type, and is
 * created there on apply. LoadProperties keeps the definition types in a list parallel to the type
 * combo, so a selected index maps back to an enum value; each field change reruns ValidateChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Controls;

namespace FendeVel.CustMan
{
	/// <summary>
	/// A definition: its name, data type and definition type; shown as information, or entered for a new definition of a locale.
	/// </summary>
	public class PropertiesFormDef : PropertiesFormNew
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelDatatype;
		private ComboBoxEx comboBoxDatatype;
		private System.Windows.Forms.Label labelType;
		private ComboBoxEx comboBoxType;

		// Instance
		private Definition definition;
		private Locale locale;
		private Datatype datatype;
		/// <summary>
		/// Null for a new definition with no preselected type; the first listed type is then
		/// chosen.
		/// </summary>
		private DefinitionType? deftype;
		/// <summary>
		/// Holds the definition types in the same order as comboBoxType's descriptions, so types[i]
		/// is the value behind item i.
		/// </summary>
		private List<DefinitionType> types = new List<DefinitionType>();

		#region PropertiesFormBase
		public override object GetObject()
		{
			return definition;
		}

		public PropertiesFormDef(Definition d) : base(false)
		{
			InitializeComponent();

			definition = d;
			locale = d.GetLocale();
			deftype = d.GetDefinitionType();
		}

		/// <summary>
		/// A new definition of the locale; the data type and the definition type are preselected when given.
		/// </summary>
		public PropertiesFormDef(Datatype d, Locale l, DefinitionType? t) : base(true)
		{
			InitializeComponent();

			datatype = d;
			locale = l;
			deftype = t;
		}

		public override void LoadProperties(bool isreadonly)
		{
			this.comboBoxDatatype.Items.Clear();
			this.comboBoxType.Items.Clear();
			types.Clear();
			foreach (DefinitionType t in Enum.GetValues(typeof(DefinitionType)))
			{
				// DEFINITION_NONE is never offered; a new definition lists every other type, and
				// an existing one lists only its own.
				if (t != DefinitionType.DEFINITION_NONE && (isnew || t == deftype))
				{
					types.Add(t);
					this.comboBoxType.Items.Add(Program.GetEnumDescription(t));
				}
			}
			// IndexOf gives -1 when deftype is not listed (for example DEFINITION_NONE), and
			// Math.Max turns that into 0, the first entry.
			this.comboBoxType.SelectedIndex = Math.Max(0, deftype.HasValue ? types.IndexOf(deftype.Value) : 0);
			if (!isnew)
			{
				this.textBoxName.Text = definition.GetName();
				// For an existing definition, the data type combo holds just its own data type,
				// which is selected.
				this.comboBoxDatatype.SelectedIndex = this.comboBoxDatatype.Items.Add(definition.Data().Datatype);
				SetReadOnly();
				return;
			}
			foreach (Datatype d in locale.GetDatatypes(true))
			{
				int index = this.comboBoxDatatype.Items.Add(d);
				// The first data type is selected, then replaced by any later one whose name
				// equals the preselected data type's: with A, B and C and B preselected, index 0
				// is set and then index 1.
				if (index == 0 || (datatype != null && d.GetName() == datatype.GetName()))
				{
					this.comboBoxDatatype.SelectedIndex = index;
				}
			}
		}

		public override void SetReadOnly()
		{
			base.SetReadOnly();
			this.textBoxName.ReadOnly = true;
			this.comboBoxDatatype.ReadOnly = true;
			this.comboBoxType.ReadOnly = true;
		}

		public override void ValidateChanges()
		{
			if (isnew && this.textBoxName.Text.Trim().Length == 0)
			{
				ShowValidation("A definition needs a name.");
			}
			else if (isnew && this.comboBoxDatatype.SelectedItem == null)
			{
				ShowValidation("A definition needs a data type.");
			}
			else
			{
				ShowValidation(null);
			}
		}

		public override void ApplyProperties()
		{
			if (!isnew)
			{
				return;
			}
			try
			{
				// The selected index goes through the parallel types list to get the definition
				// type; on a BFExceptionSingle, isnew stays true.
				definition = locale.AddDefinition((Datatype)this.comboBoxDatatype.SelectedItem,
					types[this.comboBoxType.SelectedIndex], this.textBoxName.Text.Trim());
				isnew = false;
			}
			catch (BFExceptionSingle ex)
			{
				OnValidationFailed(ex.GetMessage());
			}
		}
		#endregion

		private void OnChanged(object sender, System.EventArgs e)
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
			this.labelName = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.labelDatatype = new System.Windows.Forms.Label();
			this.comboBoxDatatype = new ComboBoxEx();
			this.labelType = new System.Windows.Forms.Label();
			this.comboBoxType = new ComboBoxEx();
			this.SuspendLayout();
			// 
			// labelName
			// 
			this.labelName.AutoSize = true;
			this.labelName.Location = new System.Drawing.Point(9, 12);
			this.labelName.Name = "labelName";
			this.labelName.Size = new System.Drawing.Size(38, 13);
			this.labelName.TabIndex = 0;
			this.labelName.Text = "Name:";
			// 
			// textBoxName
			// 
			this.textBoxName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxName.Location = new System.Drawing.Point(12, 28);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(216, 20);
			this.textBoxName.TabIndex = 1;
			this.textBoxName.TextChanged += new System.EventHandler(this.OnChanged);
			// 
			// labelDatatype
			// 
			this.labelDatatype.AutoSize = true;
			this.labelDatatype.Location = new System.Drawing.Point(9, 56);
			this.labelDatatype.Name = "labelDatatype";
			this.labelDatatype.Size = new System.Drawing.Size(56, 13);
			this.labelDatatype.TabIndex = 2;
			this.labelDatatype.Text = "Data type:";
			// 
			// comboBoxDatatype
			// 
			this.comboBoxDatatype.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBoxDatatype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxDatatype.FormattingEnabled = true;
			this.comboBoxDatatype.Location = new System.Drawing.Point(12, 72);
			this.comboBoxDatatype.Name = "comboBoxDatatype";
			this.comboBoxDatatype.ReadOnly = false;
			this.comboBoxDatatype.Size = new System.Drawing.Size(216, 21);
			this.comboBoxDatatype.TabIndex = 3;
			this.comboBoxDatatype.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
			// 
			// labelType
			// 
			this.labelType.AutoSize = true;
			this.labelType.Location = new System.Drawing.Point(9, 100);
			this.labelType.Name = "labelType";
			this.labelType.Size = new System.Drawing.Size(78, 13);
			this.labelType.TabIndex = 4;
			this.labelType.Text = "Definition type:";
			// 
			// comboBoxType
			// 
			this.comboBoxType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.comboBoxType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxType.FormattingEnabled = true;
			this.comboBoxType.Location = new System.Drawing.Point(12, 116);
			this.comboBoxType.Name = "comboBoxType";
			this.comboBoxType.ReadOnly = false;
			this.comboBoxType.Size = new System.Drawing.Size(216, 21);
			this.comboBoxType.TabIndex = 5;
			this.comboBoxType.SelectedIndexChanged += new System.EventHandler(this.OnChanged);
			// 
			// PropertiesFormDef
			// 
			this.Controls.Add(this.comboBoxType);
			this.Controls.Add(this.labelType);
			this.Controls.Add(this.comboBoxDatatype);
			this.Controls.Add(this.labelDatatype);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelName);
			this.Name = "PropertiesFormDef";
			this.Text = "Definition";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
