/*
 * Base layout for testing forms that show one or two lists. It has a status label, a result box
 * that stays hidden until used, and a horizontal split container. The first list is on top; the
 * bottom panel stays collapsed until a second list gets columns. Derived forms set columns in
 * their constructor. In Reload they call ClearOutput first and stop when it returns false, then
 * fill rows through AddRow, AddScores or AddPatterns, and finish with ResizeColumns. Each row's
 * tooltip comes from Describe, which maps the space-separated abbreviations in a value to
 * descriptions from an abbreviation dictionary.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Controls;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormTwoLists: the layout of the testing forms of the pattern, vocabulary and guess nodes, a status
	/// line, an optional single result value and one or two lists of the output's values, with tooltips that
	/// describe their categories and entities.
	/// </summary>
	public class TestingFormTwoLists : TestingFormBase
	{
		/// <summary>
		/// Created in InitializeComponent and owns the tooltip component, so disposing it also
		/// releases the tooltip.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private FendeVel.Controls.LineUserControl horizontalLineUserControl1;
		private System.Windows.Forms.Label labelChanged;
		private System.Windows.Forms.Label labelResult;
		private System.Windows.Forms.TextBox textBoxResult;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label labelFirst;
		private System.Windows.Forms.Label labelSecond;
		/// <summary>
		/// Upper panel of the split container; it fills the whole container while the second panel
		/// is collapsed.
		/// </summary>
		protected FendeVel.Controls.ListViewEx listViewFirst;
		/// <summary>
		/// Lower panel's list; it stays hidden until SetColumns is called for it.
		/// </summary>
		protected FendeVel.Controls.ListViewEx listViewSecond;
		/// <summary>
		/// Shows the description of the root in the result box; list rows use their own item
		/// tooltips.
		/// </summary>
		private System.Windows.Forms.ToolTip toolTip1;

		//-----------------------------------------------------------------------------
		public TestingFormTwoLists()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both lists and the result box use the base form's data font.
			this.listViewFirst.Font = DataFont;
			this.listViewSecond.Font = DataFont;
			this.textBoxResult.Font = DataFont;
			// Must follow InitializeComponent, which sets the base name; each derived form gets
			// its own type name.
			this.Name = this.Text = GetType().Name;
		}

		//-----------------------------------------------------------------------------
		//		SetColumns: the caption and columns of a list; the second list shows once it has columns
		//-----------------------------------------------------------------------------
		protected void SetColumns(ListViewEx list, string caption, params string[] titles)
		{
			(list == this.listViewFirst ? this.labelFirst : this.labelSecond).Text = caption;
			foreach (string title in titles)
				list.Columns.Add(title, 100);
			// The designer collapses the bottom panel, so forms that only set the first list's
			// columns show a single list.
			if (list == this.listViewSecond)
				this.splitContainer1.Panel2Collapsed = false;
		}

		//-----------------------------------------------------------------------------
		//		ClearOutput: empties the form, false (and says so) when the output is invalid
		//-----------------------------------------------------------------------------
		protected bool ClearOutput(Output output)
		{
			// Both lists and the result text are emptied, but a result box that is already shown
			// stays visible.
			this.listViewFirst.Items.Clear();
			this.listViewSecond.Items.Clear();
			this.textBoxResult.Text = string.Empty;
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
		//		ShowStatus
		//-----------------------------------------------------------------------------
		protected void ShowStatus(string text, Color color)
		{
			this.labelChanged.ForeColor = color;
			this.labelChanged.Text = text;
		}

		//-----------------------------------------------------------------------------
		//		ShowResult: the single value above the lists, with its description as tooltip
		//-----------------------------------------------------------------------------
		protected void ShowResult(string caption, string value, string tip)
		{
			this.labelResult.Text = caption;
			this.textBoxResult.Text = value;
			// The tip is normally the Describe text of the value, which is empty when the
			// dictionary knows none of its abbreviations.
			this.toolTip1.SetToolTip(this.textBoxResult, tip);
			// The layout changes only on the first call. The box ends at 52, so the split
			// container starts at 58, and its bottom stays at 239, making it 181 high. Later calls
			// only update the caption, text and tip.
			if (! this.textBoxResult.Visible)
			{
				this.labelResult.Visible = this.textBoxResult.Visible = true;
				int top = this.textBoxResult.Bottom + 6;
				this.splitContainer1.SetBounds(this.splitContainer1.Left, top, this.splitContainer1.Width, this.splitContainer1.Bottom - top);
			}
		}

		//-----------------------------------------------------------------------------
		//		AddRow
		//-----------------------------------------------------------------------------
		protected static ListViewItem AddRow(ListViewEx list, string tip, params string[] values)
		{
			// values needs at least one entry; the first fills the item's own column and the rest
			// become subitems in order.
			ListViewItem item = list.Items.Add(values[0]);
			for (int i = 1; i < values.Length; i++)
				item.SubItems.Add(values[i]);
			// This tooltip shows because the designer turns on ShowItemToolTips for both lists.
			item.ToolTipText = tip;
			return item;
		}

		//-----------------------------------------------------------------------------
		//		AddScores: one row per name and score
		//-----------------------------------------------------------------------------
		protected static void AddScores(ListViewEx list, AbbrevDescDictionary tips, Dictionary<string, double> scores)
		{
			// The value is formatted with "F02", so 2.345 shows as 2.35, and the key is described
			// for the tooltip.
			foreach (KeyValuePair<string, double> score in scores)
				AddRow(list, Describe(tips, score.Key), score.Key, score.Value.ToString("F02"));
		}

		//-----------------------------------------------------------------------------
		//		AddPatterns: one row per solution of each matched pattern, under PatternColumns
		//-----------------------------------------------------------------------------
		protected static readonly string[] PatternColumns = { "Matched", "Root", "Pattern", "Categories", "Words", "Sought", "Weight", "Stop", "Node" };

		/// <summary>
		/// Writes nine values per solution in PatternColumns order. The tooltip describes the root
		/// followed by the categories: root "S" with categories "NP VP" looks up "S NP VP". A
		/// pattern with no solutions adds no row and sets no stop status.
		/// </summary>
		protected void AddPatterns(ListViewEx list, AbbrevDescDictionary tips, List<OutputPatternSolutionStruct> patterns)
		{
			foreach (OutputPatternSolutionStruct pattern in patterns)
				foreach (OutputSolution solution in pattern.Solutions)
				{
					string[] values = SolutionValues(solution);
					AddRow(list, Describe(tips, values[0] + " " + values[2]), pattern.MatchedString, values[0], values[1], values[2], values[3],
						pattern.SoughtCat, pattern.Weight.ToString(), YesNo(pattern.Stop), pattern.NodeIndexInGroup.ToString());
					// Set once per solution row of a stopping pattern, so it survives as long as
					// no later status replaces it.
					if (pattern.Stop)
						ShowStatus(Properties.Resources.TestView_StopFlagPreventedProcessing, Color.Black);
				}
		}

		//-----------------------------------------------------------------------------
		//		SolutionValues: root, pattern number, categories and words of a solution
		//-----------------------------------------------------------------------------
		internal static string[] SolutionValues(OutputSolution solution)
		{
			// The derived forms index this array as root 0, pattern number 1, categories 2 and
			// words 3; categories and words are joined with single spaces.
			return new string[] { solution.GetRoot(), solution.GetPattern().ToString(),
				string.Join(" ", solution.GetCategories().ToArray()), string.Join(" ", solution.GetWords().ToArray()) };
		}

		//-----------------------------------------------------------------------------
		//		Describe: the descriptions of the space separated abbreviations that the dictionary knows
		//-----------------------------------------------------------------------------
		internal static string Describe(AbbrevDescDictionary tips, string abbreviations)
		{
			// A null dictionary gives an empty string. When a dictionary is given, abbreviations
			// must not be null. Pieces with an empty description are dropped: with "NP XX VP" and
			// XX unknown, only the descriptions of NP and VP are joined with a space.
			List<string> descriptions = new List<string>();
			if (tips != null)
				foreach (string abbreviation in abbreviations.Split(' '))
					if (tips.GetAbbreviationDescription(abbreviation).Length > 0)
						descriptions.Add(tips.GetAbbreviationDescription(abbreviation));
			return string.Join(" ", descriptions.ToArray());
		}

		protected static string YesNo(bool value)
		{
			return value ? Properties.Resources.Yes : Properties.Resources.No;
		}

		//-----------------------------------------------------------------------------
		//		ResizeColumns: each column as wide as its content or its header, whichever is wider
		//-----------------------------------------------------------------------------
		protected void ResizeColumns()
		{
			// Both lists are fitted, including a second list that has no columns or is collapsed.
			foreach (ListViewEx list in new ListViewEx[] { this.listViewFirst, this.listViewSecond })
				foreach (ColumnHeader column in list.Columns)
				{
					// Fits the column to its content, then to its header, and keeps the wider; a
					// column whose content is wider than its header goes back to fitting its
					// content.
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
			// Only managed disposal releases the container, and with it the tooltip; base.Dispose
			// runs in either case.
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
			this.components = new System.ComponentModel.Container();
			this.horizontalLineUserControl1 = new FendeVel.Controls.LineUserControl();
			this.labelChanged = new System.Windows.Forms.Label();
			this.labelResult = new System.Windows.Forms.Label();
			this.textBoxResult = new System.Windows.Forms.TextBox();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.labelFirst = new System.Windows.Forms.Label();
			this.listViewFirst = new FendeVel.Controls.ListViewEx();
			this.labelSecond = new System.Windows.Forms.Label();
			this.listViewSecond = new FendeVel.Controls.ListViewEx();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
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
			this.textBoxResult.Visible = false;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.splitContainer1.Location = new System.Drawing.Point(12, 32);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.listViewFirst);
			this.splitContainer1.Panel1.Controls.Add(this.labelFirst);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.listViewSecond);
			this.splitContainer1.Panel2.Controls.Add(this.labelSecond);
			this.splitContainer1.Panel2Collapsed = true;
			this.splitContainer1.Size = new System.Drawing.Size(420, 207);
			this.splitContainer1.SplitterDistance = 100;
			this.splitContainer1.TabIndex = 4;
			// 
			// labelFirst
			// 
			this.labelFirst.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelFirst.Location = new System.Drawing.Point(0, 0);
			this.labelFirst.Name = "labelFirst";
			this.labelFirst.Size = new System.Drawing.Size(420, 20);
			this.labelFirst.TabIndex = 0;
			this.labelFirst.UseCompatibleTextRendering = true;
			// 
			// listViewFirst
			// 
			this.listViewFirst.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewFirst.FullRowSelect = true;
			this.listViewFirst.HideSelection = false;
			this.listViewFirst.Location = new System.Drawing.Point(0, 20);
			this.listViewFirst.MultiSelect = false;
			this.listViewFirst.Name = "listViewFirst";
			this.listViewFirst.ShowItemToolTips = true;
			this.listViewFirst.Size = new System.Drawing.Size(420, 187);
			this.listViewFirst.TabIndex = 1;
			this.listViewFirst.UseCompatibleStateImageBehavior = false;
			this.listViewFirst.View = System.Windows.Forms.View.Details;
			// 
			// labelSecond
			// 
			this.labelSecond.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelSecond.Location = new System.Drawing.Point(0, 0);
			this.labelSecond.Name = "labelSecond";
			this.labelSecond.Size = new System.Drawing.Size(420, 20);
			this.labelSecond.TabIndex = 0;
			this.labelSecond.UseCompatibleTextRendering = true;
			// 
			// listViewSecond
			// 
			this.listViewSecond.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listViewSecond.FullRowSelect = true;
			this.listViewSecond.HideSelection = false;
			this.listViewSecond.Location = new System.Drawing.Point(0, 20);
			this.listViewSecond.MultiSelect = false;
			this.listViewSecond.Name = "listViewSecond";
			this.listViewSecond.ShowItemToolTips = true;
			this.listViewSecond.Size = new System.Drawing.Size(420, 83);
			this.listViewSecond.TabIndex = 1;
			this.listViewSecond.UseCompatibleStateImageBehavior = false;
			this.listViewSecond.View = System.Windows.Forms.View.Details;
			// 
			// TestingFormTwoLists
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(113, 149);
			this.ClientSize = new System.Drawing.Size(444, 251);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.textBoxResult);
			this.Controls.Add(this.labelResult);
			this.Controls.Add(this.labelChanged);
			this.Controls.Add(this.horizontalLineUserControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TestingFormTwoLists";
			this.Text = "TestingFormTwoLists";
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
