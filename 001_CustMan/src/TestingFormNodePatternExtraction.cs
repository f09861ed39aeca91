/*
 * Shows a pattern-extraction node's test output as a tree: one root per iteration with the input
 * text and that iteration's word runs, a child per matched phrase with its pattern number, and a
 * grandchild per solution. Root and phrase nodes are ExtractionTreeNode kinds that draw their own
 * text through the owner-draw handler; other nodes use default drawing. Output that is null after
 * the cast or not valid leaves the tree empty and puts a red message in the label.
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
	/// TestingFormNodePatternExtraction: each iteration over the input, its word runs (not considered in red,
	/// discarded struck out), the phrases that the extraction patterns matched and their solutions.
	/// </summary>
	public class TestingFormNodePatternExtraction : TestingFormBase
	{
		/// <summary>
		/// Used here only to build the tooltips of solution nodes.
		/// </summary>
		private readonly AbbrevDescDictionary categoryabbrevmapping;
		private System.ComponentModel.IContainer components = null;
		private FendeVel.Controls.LineUserControl horizontalLineUserControl1;
		private System.Windows.Forms.Label labelChanged;
		private System.Windows.Forms.TreeView treeViewIterations;

		//-----------------------------------------------------------------------------
		public TestingFormNodePatternExtraction(AbbrevDescDictionary cadd)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			categoryabbrevmapping = cadd;
			// DataFont falls back to the form's own font when the configured data font is not
			// installed.
			this.treeViewIterations.Font = DataFont;
		}

		//-----------------------------------------------------------------------------
		//		Reload
		//-----------------------------------------------------------------------------
		public override void Reload(Output output)
		{
			// Tree and label are cleared before the validity check, so an invalid output leaves
			// nothing from an earlier run.
			this.treeViewIterations.Nodes.Clear();
			this.labelChanged.Text = string.Empty;
			OutputNodePatternExtraction onpe = output as OutputNodePatternExtraction;
			if (onpe == null || (! onpe.Valid()))
			{
				this.labelChanged.ForeColor = Color.Red;
				this.labelChanged.Text = Properties.Resources.TestView_OutputInvalid;
				return;
			}

			foreach (OutputExtractionIteration iteration in onpe.Result())
			{
				ExtractionTreeRootNode root = new ExtractionTreeRootNode();
				// Every root shows the same input text; what differs between iterations is the
				// runs stored in Runs.
				root.Input = root.Text = onpe.Input();
				root.Runs = iteration.wordRuns;
				this.treeViewIterations.Nodes.Add(root);
				foreach (OutputExtractionPatternPhrase phrase in iteration.phrases)
				{
					ExtractionTreeInnerNode inner = new ExtractionTreeInnerNode();
					// The phrase node keeps the pattern index and solutions as well, since its own
					// drawing can use them beyond this text.
					inner.Text = phrase.matchedString + "   (" + Properties.Resources.TestView_ExtractionPattern + " " + phrase.pattern + ")";
					inner.PatternIndex = phrase.pattern;
					inner.Simple = phrase.simpleSolution;
					inner.Solutions = phrase.solutions;
					root.Nodes.Add(inner);
					foreach (OutputSolution solution in phrase.solutions)
					{
						// Entries 0 and 2 of the solution's values form the node text as 'first:
						// third'; the tooltip looks up those two joined by a space in the category
						// dictionary.
						string[] values = TestingFormTwoLists.SolutionValues(solution);
						TreeNode node = inner.Nodes.Add(values[0] + ": " + values[2]);
						node.ToolTipText = TestingFormTwoLists.Describe(categoryabbrevmapping, values[0] + " " + values[2]);
					}
				}
				// A root with no phrases still gets a no-solutions child, so every root ends with
				// at least one child.
				if (iteration.phrases.Count == 0)
					root.Nodes.Add(Properties.Resources.TestView_NoSolutionsFound);
			}
			this.treeViewIterations.ExpandAll();
		}

		//-----------------------------------------------------------------------------
		//		OnDrawNodeTreeIterations: the extraction nodes draw their own text
		//-----------------------------------------------------------------------------
		private void OnDrawNodeTreeIterations(object sender, DrawTreeNodeEventArgs e)
		{
			ExtractionTreeNode node = e.Node as ExtractionTreeNode;
			if (node == null)
			{
				// Solution nodes and the no-solutions node are plain TreeNodes, so the TreeView
				// draws them itself.
				e.DrawDefault = true;
				return;
			}
			// For a selected node the rectangle returned by DrawText with false is filled with the
			// highlight brush first, and the call with true then draws over that fill.
			if ((e.State & TreeNodeStates.Selected) != 0)
				e.Graphics.FillRectangle(SystemBrushes.Highlight, node.DrawText(sender, e, false));
			node.DrawText(sender, e, true);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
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
			this.treeViewIterations = new System.Windows.Forms.TreeView();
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
			// treeViewIterations
			// 
			this.treeViewIterations.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.treeViewIterations.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.treeViewIterations.HideSelection = false;
			this.treeViewIterations.Location = new System.Drawing.Point(12, 32);
			this.treeViewIterations.Name = "treeViewIterations";
			this.treeViewIterations.ShowNodeToolTips = true;
			this.treeViewIterations.Size = new System.Drawing.Size(420, 207);
			this.treeViewIterations.TabIndex = 2;
			this.treeViewIterations.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.OnDrawNodeTreeIterations);
			// 
			// TestingFormNodePatternExtraction
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.AutoScrollMinSize = new System.Drawing.Size(113, 149);
			this.ClientSize = new System.Drawing.Size(444, 251);
			this.Controls.Add(this.treeViewIterations);
			this.Controls.Add(this.labelChanged);
			this.Controls.Add(this.horizontalLineUserControl1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TestingFormNodePatternExtraction";
			this.Text = "TestingFormNodePatternExtraction";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
