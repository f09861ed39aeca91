/*
 * Wraps a native gender-definition node: the output methods return null, the subtext is the owning
 * definition's name, and the gender values come from a native view of the node's data.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeDefinitionGender : DefNode
  {
    public unsafe DefNodeDefinitionGender(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    // DEPRECATED
    public override Output GetUnparsedOutput(InputUnparsed input, int sensitivity)
    {
      return null;
    }

    // DEPRECATED
    public override Output GetParsedOutput(InputParsed input, int sensitivity)
    {
      return null;
    }

    public override int GetSubtext(int line, ref string subtext) 
    {
      subtext = m_pDefinition.GetName();
      return (0);
    }

    // The gender values (name, description, default) kept in the setting "gendervalues".
    public unsafe ParameterEntityValues GetGenderValues()
    {
      // Builds the native view over this node's data and the setting key, then wraps that view's
      // pointer in the managed values type.
      BFPP.ParameterEntityValuesData values = new BFPP.ParameterEntityValuesData(Data(), "gendervalues");
      return new ParameterEntityValues((BFPP.ParameterEntityValues*)values.Ptr());
    }
  }
}
