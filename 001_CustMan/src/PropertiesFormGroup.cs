/*
 * Builds a read-only pane from a single base class that fills two labels from the group in
 * LoadProperties. Setting read-only and applying do nothing, and validation always succeeds, since
 * the pane holds no input. The base constructor is protected, so panes come only from the
 * subclasses. Each subclass narrows the constructor to one group type and passes the pane's Text.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    // The editor of a group kind that holds no settings of its own: it shows
    // the node type the group contains and its number of nodes.
    public class PropertiesFormGroup : PropertiesFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelContains;
        private System.Windows.Forms.Label labelNodes;
        /// <summary>
        /// Set once in the constructor and returned by GetObject; protected so the subclasses share
        /// it.
        /// </summary>
        protected FendeVel.BlueFusionPP.Group group;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The label texts set here are placeholders that LoadProperties overwrites with the
        /// group's values.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelContains = new System.Windows.Forms.Label();
            this.labelNodes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelContains
            // 
            this.labelContains.AutoSize = true;
            this.labelContains.Location = new System.Drawing.Point(12, 12);
            this.labelContains.Name = "labelContains";
            this.labelContains.Size = new System.Drawing.Size(55, 13);
            this.labelContains.TabIndex = 0;
            this.labelContains.Text = "Contains:";
            // 
            // labelNodes
            // 
            this.labelNodes.AutoSize = true;
            this.labelNodes.Location = new System.Drawing.Point(12, 32);
            this.labelNodes.Name = "labelNodes";
            this.labelNodes.Size = new System.Drawing.Size(42, 13);
            this.labelNodes.TabIndex = 1;
            this.labelNodes.Text = "Nodes:";
            // 
            // PropertiesFormGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new System.Drawing.Size(50, 50);
            this.ClientSize = new System.Drawing.Size(160, 80);
            this.Controls.Add(this.labelContains);
            this.Controls.Add(this.labelNodes);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PropertiesFormGroup";
            this.Text = "Group";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        public override object GetObject()
        {
            return group;
        }

        /// <summary>
        /// The text is assigned after InitializeComponent, which sets Text to "Group"; assigned
        /// earlier, it would be overwritten.
        /// </summary>
        protected PropertiesFormGroup(Group g, string text)
        {
            InitializeComponent();
            group = g;
            this.Text = text;
        }

        /// <summary>
        /// Reads the group each time it runs, so calling it again refreshes the node count;
        /// isreadonly has no effect because labels cannot be edited.
        /// </summary>
        public override void LoadProperties(bool isreadonly)
        {
            // GetContainedTypeTitle supplies the text after "Contains: ", and the count is the
            // size of the group's node collection at load time.
            labelContains.Text = "Contains: " + group.GetContainedTypeTitle();
            labelNodes.Text = "Nodes: " + group.GetNodes().Count;
        }

        /// <summary>
        /// There is nothing to lock, since the pane holds only labels.
        /// </summary>
        public override void SetReadOnly()
        {
        }

        public override void ValidateChanges()
        {
            // Always reports success, as there is no input that could be invalid.
            OnValidationSuccess();
        }

        /// <summary>
        /// There is nothing to write back to the group.
        /// </summary>
        public override void ApplyProperties()
        {
        }
    }

    /// <summary>
    /// Each subclass takes exactly one group type in its constructor, so a pane can only be built
    /// for a matching group; it adds nothing else.
    /// </summary>
    public class PropertiesFormGroupCategorization : PropertiesFormGroup
    {
        public PropertiesFormGroupCategorization(GroupCategorization g) : base(g, "Categorization Group") { }
    }

    public class PropertiesFormGroupNormalizationMatch : PropertiesFormGroup
    {
        public PropertiesFormGroupNormalizationMatch(GroupNormalizationMatch g) : base(g, "Match Normalization Group") { }
    }

    public class PropertiesFormGroupNormalizationStandardization : PropertiesFormGroup
    {
        public PropertiesFormGroupNormalizationStandardization(GroupNormalizationStandardization g) : base(g, "Standardization Normalization Group") { }
    }

    public class PropertiesFormGroupLibPhonetics : PropertiesFormGroup
    {
        public PropertiesFormGroupLibPhonetics(GroupLibPhonetics g) : base(g, "Phonetics Group") { }
    }

    public class PropertiesFormGroupLibRegexCategorization : PropertiesFormGroup
    {
        public PropertiesFormGroupLibRegexCategorization(GroupLibRegexCategorization g) : base(g, "Categorization Regex Group") { }
    }

    public class PropertiesFormGroupLibRegexMatch : PropertiesFormGroup
    {
        public PropertiesFormGroupLibRegexMatch(GroupLibRegexMatch g) : base(g, "Match Regex Group") { }
    }

    public class PropertiesFormGroupLibRegexPostprocessing : PropertiesFormGroup
    {
        public PropertiesFormGroupLibRegexPostprocessing(GroupLibRegexPostprocessing g) : base(g, "Postprocessing Regex Group") { }
    }

    public class PropertiesFormGroupLibRegexPreprocessing : PropertiesFormGroup
    {
        public PropertiesFormGroupLibRegexPreprocessing(GroupLibRegexPreprocessing g) : base(g, "Preprocessing Regex Group") { }
    }

    /// <summary>
    /// Guess regex groups get this pane; the text passed is its only difference from the other
    /// regex group panes.
    /// </summary>
    public class PropertiesFormGroupLibRegexGuess : PropertiesFormGroup
    {
        public PropertiesFormGroupLibRegexGuess(GroupLibRegexGuess g) : base(g, "Guess Regex Group") { }
    }

    public class PropertiesFormGroupLibRegexKnownPattern : PropertiesFormGroup
    {
        public PropertiesFormGroupLibRegexKnownPattern(GroupLibRegexKnownPattern g) : base(g, "Known Pattern Regex Group") { }
    }

    public class PropertiesFormGroupLibRegexTransform : PropertiesFormGroup
    {
        public PropertiesFormGroupLibRegexTransform(GroupLibRegexTransform g) : base(g, "Transform Regex Group") { }
    }

    public class PropertiesFormGroupLibSchemeKnownWord : PropertiesFormGroup
    {
        public PropertiesFormGroupLibSchemeKnownWord(GroupLibSchemeKnownWord g) : base(g, "Known Word Scheme Group") { }
    }

    public class PropertiesFormGroupLibSchemeLanguage : PropertiesFormGroup
    {
        public PropertiesFormGroupLibSchemeLanguage(GroupLibSchemeLanguage g) : base(g, "Language Scheme Group") { }
    }

    public class PropertiesFormGroupLibSchemeMatch : PropertiesFormGroup
    {
        public PropertiesFormGroupLibSchemeMatch(GroupLibSchemeMatch g) : base(g, "Match Scheme Group") { }
    }

    public class PropertiesFormGroupLibSchemePreprocessing : PropertiesFormGroup
    {
        public PropertiesFormGroupLibSchemePreprocessing(GroupLibSchemePreprocessing g) : base(g, "Preprocessing Scheme Group") { }
    }

    /// <summary>
    /// Speller groups, like the others here, are shown without any speller-specific fields.
    /// </summary>
    public class PropertiesFormGroupSpeller : PropertiesFormGroup
    {
        public PropertiesFormGroupSpeller(GroupSpeller g) : base(g, "Speller Group") { }
    }

    public class PropertiesFormGroupLibChop : PropertiesFormGroup
    {
        public PropertiesFormGroupLibChop(GroupLibChop g) : base(g, "Chop Table Group") { }
    }

    public class PropertiesFormGroupLibVocab : PropertiesFormGroup
    {
        public PropertiesFormGroupLibVocab(GroupLibVocab g) : base(g, "Vocabulary Group") { }
    }

    public class PropertiesFormGroupLibVocabNoise : PropertiesFormGroup
    {
        public PropertiesFormGroupLibVocabNoise(GroupLibVocabNoise g) : base(g, "Noise Vocabulary Group") { }
    }

    public class PropertiesFormGroupPatternExtraction : PropertiesFormGroup
    {
        public PropertiesFormGroupPatternExtraction(GroupPatternExtraction g) : base(g, "Extraction Pattern Group") { }
    }

    public class PropertiesFormGroupPatternGuessLocale : PropertiesFormGroup
    {
        public PropertiesFormGroupPatternGuessLocale(GroupPatternGuessLocale g) : base(g, "Locale Guess Pattern Group") { }
    }

    public class PropertiesFormGroupPatternIdentification : PropertiesFormGroup
    {
        public PropertiesFormGroupPatternIdentification(GroupPatternIdentification g) : base(g, "Identification Pattern Group") { }
    }

    /// <summary>
    /// Token combination rule groups get the same two-label pane as every group kind above.
    /// </summary>
    public class PropertiesFormGroupTokenCombRule : PropertiesFormGroup
    {
        public PropertiesFormGroupTokenCombRule(GroupTokenCombRule g) : base(g, "Token Combination Rule Group") { }
    }

}
