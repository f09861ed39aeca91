/*
 * Binds the scheme editor to a language scheme node, titled "Language Scheme", passing the node's
 * flag accessors as delegates.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibSchemeLanguage : PropertiesFormNodeLibScheme {
        public PropertiesFormNodeLibSchemeLanguage(BlueFusionPP.DefNodeLibSchemeLanguage n)
            : base(n, "Language Scheme", n.GetElementFlag, n.SetElementFlag, n.GetCaseSensFlag, n.SetCaseSensFlag) { }
    }
}
