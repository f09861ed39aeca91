/*
 * Sets up the shared library editor for guess regex nodes: Regexlib files and RegexLibEditor, with
 * its own title.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibRegexGuess : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibRegexGuess(BlueFusionPP.DefNodeLibRegexGuess n)
            : base(n, VaultFileType.Regexlib, ExternalTools.ToolApplication.RegexLibEditor, "Guess Regex Library") { }
    }
}
