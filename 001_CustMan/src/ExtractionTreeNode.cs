/*
 * Tree nodes that paint their own text for an owner-drawn TreeView and report the rectangle that
 * text covers. DrawText takes the DrawTreeNode event arguments and always measures; it paints only
 * when doDraw is true, so one routine serves both painting and extent queries. The root node cuts
 * its Input string into the word runs in Runs and paints them one after another on a line, styling
 * each by its status. The inner node paints its Text as one string, white when selected.
 */
#region Using directives

using System.Drawing;
using System.Collections.Generic;
using FendeVel.BlueFusionPP;
using System.Windows.Forms;   // for TreeNode and TreeNodeStates

#endregion

namespace FendeVel.CustMan
{
    public abstract class ExtractionTreeNode : TreeNode
    {
        /// <summary>
        /// Measure the node text starting at the top-left of e.Bounds, and paint it when doDraw is
        /// true. Return e.Node.Bounds resized to cover the text.
        /// </summary>
        public abstract Rectangle DrawText(object sender, DrawTreeNodeEventArgs e, bool doDraw);
    }

    public class ExtractionTreeRootNode : ExtractionTreeNode
    {
        private string input;
        /// <summary>
        /// Each run indexes into input by inclusive start and end character positions. Both fields
        /// must be set before DrawText runs, because it reads them directly.
        /// </summary>
        private List<OutputExtractionPatternWordRun> runs;

        public List<OutputExtractionPatternWordRun> Runs
        {
            get { return this.runs; }
            set { this.runs = value; }
        }
        public string Input
        {
            get { return this.input; }
            set { this.input = value; }
        }

        public override Rectangle DrawText(object sender, DrawTreeNodeEventArgs e, bool doDraw)
        {
            // When the node has no font of its own, the TreeView's font is used, so sender must be
            // the TreeView.
            Font nodeFont = e.Node.NodeFont;
            if (nodeFont == null)
                nodeFont = ((TreeView)sender).Font;

            SizeF stringSize = new SizeF();
            Font strikeoutFont = new Font(nodeFont, FontStyle.Strikeout);
            StringFormat format = new StringFormat(StringFormat.GenericDefault);
            // Without this flag, MeasureString drops trailing spaces, and the next run would start
            // too far left.
            format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;   // the spaces between the runs
            PointF point = new PointF(e.Bounds.Left, e.Bounds.Top);
            RectangleF stringRect = new RectangleF();
            Brush brush = Brushes.Black;
            Font font = nodeFont;
            // The runs come from the node being drawn (e.Node), not from this.
            ExtractionTreeRootNode treenode = (ExtractionTreeRootNode)e.Node;
            foreach (OutputExtractionPatternWordRun run in treenode.runs)
            {
                // endIndex is inclusive: a run from 3 to 7 gives length 5, and Substring(3, 5)
                // covers characters 3 through 7.
                int length = (int)(run.endIndex - run.startIndex) + 1;
                string text = treenode.input.Substring((int)run.startIndex, length);
                stringSize = e.Graphics.MeasureString(text, nodeFont);
                stringRect.Location = point;
                stringRect.Size = stringSize;

                // A run that is not considered is red, a considered run is black, and a discarded
                // run is black with strikeout. A status outside these keeps the previous run's
                // brush and font; for the first run that is black in the plain font.
                switch (run.status)
                {
                    case OutputExtractionPatternWordRunStatus.WORD_RUN_NOT_CONSIDERED:
                        brush = Brushes.Red;
                        font = nodeFont;
                        break;
                    case OutputExtractionPatternWordRunStatus.WORD_RUN_CONSIDERED:
                        brush = Brushes.Black;
                        font = nodeFont;
                        break;
                    case OutputExtractionPatternWordRunStatus.WORD_RUN_DISCARDED:
                        brush = Brushes.Black;
                        font = strikeoutFont;
                        break;
                }

                // This measurement uses the chosen font and the trailing-space format. Moving
                // point.X to the right edge makes the next run start where this one ends.
                stringSize = e.Graphics.MeasureString(text, font, point, format);
                stringRect.Location = point;
                stringRect.Size = stringSize;
                point.X = stringRect.Right;

                if (doDraw)
                    e.Graphics.DrawString(text, font, brush, stringRect);
            }

            Rectangle bounds = e.Node.Bounds;
            // Only the last run's rectangle counts, because all runs share one top and advance
            // rightward. For example, node left 20 and last Right 140.6 give a width of 140 - 20 +
            // 1 = 121.
            Size size = new Size((int)stringRect.Right - bounds.Left + 1, (int)stringRect.Bottom - bounds.Top + 1);
            bounds.Size = size;
            return bounds;
        }
    }

    public class ExtractionTreeInnerNode : ExtractionTreeNode
    {
        /// <summary>
        /// Simple, PatternIndex and Solutions are only stored for callers; DrawText does not read
        /// them.
        /// </summary>
        private bool simple;
        private uint patternIndex;
        private List<OutputSolution> solutions;

        public bool Simple
        {
            get { return this.simple; }
            set { this.simple = value; }
        }
        public uint PatternIndex
        {
            get { return this.patternIndex; }
            set { this.patternIndex = value; }
        }
        public List<OutputSolution> Solutions
        {
            get { return this.solutions; }
            set { this.solutions = value; }
        }

        public override Rectangle DrawText(object sender, DrawTreeNodeEventArgs e, bool doDraw)
        {
            Font nodeFont = e.Node.NodeFont;
            if (nodeFont == null)
                nodeFont = ((TreeView)sender).Font;

            SizeF stringSize = new SizeF();
            PointF point = new PointF(e.Bounds.Left, e.Bounds.Top);
            RectangleF stringRect = new RectangleF();
            Brush brush;
            // Selected nodes are painted white and all others black.
            if ((e.State & TreeNodeStates.Selected) != 0)
                brush = Brushes.White;
            else
                brush = Brushes.Black;

            // No StringFormat is passed here, so trailing spaces in Text do not add to the
            // measured width.
            stringSize = e.Graphics.MeasureString(e.Node.Text, nodeFont);
            stringRect.Location = point;
            stringRect.Size = stringSize;

            if (doDraw)
                e.Graphics.DrawString(e.Node.Text, nodeFont, brush, stringRect);

            Rectangle bounds = e.Node.Bounds;
            Size size = new Size((int)stringRect.Right - bounds.Left + 1, (int)stringRect.Bottom - bounds.Top + 1);
            bounds.Size = size;
            return bounds;
        }
    }

}
