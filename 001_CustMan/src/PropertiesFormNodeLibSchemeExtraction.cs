/*
 * Binds the scheme editor to an extraction scheme node, titled "Extraction Scheme", passing the
 * node's flag accessors as delegates.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibSchemeExtraction : PropertiesFormNodeLibScheme {
        public PropertiesFormNodeLibSchemeExtraction(BlueFusionPP.DefNodeLibSchemeExtraction n)
            : base(n, "Extraction Scheme", n.GetElementFlag, n.SetElementFlag, n.GetCaseSensFlag, n.SetCaseSensFlag) { }
    }
}
