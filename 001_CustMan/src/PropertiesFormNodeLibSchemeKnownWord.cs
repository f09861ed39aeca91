/*
 * Binds the scheme editor to a known word scheme node, titled "Known Word Scheme", passing the
 * node's flag accessors as delegates.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodeLibSchemeKnownWord : PropertiesFormNodeLibScheme {
        public PropertiesFormNodeLibSchemeKnownWord(BlueFusionPP.DefNodeLibSchemeKnownWord n)
            : base(n, "Known Word Scheme", n.GetElementFlag, n.SetElementFlag, n.GetCaseSensFlag, n.SetCaseSensFlag) { }
    }
}
