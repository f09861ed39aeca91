/*
 * Sets up the shared library editor for preprocessing regex nodes: Regexlib files, RegexLibEditor,
 * titled Preprocessing Regex Library.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibRegexPreprocessing : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibRegexPreprocessing(BlueFusionPP.DefNodeLibRegexPreprocessing n)
            : base(n, VaultFileType.Regexlib, ExternalTools.ToolApplication.RegexLibEditor, "Preprocessing Regex Library") { }
    }
}
