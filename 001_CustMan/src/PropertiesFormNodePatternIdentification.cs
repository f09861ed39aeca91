/*
 * Binds the pattern editor to an identification pattern node, titled "Identification Pattern",
 * with its root and category accessors.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodePatternIdentification : PropertiesFormNodePattern {
        public PropertiesFormNodePatternIdentification(BlueFusionPP.DefNodePatternIdentification n)
            : base(n, "Identification Pattern", n.GetRootCategory, n.SetRootCategory, n.AllCategoriesFromGrammar) { }
    }
}
