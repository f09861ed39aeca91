/*
 * Returns the gender definition node that this form edits.
 */
namespace FendeVel.CustMan
{
    public partial class PropertiesFormNodeDefinitionGender
    {
        public override object GetObject()
        {
            return node;
        }
    }
}
