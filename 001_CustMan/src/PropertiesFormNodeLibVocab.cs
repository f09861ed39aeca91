/*
 * Vocabulary node editor: the plain library form with the vocabulary file type and vocabulary
 * editor tool, and no extra settings.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibVocab : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibVocab(BlueFusionPP.DefNodeLibVocab n)
            : base(n, VaultFileType.Vocab, ExternalTools.ToolApplication.VocabularyEditor, "Vocabulary") { }
    }
}
