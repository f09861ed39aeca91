namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeDefinitionGuessLanguage : DefNode
  {
    public unsafe DefNodeDefinitionGuessLanguage(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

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

    // A GuessLanguage definition allows window sizes from 2 to 4
    public static uint MIN_WINDOW_SIZE = 2;
    public static uint MAX_WINDOW_SIZE = 4;	
  }
}
