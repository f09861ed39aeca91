/*
 * Sets up the shared library editor for categorization regex nodes: Regexlib files,
 * RegexLibEditor, titled Categorization Regex Library.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibRegexCategorization : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibRegexCategorization(BlueFusionPP.DefNodeLibRegexCategorization n)
            : base(n, VaultFileType.Regexlib, ExternalTools.ToolApplication.RegexLibEditor, "Categorization Regex Library") { }
    }
}
