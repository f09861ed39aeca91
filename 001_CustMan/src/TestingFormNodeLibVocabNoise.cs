/*
 * A borderless form that lists the per-rule results of a vocabulary-noise node test in a details
 * list view. Reload keeps the given Output as an OutputNodeLibVocabNoise and has the
 * TestingFormView fill its rule combo box with the rule count. FillRule then shows only the rows
 * for one rule index. SetTestingFormView must be called before Reload, and Reload must succeed
 * before FillRule runs, since each relies on a field set earlier. The label reports invalid
 * output, a skipped default rule, or whether the rule changed anything.
 */
#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using FendeVel.BlueFusionPP;
using FendeVel.Controls;
using FendeVel.CustMan;

#endregion

namespace FendeVel.CustMan
{
	/// <summary>
	/// TestingFormNodeLibVocabNoise.
	/// </summary>
	public class TestingFormNodeLibVocabNoise : TestingFormBase
	{
        /// <summary>
        /// Holds the output from the last Reload; FillRule reads all its results from here.
        /// </summary>
        OutputNodeLibVocabNoise onvn;
        /// <summary>
        /// The view whose rule combo box Reload fills.
        /// </summary>
        TestingFormView tfv;
        private System.ComponentModel.IContainer components = null;
        private FendeVel.Controls.LineUserControl horizontalLineUserControl1;
        private System.Windows.Forms.Label labelChanged;
        private FendeVel.Controls.ListViewEx listViewResults;
        private ColumnHeader columnHeaderOutput;
        private ColumnHeader columnHeaderScore;
        private ColumnHeader columnHeaderAllNoise;
        private ColumnHeader columnHeaderFilteredWords;
        private FendeVel.Controls.LineUserControl lineUserControl2;
        private ColumnHeader columnHeaderInput;

		//-----------------------------------------------------------------------------
		public TestingFormNodeLibVocabNoise ()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent ();

            // The result list uses DataFont rather than the form's own font.
            this.listViewResults.Font = DataFont;
 		}

        //-----------------------------------------------------------------------------
        public void SetTestingFormView(TestingFormView val)
        {
            tfv = val;
        }

		//-----------------------------------------------------------------------------
		//		OnFormLoad
		//-----------------------------------------------------------------------------
		private void OnFormLoad(object sender, EventArgs e)
		{
		}

        //-----------------------------------------------------------------------------
        //		Reload
        //-----------------------------------------------------------------------------
        public override void Reload (Output output)
		{
            // The list is cleared first, so invalid output leaves it empty.
            this.listViewResults.Items.Clear();
            // This is a direct cast, so an Output of another type throws InvalidCastException
            // rather than becoming null; only a null output reaches the check below.
            onvn = (OutputNodeLibVocabNoise)output;
			if (onvn == null || (! onvn.Valid ()))
			{
                this.labelChanged.ForeColor = Color.Red;
                this.labelChanged.Text  = Properties.Resources.TestView_OutputInvalid;
                return;
            }

            // The rule count is passed so the view can offer one entry per rule; picking one is
            // expected to lead to FillRule.
            tfv.PopulateRuleComboBox((int)onvn.Rules());
        }

        //-----------------------------------------------------------------------------
        //		FillRule
        //-----------------------------------------------------------------------------
        public void FillRule(int ruleIndex)
        {
            this.listViewResults.Items.Clear();

            // see if this was the all-remaining rule default rule, see if we should skip it
            if ((onvn.SkipDefaultRule()) && (ruleIndex == (onvn.Rules() - 1)))
            {
                this.labelChanged.ForeColor = Color.Black;
                this.labelChanged.Text  = Properties.Resources.TestView_DefaultRuleSkipped;
                return; // done here
            }

            // changes made
            if (onvn.Changed((uint)ruleIndex))
            {
                this.labelChanged.ForeColor = Color.Green;
                this.labelChanged.Text  = Properties.Resources.TestView_ChangesApplied;
            }
            else // no changes
            {
                this.labelChanged.ForeColor = Color.Black;
                this.labelChanged.Text  = Properties.Resources.TestView_NoChangesApplied;
            }

            // Result, AllNoise and FilteredWords are read as parallel lists by position i. Only
            // entries whose Rule equals ruleIndex become rows.
            for (int i = 0; i < onvn.Result().Count; i++)
            {
                if (onvn.Result()[i].Rule == ruleIndex)
                {
                    ListViewItem item = this.listViewResults.Items.Add(onvn.Result()[i].In);
                    item.SubItems.Add(onvn.Result()[i].Out);
                    // The score is shown with two decimals, so 0.5 becomes "0.50".
                    item.SubItems.Add(onvn.Result()[i].Score.ToString("F02"));
                    if (onvn.AllNoise()[i])
                        item.SubItems.Add(Properties.Resources.Yes);
                    else
                        item.SubItems.Add(Properties.Resources.No);
                    string fwords = string.Empty;
                    int j = 0;
                    // Words are joined with " | ", so ["a","b","c"] becomes "a | b | c". With no
                    // words, the Filtered words cell is never added and stays blank.
                    if (onvn.FilteredWords()[i].Count > 0)
                    {
                        for (; j < onvn.FilteredWords()[i].Count - 1; j++)
                            fwords += onvn.FilteredWords()[i][j] + " | ";
                        fwords += onvn.FilteredWords()[i][j];
                        item.SubItems.Add(fwords);
                    }
                }
            }

            int width1, width2;
            // Each column is sized to its content, then to its header, and resized back to content
            // only if content was wider. For example, content 60 and header 90 leaves the column
            // at 90.
            columnHeaderInput.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            width1 = columnHeaderInput.Width;
            columnHeaderInput.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            width2 = columnHeaderInput.Width;
            if (width1 > width2)
                columnHeaderInput.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            columnHeaderOutput.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            width1 = columnHeaderOutput.Width;
            columnHeaderOutput.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            width2 = columnHeaderOutput.Width;
            if (width1 > width2)
                columnHeaderOutput.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            columnHeaderScore.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            width1 = columnHeaderScore.Width;
            columnHeaderScore.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            width2 = columnHeaderScore.Width;
            if (width1 > width2)
                columnHeaderScore.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            columnHeaderAllNoise.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            width1 = columnHeaderAllNoise.Width;
            columnHeaderAllNoise.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            width2 = columnHeaderAllNoise.Width;
            if (width1 > width2)
                columnHeaderAllNoise.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

            columnHeaderFilteredWords.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
            width1 = columnHeaderFilteredWords.Width;
            columnHeaderFilteredWords.AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
            width2 = columnHeaderFilteredWords.Width;
            if (width1 > width2)
                columnHeaderFilteredWords.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit Dispose, not from a finalizer.
			if(disposing)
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
            this.listViewResults = new FendeVel.Controls.ListViewEx();
            this.columnHeaderOutput = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderScore = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderAllNoise = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderFilteredWords = new System.Windows.Forms.ColumnHeader();
            this.lineUserControl2 = new FendeVel.Controls.LineUserControl();
            this.columnHeaderInput = new System.Windows.Forms.ColumnHeader();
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
            this.labelChanged.Size = new System.Drawing.Size(50, 17);
            this.labelChanged.TabIndex = 0;
            this.labelChanged.Text = "Changed";
            this.labelChanged.UseCompatibleTextRendering = true;
            // 
            // listViewResults
            // 
            this.listViewResults.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderInput,
            this.columnHeaderOutput,
            this.columnHeaderScore,
            this.columnHeaderAllNoise,
            this.columnHeaderFilteredWords});
            this.listViewResults.FullRowSelect = true;
            this.listViewResults.HideSelection = false;
            this.listViewResults.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.listViewResults.Location = new System.Drawing.Point(19, 83);
            this.listViewResults.MultiSelect = false;
            this.listViewResults.Name = "listViewResults";
            this.listViewResults.Size = new System.Drawing.Size(413, 138);
            this.listViewResults.TabIndex = 6;
            this.listViewResults.UseCompatibleStateImageBehavior = false;
            this.listViewResults.View = System.Windows.Forms.View.Details;
            // 
            // columnHeaderOutput
            // 
            this.columnHeaderOutput.Text = "Result";
            this.columnHeaderOutput.Width = 145;
            // 
            // columnHeaderScore
            // 
            this.columnHeaderScore.Text = "Score";
            this.columnHeaderScore.Width = 45;
            // 
            // columnHeaderAllNoise
            // 
            this.columnHeaderAllNoise.Text = "All noise";
            // 
            // columnHeaderFilteredWords
            // 
            this.columnHeaderFilteredWords.Text = "Filtered words";
            this.columnHeaderFilteredWords.Width = 156;
            // 
            // lineUserControl2
            // 
            this.lineUserControl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lineUserControl2.Location = new System.Drawing.Point(19, 64);
            this.lineUserControl2.Name = "lineUserControl2";
            this.lineUserControl2.Size = new System.Drawing.Size(413, 13);
            this.lineUserControl2.TabIndex = 3;
            this.lineUserControl2.TabStop = false;
            // 
            // columnHeaderInput
            // 
            this.columnHeaderInput.Text = "Input";
            this.columnHeaderInput.Width = 92;
            // 
            // TestingFormNodeLibVocabNoise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(113, 149);
            this.ClientSize = new System.Drawing.Size(444, 251);
            this.Controls.Add(this.lineUserControl2);
            this.Controls.Add(this.listViewResults);
            this.Controls.Add(this.labelChanged);
            this.Controls.Add(this.horizontalLineUserControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TestingFormNodeLibVocabNoise";
            this.Text = "TestingFormNodeLibVocabNoise";
            this.Load += new System.EventHandler(this.OnFormLoad);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
