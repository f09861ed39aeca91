/*
 * Edits one data type in a properties pane. An existing data type is shown locked, with its name
 * and its tokens one per line. A new one is typed in and created in its locale by ApplyProperties
 * from the trimmed name and the non-blank token lines. Every edit in either text box reruns
 * ValidateChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	/// <summary>
	/// A data type: its name and tokens; shown as information, or entered for a new data type of a locale.
	/// </summary>
	public class PropertiesFormDatatype : PropertiesFormNew
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.Label labelTokens;
		private System.Windows.Forms.TextBox textBoxTokens;

		// Instance
		private Datatype datatype;
		/// <summary>
		/// Set by both constructors; for a new data type, ApplyProperties adds it to this locale.
		/// </summary>
		private Locale locale;

		#region PropertiesFormBase
		public override object GetObject()
		{
			return datatype;
		}

		public PropertiesFormDatatype(Datatype d) : base(false)
		{
			InitializeComponent();

			datatype = d;
			locale = d.GetLocale();
		}

		/// <summary>
		/// A new data type of the locale.
		/// </summary>
		public PropertiesFormDatatype(Locale l) : base(true)
		{
			InitializeComponent();

			locale = l;
		}

		public override void LoadProperties(bool isreadonly)
		{
			if (isnew)
			{
				return;
			}
			// The token names are joined with Environment.NewLine so the box shows one per line,
			// the same layout GetTokens reads back.
			List<string> tokens = new List<string>();
			foreach (Token t in datatype.GetTokens())
			{
				tokens.Add(t.GetName());
			}
			this.textBoxName.Text = datatype.GetName();
			this.textBoxTokens.Text = string.Join(Environment.NewLine, tokens.ToArray());
			// Existing data types are always locked here, whatever isreadonly says; only a new one
			// can be edited.
			SetReadOnly();
		}

		public override void SetReadOnly()
		{
			base.SetReadOnly();
			this.textBoxName.ReadOnly = true;
			this.textBoxTokens.ReadOnly = true;
		}

		public override void ValidateChanges()
		{
			// The name is checked before the tokens, so only the first missing item is reported;
			// for an existing data type any message is cleared.
			if (isnew && this.textBoxName.Text.Trim().Length == 0)
			{
				ShowValidation("A data type needs a name.");
			}
			else if (isnew && GetTokens().Count == 0)
			{
				ShowValidation("A data type needs at least one token.");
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
				datatype = locale.AddDatatype(this.textBoxName.Text.Trim(), GetTokens());
				// Clearing isnew makes a second apply return early instead of adding the data type
				// again; on a BFExceptionSingle it stays true, so the user can correct the input
				// and retry.
				isnew = false;
			}
			catch (BFExceptionSingle ex)
			{
				OnValidationFailed(ex.GetMessage());
			}
		}
		#endregion

		// The tokens, one a line
		private List<string> GetTokens()
		{
			// Each line is trimmed and blank lines are dropped, but duplicates are kept: the lines
			// "  A ", "" and "B" give ["A", "B"].
			List<string> tokens = new List<string>();
			foreach (string line in this.textBoxTokens.Lines)
			{
				if (line.Trim().Length > 0)
				{
					tokens.Add(line.Trim());
				}
			}
			return tokens;
		}

		private void OnTextChanged(object sender, System.EventArgs e)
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
			this.labelTokens = new System.Windows.Forms.Label();
			this.textBoxTokens = new System.Windows.Forms.TextBox();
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
			this.textBoxName.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// labelTokens
			// 
			this.labelTokens.AutoSize = true;
			this.labelTokens.Location = new System.Drawing.Point(9, 56);
			this.labelTokens.Name = "labelTokens";
			this.labelTokens.Size = new System.Drawing.Size(110, 13);
			this.labelTokens.TabIndex = 2;
			this.labelTokens.Text = "Tokens (one a line):";
			// 
			// textBoxTokens
			// 
			this.textBoxTokens.AcceptsReturn = true;
			this.textBoxTokens.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBoxTokens.Location = new System.Drawing.Point(12, 72);
			this.textBoxTokens.Multiline = true;
			this.textBoxTokens.Name = "textBoxTokens";
			this.textBoxTokens.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxTokens.Size = new System.Drawing.Size(216, 86);
			this.textBoxTokens.TabIndex = 3;
			this.textBoxTokens.TextChanged += new System.EventHandler(this.OnTextChanged);
			// 
			// PropertiesFormDatatype
			// 
			this.Controls.Add(this.textBoxTokens);
			this.Controls.Add(this.labelTokens);
			this.Controls.Add(this.textBoxName);
			this.Controls.Add(this.labelName);
			this.Name = "PropertiesFormDatatype";
			this.Text = "Data Type";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
