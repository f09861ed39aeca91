/*
 * Edits a token mapping extraction node's separator string and default token. LoadProperties fills
 * the check box, text box and sorted combo box from the node, and the event handlers keep the text
 * box in step with the check box and revalidate on every change. ApplyProperties writes the
 * controls back, turning an unticked box into an empty separator and the None entry into an empty
 * default token. Whenever an edit empties the text box, the None resource text takes its place,
 * and ValidateChanges rejects that text while the box is ticked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Controls;

namespace FendeVel.CustMan
{
	public class PropertiesFormNodeTokenMappingsExtraction : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkBox1;
		private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label1;
        private ComboBoxEx comboBoxDefTok;

		private DefNodeTokenMappingExtraction node = null;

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
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxDefTok = new FendeVel.Controls.ComboBoxEx();
            this.SuspendLayout();
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(12, 12);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(125, 17);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "Use token separator:";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.OnCheckedChangedUseSeparator);
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(140, 10);
            this.textBox1.MaxLength = 1023;
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(37, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.TextChanged += new System.EventHandler(this.OnTextChangedSeparator);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Default Token:";
            // 
            // comboBoxDefTok
            // 
            this.comboBoxDefTok.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxDefTok.AutoShowTooltip = true;
            this.comboBoxDefTok.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDefTok.FormattingEnabled = true;
            this.comboBoxDefTok.Location = new System.Drawing.Point(12, 56);
            this.comboBoxDefTok.Name = "comboBoxDefTok";
            this.comboBoxDefTok.ReadOnly = false;
            this.comboBoxDefTok.Size = new System.Drawing.Size(165, 21);
            this.comboBoxDefTok.Sorted = true;
            this.comboBoxDefTok.TabIndex = 4;
            this.comboBoxDefTok.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChangedDefaultToken);
            // 
            // PropertiesFormNodeTokenMappingsExtraction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(179, 50);
            this.ClientSize = new System.Drawing.Size(196, 105);
            this.Controls.Add(this.comboBoxDefTok);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.textBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormNodeTokenMappingsExtraction";
            this.Text = "Token Mappings Extraction";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		public override object GetObject()
		{
			return node;
		}

		#region Constructor
		public PropertiesFormNodeTokenMappingsExtraction(DefNodeTokenMappingExtraction n)
		{
			InitializeComponent();

			node = n;
			// Replaces the 1023 limit set in InitializeComponent with the shared separator limit.
			textBox1.MaxLength = Constants.MAX_CHARS_EXTRACTION_SEPARATOR;
		}
		#endregion

		#region LoadProperties
		public override void LoadProperties(bool isreadonly)
		{
			// Clear anything previous
			string separator = node.GetSeparator();
			// The node stores "no separator" as an empty string, shown here as an unticked,
			// disabled box.
			if( separator == string.Empty )
			{
				checkBox1.Checked = false;
				textBox1.Text = string.Empty;
				textBox1.Enabled = false;
			}
			else
			{
				checkBox1.Checked = true;
				textBox1.Text = separator;
				textBox1.Enabled = true;
			}

			// Load the token list.
			comboBoxDefTok.Items.Clear();
			// None is added first, so a default token that matches no token name leaves None
			// selected.
			comboBoxDefTok.Items.Add (Properties.Resources.TreeItem_None);
			List<Token> toklist = node.GetDefinition().GetDatatype().GetTokens();
			string deftok = node.GetDefaultToken();
			foreach( Token tok in toklist )
			{
				comboBoxDefTok.Items.Add (tok.GetName());
			}
			// Indices shift while the sorted list fills, so look up the final position by name.
			int selectindex = comboBoxDefTok.Items.IndexOf(Properties.Resources.TreeItem_None);
			foreach( Token tok in toklist )
			{
				if ( tok.GetName().Equals(deftok) )
				{
					selectindex = comboBoxDefTok.Items.IndexOf(tok.GetName());
				}
			}
			comboBoxDefTok.SelectedIndex = selectindex;
		}
		#endregion
		#region SetReadOnly
		public override void SetReadOnly()
		{
            // AutoCheck false stops clicks from toggling the box while leaving it visible and
            // readable.
            checkBox1.AutoCheck = false;
            textBox1.ReadOnly = true;
		}
		#endregion

		#region ValidateChanges
		public override void ValidateChanges()
		{
            // Because OnTextChangedSeparator puts the None text into an emptied box, this test is
            // what catches a ticked box with no separator typed.
            if (checkBox1.Checked == true && textBox1.Text == Properties.Resources.TreeItem_None)
            {
				OnValidationFailed(CustMan.Properties.Resources.SeparatorStringEmpty);
                return;
            }
			OnValidationSuccess();
		}
		#endregion
		#region ApplyProperties
		public override void ApplyProperties()
		{
            // The separator
            if( false == checkBox1.Checked)
            {
                node.SetSeparator(string.Empty);
            }
            else
            {
                node.SetSeparator(textBox1.Text);
            }

            // The default token;
			string deftok = comboBoxDefTok.SelectedItem.ToString();
			// Choosing None stores an empty default token on the node.
			if ( deftok.Equals(Properties.Resources.TreeItem_None) )
			{
				deftok = string.Empty;
			}
			node.SetDefaultToken( deftok );
			
            OnObjectChanged(node);
        }
		#endregion

        private void OnCheckedChangedUseSeparator(object sender, System.EventArgs e)
        {
            // Unticking puts the None text in and disables the box; ticking only enables it, so
            // the box still shows None and validation fails until a separator is typed.
            if (false == checkBox1.Checked)
            {
                textBox1.Text = Properties.Resources.TreeItem_None;
                this.textBox1.Enabled = false;
            }
            else
            {
                this.textBox1.Enabled = true;
            }
            this.ValidateChanges();
        }

        private void OnTextChangedSeparator(object sender, System.EventArgs e)
        {
            // Setting Text here raises TextChanged again; that second call finds non-empty text
            // and just revalidates.
            if (textBox1.Text.Length == 0)
            {
                textBox1.Text = Properties.Resources.TreeItem_None;
            }
            this.ValidateChanges();
        }

		private void OnSelectedIndexChangedDefaultToken(object sender, System.EventArgs e)
		{
			this.ValidateChanges();
		}
	}
}
