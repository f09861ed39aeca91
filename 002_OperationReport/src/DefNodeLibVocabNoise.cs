namespace FendeVel.BlueFusionPP
{
  public partial class DefNodeLibVocabNoise : DefNode
  {
    public unsafe DefNodeLibVocabNoise(BFPP.Node* pNode, Definition pDefinition) : base(pNode, pDefinition) { }

    public override int GetSubtext(int line, ref string subtext) 
    {
      Vault vault = Vault.Instance();
      return vault.GetFileDescription(vault.GetLibVocabResourceKey(), GetLibrary(), ref subtext);
    }

    /// <summary>
    /// Unset bounds fall back to SENSITIVITY_MIN and SENSITIVITY_MAX, so a node without them covers
    /// the whole sensitivity range.
    /// </summary>
    public void GetSensitivity(ref int sensitivitylow, ref int sensitivityhigh)
    {
      sensitivitylow = (int)GetNumber("sensitivitylow", Constants.SENSITIVITY_MIN);
      sensitivityhigh = (int)GetNumber("sensitivityhigh", Constants.SENSITIVITY_MAX);
    }

    /// <summary>
    /// The library and both bounds are written together; the bounds are stored as given.
    /// </summary>
    public void Set(string fileshort, int sensitivitylow, int sensitivityhigh)
    {
      SetLibrary(fileshort);
      SetNumber("sensitivitylow", sensitivitylow);
      SetNumber("sensitivityhigh", sensitivityhigh);
    }
  }
}
