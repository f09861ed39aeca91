/*
 * Sets up the shared library editor for known-pattern regex nodes: Regexlib files, RegexLibEditor,
 * titled Known Pattern Regex Library.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibRegexKnownPattern : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibRegexKnownPattern(BlueFusionPP.DefNodeLibRegexKnownPattern n)
            : base(n, VaultFileType.Regexlib, ExternalTools.ToolApplication.RegexLibEditor, "Known Pattern Regex Library") { }
    }
}
