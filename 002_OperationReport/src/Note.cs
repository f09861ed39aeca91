/*
 * Wraps a native note in the node hierarchy; both output methods return null, and GetSubtext
 * leaves the text unchanged with status 0.
 */
namespace FendeVel.BlueFusionPP
{
  public partial class Note : DefNode
  {
    unsafe private BFPP.Note* m_pNote;
    
    /// <summary>
    /// The note pointer is passed to the base as a node pointer and also kept under its own type
    /// for GetNote.
    /// </summary>
    public unsafe Note(BFPP.Note* pNote, Definition pDefinition) : base((BFPP.Node*)pNote, pDefinition) 
    {
      m_pNote = pNote;
    }

    public unsafe BFPP.Note* GetNote()
    {
      return m_pNote;
    }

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
      return (0);
    }
  }
}
