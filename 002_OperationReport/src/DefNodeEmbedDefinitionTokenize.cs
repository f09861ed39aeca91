using System.Collections.Specialized;

namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeEmbedDefinitionTokenize : DefNode
  {
    public unsafe DefNodeEmbedDefinitionTokenize(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }
        
    /// <summary>
    /// Only the name is shown here. The extraction flag returned by GetTokenizeDefinition is
    /// ignored, and an empty name shows as "(None)".
    /// </summary>
    public override int GetSubtext(int line, ref string subtext) 
    {
      string def = "";
      GetTokenizeDefinition(ref def);
      Vault.Instance(); // Keep VaultResources.dll resources open
      subtext = def;
      
      if (def.Length == 0) subtext = "(None)";
      return (0);
    }

    // An extraction definition may tokenize (and no definition at all) in standardization and match definitions.
    public bool AllowExtractionAsTokenizeDefinition()
    {
      DefinitionType type = m_pDefinition.GetDefinitionType();
      return type == DefinitionType.DEFINITION_STANDARDIZATION || type == DefinitionType.DEFINITION_MATCH;
    }

    /// <summary>
    /// A node may be left without a definition exactly where an extraction definition is allowed,
    /// that is, in standardization and match definitions.
    /// </summary>
    public bool GetCanBeEmpty()
    {
      return AllowExtractionAsTokenizeDefinition();
    }

    // Gives the embedded definition's name; true when it is an extraction definition.
    public bool GetTokenizeDefinition(ref string origDefnName)
    {
      origDefnName = GetSetting("definition");
      return GetFlag("extraction");
    }

    /// <summary>
    /// All three settings are written together, so allowparsedinput is overwritten as well. The
    /// name is stored as given and is not checked against AllDefinitions.
    /// </summary>
    public void SetTokenizeDefinition(bool isExtractionDefn, string definitionName, bool allowParsed)
    {
      SetSetting("definition", definitionName);
      SetFlag("extraction", isExtractionDefn);
      SetFlag("allowparsedinput", allowParsed);
    }

    public bool GetAllowParsedInput()
    {
      return GetFlag("allowparsedinput");
    }

    public void SetAllowParsedInput(bool allowParsed)
    {
      SetFlag("allowparsedinput", allowParsed);
    }

    // The parse (or extraction) definitions of the node's data type in its locale and the locales it inherits from.
    public StringCollection AllDefinitions(bool isExtractionType)
    {
      // When the definition has no data type, the list comes back empty rather than null.
      StringCollection names = new StringCollection();
      Datatype datatype = m_pDefinition.GetDatatype();
      if (datatype != null)
        foreach (Definition d in m_pDefinition.GetLocale().GetDefinitions(datatype,
          isExtractionType ? DefinitionType.DEFINITION_EXTRACTION : DefinitionType.DEFINITION_PARSE, true))
          names.Add(d.GetName());
      return names;
    }
  }
}
