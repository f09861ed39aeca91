/*
 * Sets up the shared library editor for match regex nodes: Regexlib files and RegexLibEditor, with
 * its own title.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibRegexMatch : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibRegexMatch(BlueFusionPP.DefNodeLibRegexMatch n)
            : base(n, VaultFileType.Regexlib, ExternalTools.ToolApplication.RegexLibEditor, "Match Regex Library") { }
    }
}
