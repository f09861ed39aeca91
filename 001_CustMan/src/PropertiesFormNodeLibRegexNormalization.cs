/*
 * Sets up the shared library editor for normalization regex nodes: Regexlib files, RegexLibEditor,
 * titled Normalization Regex Library.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibRegexNormalization : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibRegexNormalization(BlueFusionPP.DefNodeLibRegexNormalization n)
            : base(n, VaultFileType.Regexlib, ExternalTools.ToolApplication.RegexLibEditor, "Normalization Regex Library") { }
    }
}
