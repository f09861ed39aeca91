/*
 * Base layout for the single-list testing forms: a status label, a result box that stays hidden
 * until used, and one details list. Derived forms set the columns in their constructor. In Reload
 * they call ClearOutput first and stop when it returns false, then fill rows with AddRow and
 * finish with ResizeColumns. Rule-based forms pass a rule count to PopulateRules. That either
 * fills the view's combo box, which calls FillRule, or calls FillRule directly for the last rule.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Controls;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormResultList: the layout that most testing forms share, a status line, an optional
	/// single result value and one list of the output's values.
	/// </summary>
	public class TestingFormResultList : TestingFormBase
	{
		/// <summary>
		/// Null until SetTestingFormView is called; this decides which path PopulateRules takes.
		/// </summary>
		protected TestingFormView tfv;
		private System.ComponentModel.IContainer components = null;
		private FendeVel.Controls.LineUserControl horizontalLineUserControl1;
		private System.Windows.Forms.Label labelChanged;
		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.TextBox textBoxResult;
		/// <summary>
		/// Protected so that derived forms can check its rows.
		/// </summary>
		protected FendeVel.Controls.ListViewEx listViewResults;

		//-----------------------------------------------------------------------------
		public TestingFormResultList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// DataFont comes from the base form, so the result list and result box share one data
			// font.
			this.listViewResults.Font = DataFont;
			this.textBoxResult.Font = DataFont;
			// Must run after InitializeComponent, which sets Name and Text to the base name; each
			// derived form gets its own type name instead.
			this.Name = this.Text = GetType().Name;
		}

		//-----------------------------------------------------------------------------
		//		SetTestingFormView(used by the rule-capable forms)
		//-----------------------------------------------------------------------------
		public void SetTestingFormView(TestingFormView val)
		{
			tfv = val;
		}

		//-----------------------------------------------------------------------------
		//		PopulateRules: fills the view's Rule combo box, which then calls FillRule;
		//		without a view the default (last) rule is shown
		//-----------------------------------------------------------------------------
		protected void PopulateRules(uint rules)
		{
			// With a view, the count fills its combo box. Without one, the last rule is shown: a
			// count of 3 calls FillRule(2), and a count of 0 gives -1, which Math.Max raises to 0.
			if (tfv != null)
				tfv.PopulateRuleComboBox((int)rules);
			else
				FillRule(Math.Max(0, (int)rules - 1));
		}

		//-----------------------------------------------------------------------------
		//		FillRule (overridden by the rule-capable forms)
		//-----------------------------------------------------------------------------
		public virtual void FillRule(int ruleIndex)
		{
		}

		//-----------------------------------------------------------------------------
		//		SetColumns
		//-----------------------------------------------------------------------------
		protected void SetColumns(params string[] titles)
		{
			// Each column starts 100 pixels wide until ResizeColumns fits it.
			foreach (string title in titles)
				this.listViewResults.Columns.Add(title, 100);
		}

		//-----------------------------------------------------------------------------
		//		ClearOutput: empties the form, false(and says so) when the output is invalid
		//-----------------------------------------------------------------------------
		protected bool ClearOutput(Output output)
		{
			// The list and status are reset before the validity check, so an invalid output leaves
			// an empty list with only the red message.
			this.listViewResults.Items.Clear();
			ShowStatus(string.Empty, Color.Black);
			// A null here also covers a derived form's `as` cast when it was given an output of
			// another type.
			if (output == null || (! output.Valid()))
			{
				ShowStatus(Properties.Resources.TestView_OutputInvalid, Color.Red);
				return false;
			}
			return true;
		}

		//-----------------------------------------------------------------------------
		//		ShowStatus / ShowChanged
		//-----------------------------------------------------------------------------
		protected void ShowStatus(string text, Color color)
		{
			this.labelChanged.ForeColor = color;
			this.labelChanged.Text = text;
		}

		protected void ShowChanged(bool changed)
		{
			// Green for changes applied, black for none.
			if (changed)
				ShowStatus(Properties.Resources.TestView_ChangesApplied, Color.Green);
			else
				ShowStatus(Properties.Resources.TestView_NoChangesApplied, Color.Black);
		}

		//-----------------------------------------------------------------------------
		//		ShowResult: the single value above the list
		//-----------------------------------------------------------------------------
		protected void ShowResult(string caption, string value)
		{
			this.labelResult.Text = caption;
			this.textBoxResult.Text = value;
			this.labelResult.Visible = this.textBoxResult.Visible = true;
			// Keeps a 6-pixel gap under the result box. With the designer layout the box ends at
			// 52, so the list moves from 32 down to 58. Its bottom stays at 239, so its height
			// becomes 181. A list that is already low enough is not moved.
			int top = this.textBoxResult.Bottom + 6;
			if (this.listViewResults.Top < top)
				this.listViewResults.SetBounds(this.listViewResults.Left, top, this.listViewResults.Width, this.listViewResults.Bottom - top);
		}

		//-----------------------------------------------------------------------------
		//		AddRow
		//-----------------------------------------------------------------------------
		protected ListViewItem AddRow(params string[] values)
		{
			// values needs at least one entry: the first fills the item's own column and the rest
			// become subitems in column order.
			ListViewItem item = this.listViewResults.Items.Add(values[0]);
			for (int i = 1; i < values.Length; i++)
				item.SubItems.Add(values[i]);
			return item;
		}

		protected static string YesNo(bool value)
		{
			// Text comes from the resources, so it follows the UI language.
			return value ? Properties.Resources.Yes : Properties.Resources.No;
		}

		//-----------------------------------------------------------------------------
		//		ResizeColumns: each column as wide as its content or its header, whichever is wider
		//-----------------------------------------------------------------------------
		protected void ResizeColumns()
		{
			foreach (ColumnHeader column in this.listViewResults.Columns)
			{
				// Fits the column to its content, then to its header, and keeps the wider of the
				// two. Content 80 with header 120 stays at 120; content 150 is wider, so the
				// column goes back to fitting its content.
				column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
				int width1 = column.Width;
				column.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
				if (width1 > column.Width)
					column.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only managed disposal releases the container; base.Dispose runs in either case.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.horizontalLineUserControl1 = new FendeVel.Controls.LineUserControl();
			this.labelChanged = new System.Windows.Forms.Label();
			this.labelResult = new System.Windows.Forms.Label();
			this.textBoxResult = new System.Windows.Forms.TextBox();
			this.listViewResults = new FendeVel.Controls.ListViewEx();
			this.SuspendLayout();
			// 
			// horizontalLineUserControl1
			// 
			this.horizontalLineUserControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.horizontalLineUserControl1.LineOrientation = FendeVel.Controls.LineOrientation.Vertical;
			this.horizontalLineUserControl1.Location = new System.Drawing.Point(0, 0);
			this.horizontalLineUserControl1.Name = "horizontalLineUserControl1";
			this.horizontalLineUserControl1.Size = new System.Drawing.Size(10, 251);
			this.horizontalLineUserControl1.TabIndex = 0;
			this.horizontalLineUserControl1.TabStop = false;
			// 
			// labelChanged
			// 
			this.labelChanged.AutoSize = true;
			this.labelChanged.Location = new System.Drawing.Point(12, 9);
			this.labelChanged.Name = "labelChanged";
			this.labelChanged.Size = new System.Drawing.Size(0, 17);
			this.labelChanged.TabIndex = 1;
			this.labelChanged.UseCompatibleTextRendering = true;
			// 
			// labelResult
			// 
			this.labelResult.AutoSize = true;
			this.labelResult.Location = new System.Drawing.Point(12, 35);
			this.labelResult.Name = "labelResult";
			this.labelResult.Size = new System.Drawing.Size(39, 17);
			this.labelResult.TabIndex = 2;
			this.labelResult.Text = "Result:";
			this.labelResult.UseCompatibleTextRendering = true;
			this.labelResult.Visible = false;
			// 
			// textBoxResult
			// 
			this.textBoxResult.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxResult.BackColor = System.Drawing.SystemColors.Window;
			this.textBoxResult.Location = new System.Drawing.Point(90, 32);
			this.textBoxResult.Name = "textBoxResult";
			this.textBoxResult.ReadOnly = true;
			this.textBoxResult.Size = new System.Drawing.Size(342, 20);
			this.textBoxResult.TabIndex = 3;
			this.textBoxResult.TabStop = false;
			this.textBoxResult.Visible = false;
			// 
			// listViewResults
			// 
			this.listViewResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewResults.FullRowSelect = true;
			this.listViewResults.HideSelection = false;
			this.listViewResults.Location = new System.Drawing.Point(12, 32);
			this.listViewResults.MultiSelect = false;
			this.listViewResults.Name = "listViewResults";
			this.listViewResults.Size = new System.Drawing.Size(420, 207);
			this.listViewResults.TabIndex = 4;
			this.listViewResults.UseCompatibleStateImageBehavior = false;
			this.listViewResults.View = System.Windows.Forms.View.Details;
			// 
			// TestingFormResultList
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(113, 149);
			this.ClientSize = new System.Drawing.Size(444, 251);
			this.Controls.Add(this.listViewResults);
			this.Controls.Add(this.textBoxResult);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(this.labelChanged);
			this.Controls.Add(this.horizontalLineUserControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TestingFormResultList";
			this.Text = "TestingFormResultList";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
