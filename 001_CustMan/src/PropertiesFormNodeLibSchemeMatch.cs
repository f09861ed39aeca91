/*
 * Binds the scheme editor to a match scheme node, titled "Match Scheme", passing the node's flag
 * accessors as delegates.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibSchemeMatch : PropertiesFormNodeLibScheme {
        public PropertiesFormNodeLibSchemeMatch(BlueFusionPP.DefNodeLibSchemeMatch n)
            : base(n, "Match Scheme", n.GetElementFlag, n.SetElementFlag, n.GetCaseSensFlag, n.SetCaseSensFlag) { }
    }
}
