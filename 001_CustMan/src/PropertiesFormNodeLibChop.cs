/*
 * Sets up the shared library editor for chop nodes: ChopTable files, ChopTableEditor, titled Chop
 * Table.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibChop : PropertiesFormNodeLibrary {
        public PropertiesFormNodeLibChop(BlueFusionPP.DefNodeLibChop n)
            : base(n, VaultFileType.ChopTable, ExternalTools.ToolApplication.ChopTableEditor, "Chop Table") { }
    }
}
