/*
 * Wraps a native language-guessing definition node whose subtext is the owning definition's name;
 * a bookends flag, a window size and a scoring bias are stored as node settings.
 */
using System;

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
    /// <summary>
    /// Both bounds are mutable static fields that every instance shares.
    /// </summary>
    public static uint MAX_WINDOW_SIZE = 4;	

    public bool GetUseBookendsFlag()
    {
      return GetFlag("usebookendsflag");
    }

    public void SetUseBookendsFlag(bool bookends)
    {
      SetFlag("usebookendsflag", bookends);
    }

    // Unset, the window is 3 characters (trigrams).
    public uint GetWindowSize()
    {
      // SetWindowSize stores any value, and the number read back is only cast to uint, so keeping
      // it within MIN_WINDOW_SIZE..MAX_WINDOW_SIZE is up to the callers.
      return (uint)GetNumber("windowsize", 3);
    }

    public void SetWindowSize(uint window)
    {
      SetNumber("windowsize", window);
    }

    public ScoringBias GetScoringBias()
    {
      string bias = GetSetting("scoringbias");
      // Empty means SCORING_BIAS_EQUAL; other text is parsed as the member name that
      // SetScoringBias writes, and Enum.Parse throws on anything else.
      return bias.Length == 0 ? ScoringBias.SCORING_BIAS_EQUAL : (ScoringBias)Enum.Parse(typeof(ScoringBias), bias);
    }

    public void SetScoringBias(ScoringBias bias)
    {
      SetSetting("scoringbias", bias.ToString());
    }
  }
}
