using FendeVel.BlueFusionPP;

namespace FendeVel.CustMan
{
    /// <summary>
    /// What TestingFormView asks the definition of the tested node.
    /// </summary>
    public partial class TestingFormView
    {
        // The categories of the library files that the definition of the active node uses
        public AbbrevDescDictionary GetCategoryTooltipMappings()
        {
            // With no active node there is no dictionary, and the forms receive null.
            if (activetestingnode == null)
            {
                return null;
            }

            return activetestingnode.GetDefinition().AllCategories();
        }

        // The entities that the definition of the active node scores
        public AbbrevDescDictionary GetEntityTooltipMappings()
        {
            if (activetestingnode == null)
            {
                return null;
            }

            return activetestingnode.GetDefinition().AllEntities();
        }

        // Parsed data is one value per token: the data type must have tokens, and the definition must take
        //  them, either through its tokenize node or because its nodes read tokens (match, standardization)
        public bool AcceptsParsedData(Definition def)
        {
            // A null definition returns false, so UpdateColumns(null) hides the parsed tab.
            if ((def == null) || (def.GetDatatype() == null) || (def.GetDatatype().GetTokens().Count == 0))
            {
                return false;
            }

            DefinitionType type = def.GetDefinitionType();
            // Match and standardization definitions accept parsed data without any node check.
            if ((type == DefinitionType.DEFINITION_MATCH) || (type == DefinitionType.DEFINITION_STANDARDIZATION))
            {
                return true;
            }

            foreach (DefNode node in def.GetNodes())
            {
                // Any one tokenize node that allows parsed input is enough.
                if ((node is DefNodeEmbedDefinitionTokenize) && ((DefNodeEmbedDefinitionTokenize)node).GetAllowParsedInput())
                {
                    return true;
                }
            }

            return false;
        }
    }
}
