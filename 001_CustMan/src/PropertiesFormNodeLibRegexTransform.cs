/*
 * Sets up the shared library editor for transform regex nodes: Regexlib files and RegexLibEditor,
 * titled Transform Regex Library.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibRegexTransform : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibRegexTransform(BlueFusionPP.DefNodeLibRegexTransform n)
            : base(n, VaultFileType.Regexlib, ExternalTools.ToolApplication.RegexLibEditor, "Transform Regex Library") { }
    }
}
