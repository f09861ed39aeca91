/*
 * Binds the scheme editor to an identification scheme node, titled "Identification Scheme",
 * passing the node's flag accessors as delegates.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibSchemeIdentification : PropertiesFormNodeLibScheme {
        public PropertiesFormNodeLibSchemeIdentification(BlueFusionPP.DefNodeLibSchemeIdentification n)
            : base(n, "Identification Scheme", n.GetElementFlag, n.SetElementFlag, n.GetCaseSensFlag, n.SetCaseSensFlag) { }
    }
}
