/*
 * Sets up the shared library editor for postprocessing regex nodes: Regexlib files,
 * RegexLibEditor, titled Postprocessing Regex Library.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibRegexPostprocessing : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibRegexPostprocessing(BlueFusionPP.DefNodeLibRegexPostprocessing n)
            : base(n, VaultFileType.Regexlib, ExternalTools.ToolApplication.RegexLibEditor, "Postprocessing Regex Library") { }
    }
}
