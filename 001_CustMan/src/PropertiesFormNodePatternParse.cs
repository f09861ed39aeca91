/*
 * Binds the pattern editor to a parse pattern node, titled "Parse Pattern", with its root and
 * category accessors.
 */
namespace FendeVel.CustMan {
    public class PropertiesFormNodePatternParse : PropertiesFormNodePattern {
        public PropertiesFormNodePatternParse(BlueFusionPP.DefNodePatternParse n)
            : base(n, "Parse Pattern", n.GetRootCategory, n.SetRootCategory, n.AllCategoriesFromGrammar) { }
    }
}
