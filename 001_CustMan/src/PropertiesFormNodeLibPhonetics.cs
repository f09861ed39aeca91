/*
 * Sets up the shared library editor for phonetics nodes: Phonetics files, PhoneticsEditor, titled
 * Phonetics Library.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibPhonetics : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibPhonetics(BlueFusionPP.DefNodeLibPhonetics n)
            : base(n, VaultFileType.Phonetics, ExternalTools.ToolApplication.PhoneticsEditor, "Phonetics Library") { }
    }
}
