/*
 * Shows the facts of node kinds that have nothing to edit. Each subclass only supplies its node
 * type and window title. LoadProperties builds one label from the node's title, its library when
 * it has one, and the owning definition's name, data type and definition type. Of the other
 * PropertiesFormBase members only ValidateChanges does anything, and it always reports success, so
 * these pages never hold up the host.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
	/// <summary>
	/// The editor of a node kind that holds no settings of its own: its title, its library
	/// and the definition that holds it (name, data type, type), as information only.
	/// </summary>
	public class PropertiesFormNodeInfo : PropertiesFormBase
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelInfo;

		// Instance
		protected DefNode node;

		#region PropertiesFormBase
		public override object GetObject()
		{
			return node;
		}

		/// <summary>
		/// Protected, so only the subclasses below create it, each fixing the title shown in the
		/// window.
		/// </summary>
		protected PropertiesFormNodeInfo(DefNode n, string text)
		{
			InitializeComponent();

			node = n;
			this.Text = text;
		}

		public override void LoadProperties(bool isreadonly)
		{
			Definition def = node.GetDefinition();
			string info = "Title: " + node.GetTitle();
			// With an empty library the label has four lines: Title, Definition, Data type and
			// Definition type.
			if (node.GetLibrary().Length > 0)
			{
				info += "\nLibrary: " + node.GetLibrary();
			}
			// Each appended part begins with \n, so Title stays the first line whether or not a
			// library line was added.
			info += "\nDefinition: " + def.GetName()
				+ "\nData type: " + def.Data().Datatype
				+ "\nDefinition type: " + Program.GetEnumDescription(def.GetDefinitionType());
			this.labelInfo.Text = info;
		}

		public override void SetReadOnly()
		{
		}

		public override void ValidateChanges()
		{
			// Nothing can be entered here, so there is nothing to reject.
			OnValidationSuccess();
		}

		public override void ApplyProperties()
		{
		}
		#endregion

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
			this.labelInfo = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelInfo
			// 
			this.labelInfo.AutoSize = true;
			this.labelInfo.Location = new System.Drawing.Point(10, 12);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(30, 13);
			this.labelInfo.TabIndex = 0;
			this.labelInfo.Text = "Title:";
			// 
			// PropertiesFormNodeInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(100, 80);
			this.ClientSize = new System.Drawing.Size(200, 90);
			this.Controls.Add(this.labelInfo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PropertiesFormNodeInfo";
			this.Text = "Node";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	/// <summary>
	/// Each of these classes only binds one node type to its title. Everything shown comes from the
	/// base LoadProperties.
	/// </summary>
	public class PropertiesFormNodeDefinitionAnalysis : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeDefinitionAnalysis(DefNodeDefinitionAnalysis n) : base(n, "Pattern Analysis Definition") { }
	}

	public class PropertiesFormNodeDefinitionExtraction : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeDefinitionExtraction(DefNodeDefinitionExtraction n) : base(n, "Extraction Definition") { }
	}

	public class PropertiesFormNodeDefinitionGuessLocale : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeDefinitionGuessLocale(DefNodeDefinitionGuessLocale n) : base(n, "Locale Guess Definition") { }
	}

	public class PropertiesFormNodeDefinitionIdentification : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeDefinitionIdentification(DefNodeDefinitionIdentification n) : base(n, "Identification Definition") { }
	}

	public class PropertiesFormNodeDefinitionParse : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeDefinitionParse(DefNodeDefinitionParse n) : base(n, "Parse Definition") { }
	}

	public class PropertiesFormNodeDefinitionStandardization : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeDefinitionStandardization(DefNodeDefinitionStandardization n) : base(n, "Standardization Definition") { }
	}

	public class PropertiesFormNodeEntityScoring : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeEntityScoring(DefNodeEntityScoring n) : base(n, "Entity Scoring") { }
	}

	public class PropertiesFormNodeMatchEncoding : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeMatchEncoding(DefNodeMatchEncoding n) : base(n, "Match Encoding") { }
	}

	public class PropertiesFormNodeNumberCheck : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeNumberCheck(DefNodeNumberCheck n) : base(n, "Number Check") { }
	}

	public class PropertiesFormNodePatternExtractionSummary : PropertiesFormNodeInfo
	{
		public PropertiesFormNodePatternExtractionSummary(DefNodePatternExtractionSummary n) : base(n, "Pattern Extraction Summary") { }
	}

	public class PropertiesFormNodeNormalizationTrim : PropertiesFormNodeInfo
	{
		public PropertiesFormNodeNormalizationTrim(DefNodeNormalizationTrim n) : base(n, "Trim") { }
	}
}
